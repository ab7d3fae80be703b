/*
 * Static helpers that scramble, encrypt or hash strings and byte buffers: a repeating-key XOR with
 * three-byte rotation and its inverse, DES and AES string ciphers that carry their bytes as
 * Base64, and an MD5 hex digest. The methods share no state and do not call one another, so each
 * pair round-trips only when given the same key. The component's Start and Update have empty
 * bodies, so attaching it does nothing per frame.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Net.Sockets;
using System.Net.NetworkInformation;
using System.Security.Cryptography;
using UnityEngine;
using Valve.VR;
using UnityEngine.UI;
using Valve.VR.InteractionSystem;
using UnityEngine.EventSystems;

public class SNClient_S : MonoBehaviour
{
    private bool isCanCheckFromServerInBackgound;
    public GameObject gmeSNUserTCPClient;

    public delegate void Fun();
    public event Fun evt_CreateDialog;

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    void Start()
    {
    }

    private bool isFirstUpdate = false;
    // Update is called once per frame
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    void Update()
	{
    }


    /// <summary>
    /// Scrambles the first _len bytes in place. Each byte is first XORed with the password byte for
    /// its position modulo _pwLen, then each complete three-byte group is rotated left, so [a,b,c]
    /// becomes [b,c,a].
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void BytesLock(byte[] _data, int _len, byte[] _pw, int _pwLen)
    {
        int num = 0;
        byte b = 0;
        int i;
        for (i = 0; i < _len; i++)
        {
            _data[i] ^= _pw[num++];
            // Wraps the password index, so with _pwLen 3 the bytes use password positions
            // 0,1,2,0,1 and so on.
            if (num >= _pwLen)
            {
                num = 0;
            }
        }
        i = 0;
        // Only full triples are rotated. With _len 5 the group at 0..2 rotates, while bytes 3 and
        // 4 only get the XOR.
        while (i < _len - 2)
        {
            b = _data[i];
            _data[i] = _data[i + 1];
            _data[i + 1] = _data[i + 2];
            _data[i + 2] = b;
            i += 3;
        }
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void BytesUNLock(byte[] _data, int _len, byte[] _pw, int _pwLen)
    {
        byte b = 0;
        int num = 0;
        int i;
        for (i = 0; i < _len - 2; i += 3)
        {
            b = _data[i];
            _data[i] = _data[i + 2];
            _data[i + 2] = _data[i + 1];
            _data[i + 1] = b;
        }
        i = 0;
        while (i < _len)
        {
            _data[i] ^= _pw[num++];
            if (num >= _pwLen)
            {
                num = 0;
            }
            i++;
        }
    }

    // DES Encryption.
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static string DESEncrypt(string sourceString, string key)
    {
        try
        {
            // The key string is Base64. Its first 8 decoded bytes form the DES key, and its last 8
            // bytes, in reverse order, form the IV. A decoded key shorter than 8 bytes makes
            // CreateEncryptor throw inside the inner try.
            byte[] key64 = Convert.FromBase64String(key).Take(8).ToArray();
            byte[] iv64 = Convert.FromBase64String(key).Reverse().Take(8).ToArray();

            DESCryptoServiceProvider des = new DESCryptoServiceProvider();

            using (MemoryStream memory = new MemoryStream())
            {
                var data = Encoding.UTF8.GetBytes(sourceString);
                try
                {
                    using (CryptoStream encStream = new CryptoStream(memory, des.CreateEncryptor(key64, iv64), CryptoStreamMode.Write))
                    {
                        encStream.Write(data, 0, data.Length);
                        encStream.FlushFinalBlock();
                    }
                    return Convert.ToBase64String(memory.ToArray());
                }
                catch
                {
                    // A failure while encrypting returns the plain input unchanged. An earlier
                    // failure, such as a null or non-Base64 key or a null source, reaches the
                    // outer catch and returns null instead.
                    return sourceString;
                }
            }
        }
        catch
        {
            return null;
        }
    }

    // DES Decryption.
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static string DESDecrypt(string encryptedString, string key)
    {
        // Return null if the input or the key is null.
        if (encryptedString == null)
            return null;

        if (key == null)
            return null;

        // Derives the key and IV exactly as DESEncrypt does, and the two must stay in step. Here a
        // non-Base64 key or ciphertext is not caught and throws to the caller.
        byte[] key64 = Convert.FromBase64String(key).Take(8).ToArray();

        byte[] iv64 = Convert.FromBase64String(key).Reverse().Take(8).ToArray();

        // Declare DESCryptoServiceProvider object.
        DESCryptoServiceProvider des = new DESCryptoServiceProvider();

        // Using memory stream.
        using (MemoryStream memory = new MemoryStream())
        {
            // Convert encrypted string.
            byte[] data = Convert.FromBase64String(encryptedString);

            // Try decrypt.
            try
            {
                // Using crypto stream.
                using (CryptoStream encStream = new CryptoStream(memory, des.CreateDecryptor(key64, iv64), CryptoStreamMode.Write))
                {
                    // Write the encrypted data to crypto stream.
                    encStream.Write(data, 0, data.Length);

                    // Flush final block.
                    encStream.FlushFinalBlock();
                }

                return Encoding.UTF8.GetString(memory.ToArray());
            }
            catch
            {
                // Return the input. 
                return encryptedString;
            }
        }
    }

    /// <summary>
    /// The key and IV are the UTF-8 bytes of their strings. The key must therefore encode to 16, 24
    /// or 32 bytes and the IV to 16 bytes, which is the default Rijndael block size; the
    /// 16-character default IV meets this. Other lengths throw, since there is no catch.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static string AESEncrypt(string text, string key, string iv = "1234523589356780")
    {
        byte[] keys = Encoding.UTF8.GetBytes(key);
        byte[] vs = Encoding.UTF8.GetBytes(iv);
        byte[] toEncryptArray = Encoding.UTF8.GetBytes(text);
        RijndaelManaged rDel = new RijndaelManaged();
        rDel.Key = keys;
        rDel.IV = vs;
        // The CBC mode and PKCS7 padding must match AESDecrypt, or the ciphertext will not
        // decrypt.
        rDel.Mode = CipherMode.CBC;
        rDel.Padding = PaddingMode.PKCS7;
        ICryptoTransform cTransform = rDel.CreateEncryptor();
        byte[] resultArray = cTransform.TransformFinalBlock(toEncryptArray, 0, toEncryptArray.Length);
        return Convert.ToBase64String(resultArray, 0, resultArray.Length);
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static string AESDecrypt(string text, string key, string iv = "1234523589356780")
    {
        byte[] keys = Encoding.UTF8.GetBytes(key);
        byte[] vs = Encoding.UTF8.GetBytes(iv);
        // Expects the Base64 output of AESEncrypt. Invalid Base64, or a key or IV of the wrong
        // length, throws to the caller.
        byte[] toEncryptArray = Convert.FromBase64String(text);
        RijndaelManaged rDel = new RijndaelManaged();
        rDel.Key = keys;
        rDel.IV = vs;
        rDel.Mode = CipherMode.CBC;
        rDel.Padding = PaddingMode.PKCS7;
        ICryptoTransform cTransform = rDel.CreateDecryptor();
        byte[] resultArray = cTransform.TransformFinalBlock(toEncryptArray, 0, toEncryptArray.Length);
        return Encoding.UTF8.GetString(resultArray);
    }

    // MD5.
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static string MD5(string code)
    {
        // Hashes the UTF-8 bytes of code and appends each of the 16 hash bytes as lowercase hex
        // using ToString("x").
        StringBuilder md5Str = new StringBuilder();
        MD5 md5 = System.Security.Cryptography.MD5.Create();
        byte[] bytes = Encoding.UTF8.GetBytes(code);
        byte[] hashCode = md5.ComputeHash(bytes);
        for (int i = 0; i < hashCode.Length; i++)
        {
            byte b = hashCode[i];
            md5Str.Append(b.ToString("x"));
        }
        return md5Str.ToString();
    }

}
