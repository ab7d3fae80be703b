/*
 * Runs licence activation for a Unity scene. InitSocket resolves the endpoint and starts a worker
 * thread that connects, reads a greeting and then loops receiving reply fragments. The worker and
 * Update communicate through shared fields: the worker sets bSocketConnected and iState 1, and
 * Update then sends the device and user request and moves to iState 2. The decoded reply either
 * writes the licence file and sets isUnLocked, or sets iState 4 with a tip text, which Update
 * turns into UI changes before deactivating the object. BytesLock and BytesUNLock, keyed by a
 * random eight-digit password, wrap both directions, with AES inside.
 */
using System;
using System.Net.Sockets; // TCP Client
using System.Net; // IPAddress
using System.Text; // string -> byte
using System.Threading; // thread
using System.Security.Cryptography; // 加密
using System.IO; // FileStream
using System.Linq; // 数组反转
using UnityEngine;
using UnityEngine.UI;



public class _SN_TCPClient_S : MonoBehaviour
{
    // --------------------------------------------------------------

    public bool isInBackground;
    public Text textNotes;

    private Socket clientSocket;
    private IPAddress ip;
    private IPEndPoint ipEnd;
    private string recvStr;
    private string sendStr;
    private byte[] recvData = new byte[4096]; // 服务器最大输入一次4096个字节。注意：一个汉字3个字节
    private byte[] sendData;
    /// <summary>
    /// Eight-digit password created by Update when the request is sent; the worker thread unlocks
    /// every reply with it.
    /// </summary>
    private string strPW;
    private int recvLen;
    private Thread connectThread;

    public string strIP = "152.136.238.173";
    public string strPort = "9999";
    /// <summary>
    /// Real-time stamp from InitSocket, used by Update's 5-second connection timeout.
    /// </summary>
    public float fTimeInitSocket;
    /// <summary>
    /// Accumulates frame time while iState is 2; past 3 seconds the waiting text changes.
    /// </summary>
    public float fTimeSocketConneted;
    public bool bSocketConnected;
    public int iState; // 状态机 0未连接 1建立完成 2已发送 3已解锁 4即将结束链接

    float fSource;

    bool isModuleOpened = false;
    bool isCloseQJX = false;
    bool isUnLocked = false; // app服务器发来解锁指令
    string strTextTiShi;

    /// <summary>
    /// Reassembly buffer: fragments are appended at iLength until the decoded text ends with "?".
    /// recvData_tmp gets a fresh copy each time, so unlocking never alters the raw bytes.
    /// </summary>
    private byte[] recvData_all = new byte[4096];
    private byte[] recvData_tmp = new byte[4096];
    private int iLength = 0;



    // --------------------------------------------------------------

    // 初始化socket，启动socket连接
    public void InitSocket()
    {
        // UI text is written only in foreground mode.
        if (!isInBackground)
        {
            textNotes.text = _SN_User_Setting_S.textCN;
        }

        // Starts the timeout window; clearing bSocketConnected keeps an earlier success from
        // suppressing it.
        fTimeInitSocket = Time.realtimeSinceStartup;
        bSocketConnected = false;

        // IPAddress.Parse and int.Parse throw on malformed strIP or strPort before any thread
        // starts.
        ip = IPAddress.Parse(strIP);
        ipEnd = new IPEndPoint(ip, int.Parse(strPort));

        //启动socket连接
        connectThread = new Thread(new ThreadStart(SocketReceive));
        // The blocking connect and receive loop run on this thread, so no frame waits on the
        // network.
        connectThread.Start();
    }



    // 连接server
    void SocketConnet()
    {
        // Reconnection after the server closes the stream reuses this method, so any previous
        // socket is closed first.
        if (clientSocket != null)
        {
            clientSocket.Close();
        }
        clientSocket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);

        // Connect and this first Receive block the worker thread; the greeting is only logged,
        // never unlocked.
        clientSocket.Connect(ipEnd);

        recvLen = clientSocket.Receive(recvData);
        recvStr = Encoding.UTF8.GetString(recvData, 0, recvLen);
        Debug.Log(recvStr);

        // Update polls these two fields; iState 1 makes the next frame send the request.
        bSocketConnected = true;
        iState = 1;
        recvStr = "";
    }


    // 发送服务器 字节流，第一个字节为0
    void SocketSend(string sendStr)
    {
        // Framing is one zero byte followed by the trimmed UTF-8 text, the same leading zero
        // Update puts before its request.
        sendStr = sendStr.Trim();
        byte[] data = Encoding.UTF8.GetBytes(sendStr);


        byte[] data2 = new byte[data.Length + 1];
        data2[0] = 0;
        Buffer.BlockCopy(data, 0, data2, 1, data.Length);

        clientSocket.Send(data2);
    }



    // 创建 SN文件。在接收完所有数据并解码后使用。
    void CreatSNFile(string strAnswer, string strGuid)
    {
        string str2;
        string strAddDays;
        string strCode;
        int iUserSnAddTime;

        // The last pipe field decides both the type and the expiry. Example: "UNLOCK_A|x|30" has
        // last field 30, which is even, so the type is 6 and, below, the expiry is now plus 30
        // days.
        if (int.Parse(strAnswer.Substring(strAnswer.LastIndexOf("|") + 1, strAnswer.Length - strAnswer.LastIndexOf("|") - 1)) % 2 != 0)
        {
            Lab3D.intUserSnType = 3;
        }
        else
        {
            Lab3D.intUserSnType = 6;
        }

        // str2 is everything after the first "|". Its last field is the same as strAnswer's, so
        // strAddDays repeats the number parsed above.
        str2 = strAnswer.Substring(strAnswer.IndexOf("|") + 1, strAnswer.Length - strAnswer.IndexOf("|") - 1);
        strAddDays = str2.Substring(str2.LastIndexOf("|") + 1, str2.Length - str2.LastIndexOf("|") - 1);
        str2 = AESEncrypt(str2, new string(strGuid.ToArray().Reverse().ToArray()), "bnm,.qwertyuiopzxcv");
        strCode = "abcdef";
        iUserSnAddTime = int.Parse(strAddDays);



        // Whole seconds elapsed since a fixed reference time, computed from local time;
        // Convert.ToInt32 rounds the fractional seconds.
        TimeSpan ts = (System.DateTime.Now - new DateTime(2016, 3, 8, 8, 0, 0));
        int fileAT = Convert.ToInt32(ts.TotalSeconds);


        // Pipe-separated record: three times the encrypted body's length, the encrypted body,
        // fileAT, user SN, the expiry in "yyyy-MM-dd HH:mm", strCode and the device ID.
        string strFileCreatAT = (str2.Length * 3).ToString() + "|" + str2 + "|" + fileAT + "|" + Lab3D.strUserSn + "|" + System.DateTime.Now.AddDays(iUserSnAddTime).ToString("yyyy-MM-dd HH:mm") + "|" + strCode + "|" + Lab3D.strDeviceID;

        strFileCreatAT = AESEncrypt(strFileCreatAT, strGuid, "awdbgh123");
        // The 32-character GUID follows the Base64 ciphertext unencrypted.
        strFileCreatAT = strFileCreatAT + strGuid; // 与app server的 uuid比较是否同一个SN码


        byte[] filetowrite = System.Text.Encoding.UTF8.GetBytes(strFileCreatAT);
        byte[] Lengthoffileneed = System.Text.Encoding.UTF8.GetBytes(Lab3D.strDeviceID);
        // The bytes are then locked in place with the device ID's UTF-8 bytes as password.
        BytesLock(filetowrite, filetowrite.Length, Lengthoffileneed, Lengthoffileneed.Length);



        FileStream fs = null;
        BinaryWriter bw = null;
        try
        {
            // OpenOrCreate opens an existing file without truncating it.
            fs = new FileStream(Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData) + "/userSN.File", FileMode.OpenOrCreate);
            bw = new BinaryWriter(fs);
            string str3 = new string(System.Text.Encoding.ASCII.GetChars(filetowrite));
            // BinaryWriter.Write(string) stores a length prefix before the characters.
            bw.Write(str3);
            bw.Flush();
        }
        catch (Exception)
        {
            // Failures are only logged; the caller sets isUnLocked regardless.
            Debug.Log("创建localIP的c#文件失败");
        }
        finally
        {
            if (bw != null)
                bw.Close();

            if (fs != null)
                fs.Close();
        }
    }




    // 接收服务器返回的字节流，解码后按指令处理
    void SocketReceive()
    {
        byte[] tmpDataPW;
        string strGuid, str1;
        int i;

        // Runs entirely on connectThread, so every field it writes is read by Update from another
        // thread.
        SocketConnet();
        while (true)
        {
            recvData = new byte[4096];
            // Receive returns whatever has arrived, which may be only part of a reply.
            recvLen = clientSocket.Receive(recvData);

            // Zero bytes means the server closed the stream. Reconnecting sets iState back to 1,
            // so Update sends a fresh request.
            if (recvLen == 0)
            {
                // 连接断开，重新连接
                SocketConnet();
                continue;
            }

            for (i = 0; i < recvLen; i++)
            {
                // Example: fragments of 40 and then 25 bytes fill indices 0-39 and then 40-64,
                // leaving iLength at 65.
                recvData_all[i + iLength] = recvData[i];
            }
            iLength += recvLen;

            // Unlocking always restarts from byte 0, because BytesLock counts its XOR index and
            // 3-byte groups from the start. A 7-byte reply that arrives as 4+3 bytes must be
            // unlocked as one 7-byte run.
            tmpDataPW = Encoding.UTF8.GetBytes(strPW);
            for (i = 0; i < iLength; i++)
            {
                recvData_tmp[i] = recvData_all[i];
            }
            BytesUNLock(recvData_tmp, iLength, tmpDataPW, tmpDataPW.Length);
            recvStr = Encoding.UTF8.GetString(recvData_tmp, 0, iLength);


            // Only decoded text that starts with "CC@" and ends with "?" is treated as a command.
            if (recvStr.StartsWith("CC@") && recvStr.EndsWith("?"))
            {
                // The GUID is at indices 6-37 and index 38 is skipped. The payload runs from 39 up
                // to the last 4 characters: a length of 100 gives Substring(39, 57), covering
                // indices 39-95.
                strGuid = recvStr.Substring(6, 32);
                str1 = recvStr.Substring(39, recvStr.Length - 36 - 3 - 4);
                // The 32-character GUID encodes to a 32-byte AES key.
                str1 = AESDecrypt(str1, strGuid, "0123456789abcdef");// 根据guid解密

                // 解锁，创建文件
                if (str1.StartsWith("UNLOCK_A"))
                {
                    CreatSNFile(str1, strGuid);
                    isUnLocked = true;
                }
                else if (str1.StartsWith("UNLOCK_B"))
                {
                    CreatSNFile(str1, strGuid);
                    isUnLocked = true;
                }
                else if (str1.StartsWith("UNLOCK_C"))
                {
                    CreatSNFile(str1, strGuid);
                    isUnLocked = true;
                }
                else if (str1.StartsWith("UNLOCK_D"))
                {
                    CreatSNFile(str1, strGuid);
                    isUnLocked = true;
                }

                // 未解锁，结束链接并提示
                else if (str1.StartsWith("STATE_E"))
                {
                    isUnLocked = false;
                    iState = 4;
                    strTextTiShi = "TIP_E";
                }
                else if (str1.StartsWith("STATE_F"))
                {
                    isUnLocked = false;
                    iState = 4;
                    strTextTiShi = "TIP_F";
                }
                else if (str1.StartsWith("STATE_G"))
                {
                    isUnLocked = false;
                    iState = 4;
                    strTextTiShi = "TIP_G";
                }
                else if (str1.StartsWith("STATE_H"))
                {
                    isUnLocked = false;
                    iState = 4;
                    strTextTiShi = "TIP_H";
                }
                else if (str1.StartsWith("STATE_I"))
                {
                    isUnLocked = false;
                    iState = 4;
                    strTextTiShi = "TIP_I";
                }
                else if (str1.StartsWith("STATE_J"))
                {
                    isUnLocked = false;
                    iState = 4;
                    strTextTiShi = "TIP_J";
                }
                else
                {
                    isUnLocked = false;
                    iState = 4;
                }
            }


            // 一个完整的包接收完毕
            if (recvStr.EndsWith("?"))
            {
                iLength = 0;
                recvStr = "";
            }

        }
    }


    // 关闭socket
    void SocketQuit()
    {
        //关闭线程
        if (connectThread != null)
        {
            // Interrupt only wakes a thread that is sleeping, waiting or joining.
            connectThread.Interrupt();
        }
        //最后关闭服务器
        if (clientSocket != null)
        {
            clientSocket.Close();
            clientSocket = null;
        }
        // iState 0 matches none of Update's branches, so nothing is sent or shown until a
        // connection sets 1 again.
        iState = 0;
    }

    void Awake()
    {
    }







    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        byte[] pwData;
        byte[] msgData;
        byte[] allData;
        byte[] sendBuf;
        byte[] rnd;
        string msg;
        string strKey;
        DateTime current_time;

        // 5秒内没有连上服务器
        if (!bSocketConnected && (Time.realtimeSinceStartup - fTimeInitSocket) > 5)
        {
            if (clientSocket != null)
                SocketQuit();

            if (!isInBackground)
                textNotes.text = _SN_User_Setting_S.textUC;

            gameObject.SetActive(false);
        }

        // The branches below depend on one another: state 1 is handled after this check, so the
        // waiting text first appears on the frame after sending.
        if (iState == 2)
        {
            fTimeSocketConneted += Time.deltaTime;
            if (fTimeSocketConneted > 3)
            {
                textNotes.text = _SN_User_Setting_S.textAJ;
            }
            else
            {
                textNotes.text = _SN_User_Setting_S.textCC;
            }
        }

        // 结束链接
        if (iState == 4)
        {
            // iState 4 comes from the worker thread; closing the socket here happens on the main
            // thread.
            isUnLocked = false;

            if (clientSocket != null)
                SocketQuit();

            if (!isInBackground)
                textNotes.text = strTextTiShi;

            gameObject.SetActive(false);
        }

        // 连接成功后发送设备和用户信息
        if (bSocketConnected && iState == 1)
        {
            if (!isInBackground)
                textNotes.text = _SN_User_Setting_S.textCC;

            // Setting 2 before sending keeps later frames from sending again.
            iState = 2;

            rnd = new byte[4];
            using (RandomNumberGenerator rng = RandomNumberGenerator.Create())
            {
                rng.GetBytes(rnd);
            }
            // Example: a random 90000005 gives 90000005 % 89999999 = 6, so strPW is "10000006".
            // The range is 10000000 to 99999998, always eight ASCII digits, so the password fills
            // exactly bytes 1-8 of sendBuf.
            strPW = (10000000 + (int)(BitConverter.ToUInt32(rnd, 0) % 89999999u)).ToString();
            pwData = Encoding.UTF8.GetBytes(strPW);

            current_time = System.DateTime.Now;
            UnityEngine.Random.InitState(current_time.Millisecond);
            fSource = UnityEngine.Random.value;

            msg = Lab3D.strUserSn + "|" + Lab3D.strDeviceID + "|" + Lab3D.strUserEmail + "|" + Lab3D.strUserName + "|" + Lab3D.strUserUnitName;
            // Guid.ToString() gives 36 characters with hyphens; the first 32, hyphens included,
            // form a 32-byte key that also travels in the message before "|".
            strKey = Guid.NewGuid().ToString().Substring(0, 32);
            msg = "1290456789" + "abcdef" + "FIELD_A" + Lab3D.strUserType + "FIELD_B" + "FIELD_C" + strKey + "|" + AESEncrypt(msg, strKey, "IV_PLACEHOLDER16");

            msgData = Encoding.UTF8.GetBytes(msg);
            // Only the message is locked; the password bytes travel unlocked ahead of it.
            BytesLock(msgData, msgData.Length, pwData, pwData.Length);

            allData = new byte[pwData.Length + msgData.Length];
            Buffer.BlockCopy(pwData, 0, allData, 0, pwData.Length);
            Buffer.BlockCopy(msgData, 0, allData, pwData.Length, msgData.Length);

            // Final layout: a zero byte, the eight password bytes, then the locked message.
            sendBuf = new byte[allData.Length + 1];
            sendBuf[0] = 0;
            Buffer.BlockCopy(allData, 0, sendBuf, 1, allData.Length);

            clientSocket.Send(sendBuf);
        }

        // 已解锁
        if (iState == 2 && isUnLocked)
        {
            // Moving to 3 makes this branch run at most once per connection.
            iState = 3;

            if (!isInBackground)
            {
                // The panel is looked up by name and assumed to carry _SN_User_Setting_S.
                GameObject obj = GameObject.Find("UserSettingPanel");
                obj.GetComponent<_SN_User_Setting_S>().textNotes.text = _SN_User_Setting_S.textJC;
                obj.GetComponent<_SN_User_Setting_S>().textButtonQuit.text = _SN_User_Setting_S.confirmText;
                obj.GetComponent<_SN_User_Setting_S>().buttonJH.gameObject.SetActive(false);
            }

            gameObject.SetActive(false);
        }
    }












    // 关闭连接server
    void OnDestroy()
    {
        // Closes the socket whenever the object is destroyed.
        SocketQuit();

    }

    void OnApplicationQuit()
    {
        // Quitting the application closes the socket as well.
        SocketQuit();
    }







    #region 数据加密解密



    //字节流和密码在一起：先按密码逐字节异或，再每3个字节循环左移
    static public void BytesLock(byte[] _data, int _len, byte[] _pw, int _pwLen)
    {
        // Works in place on the first _len bytes. Each byte is XORed with the password repeated
        // cyclically, then each complete group of three is rotated left. With _len 7, bytes 0-2
        // and 3-5 rotate ([a,b,c] becomes [b,c,a]) and byte 6 is only XORed.
        int i;
        int iPW = 0;
        byte data_tmp = 0;
        for (i = 0; i < _len; i++)
        {
            if (iPW >= _pwLen)
                iPW = 0;
            _data[i] ^= _pw[iPW++];
        }

        for (i = 0; i < _len - 2; i += 3)
        {
            data_tmp = _data[i];
            _data[i] = _data[i + 1];
            _data[i + 1] = _data[i + 2];
            _data[i + 2] = data_tmp;
        }
    }

    //还原：先每3个字节循环右移，再按密码逐字节异或
    static public void BytesUNLock(byte[] _data, int _len, byte[] _pw, int _pwLen)
    {
        int i;
        int iPW = 0;
        byte data_tmp = 0;
        // Undoes BytesLock in reverse order: each complete group is rotated right first, then the
        // same cyclic XOR, which is its own inverse, restores the bytes.
        for (i = 0; i < _len - 2; i += 3)
        {
            data_tmp = _data[i];
            _data[i] = _data[i + 2];
            _data[i + 2] = _data[i + 1];
            _data[i + 1] = data_tmp;
        }

        for (i = 0; i < _len; i++)
        {
            if (iPW >= _pwLen)
                iPW = 0;
            _data[i] ^= _pw[iPW++];
        }
    }



    /// <summary>
    /// DES 字符串加密
    /// </summary>
    /// <param name="sourceString">要加密的字符串</param>
    /// <param name="key">密钥 长度为8</param>
    public static string DESEncrypt(string sourceString, string key)
    {
        try
        {
            // The key is Base64. With 10 decoded bytes b0-b9, the DES key is b0-b7 and the IV is
            // b9 down to b2.
            byte[] rgbKeys = System.Convert.FromBase64String(key).Take(8).ToArray();
            byte[] rgbIV = System.Convert.FromBase64String(key).Reverse().Take(8).ToArray();//LINQ查询数组倒序、前8位
            DESCryptoServiceProvider cryptoProvider = new DESCryptoServiceProvider();
            using (MemoryStream ms = new MemoryStream())
            {
                byte[] inputByteArray = Encoding.UTF8.GetBytes(sourceString);
                try
                {
                    using (CryptoStream cs = new CryptoStream(ms, cryptoProvider.CreateEncryptor(rgbKeys, rgbIV), CryptoStreamMode.Write))
                    {
                        cs.Write(inputByteArray, 0, inputByteArray.Length);
                        cs.FlushFinalBlock();
                    }
                    return (System.Convert.ToBase64String(ms.ToArray()));
                }
                catch
                {
                    // An encryption failure returns the input unchanged.
                    return sourceString;
                }
            }
        }
        catch
        {
            // A key that is not valid Base64 lands here and yields null.
            return null;
        }
    }



    // C#字符串加解密
    /// <summary>
    /// DES 字符串解密
    /// </summary>
    /// <param name="encryptedString">要解密的字符串</param>
    /// <param name="key">密钥 长度为8</param>
    public static string DESDecrypt(string encryptedString, string key)
    {
        if (encryptedString == null)
            return null;
        if (key == null)
            return null;
        // Unlike DESEncrypt, bad Base64 in the key or the ciphertext is not caught here.
        byte[] rgbKeys = System.Convert.FromBase64String(key).Take(8).ToArray();
        byte[] rgbIV = System.Convert.FromBase64String(key).Reverse().Take(8).ToArray();//LINQ查询数组倒序、前8位
        DESCryptoServiceProvider cryptoProvider = new DESCryptoServiceProvider();
        using (MemoryStream ms = new MemoryStream())
        {
            byte[] inputByteArray = Convert.FromBase64String(encryptedString);
            try
            {
                using (CryptoStream cs = new CryptoStream(ms, cryptoProvider.CreateDecryptor(rgbKeys, rgbIV), CryptoStreamMode.Write))
                {
                    cs.Write(inputByteArray, 0, inputByteArray.Length);
                    cs.FlushFinalBlock();
                }
                return System.Text.Encoding.UTF8.GetString(ms.ToArray());
            }
            catch
            {
                // A decryption failure returns the input unchanged.
                return encryptedString;
            }
        }
    }



    /// <summary>
    /// 加密数据
    /// </summary>
    /// <param name="text"></param>
    /// <param name="key"></param>
    /// <param name="iv"></param>
    /// <returns></returns>
    public static string AESEncrypt(string text, string key, string iv = "1234523589356780")
    {
        // 明文、密钥转byte
        var toEncryptArray = Encoding.UTF8.GetBytes(text);
        // Key and IV bytes come straight from UTF-8: the key must be 16, 24 or 32 bytes and the IV
        // 16 bytes, or setting them throws.
        var keyArray = Encoding.UTF8.GetBytes(key);
        var ivArray = Encoding.UTF8.GetBytes(iv);

        // AES算法
        var rDel = new RijndaelManaged();
        rDel.Key = keyArray;
        rDel.IV = ivArray;
        rDel.Mode = CipherMode.CBC;

        // PKCS7填充模式
        rDel.Padding = PaddingMode.PKCS7;

        var crypto = rDel.CreateEncryptor();
        var resultArray = crypto.TransformFinalBlock(toEncryptArray, 0, toEncryptArray.Length);

        // 密文转Base64
        return Convert.ToBase64String(resultArray, 0, resultArray.Length);
    }

    /// <summary>
    /// 解密数据
    /// </summary>
    /// <param name="text"></param>
    /// <param name="key"></param>
    /// <param name="iv"></param>
    /// <returns></returns>
    public static string AESDecrypt(string text, string key, string iv = "1234523589356780")
    {
        // Base64转Byte(原密文)、密钥转Byte
        var toDecryptArray = Convert.FromBase64String(text);
        var keyArray = Encoding.UTF8.GetBytes(key);
        var ivArray = Encoding.UTF8.GetBytes(iv);

        // AES算法
        var rDel = new RijndaelManaged();
        rDel.Key = keyArray;
        rDel.IV = ivArray;
        rDel.Mode = CipherMode.CBC;

        // 与加密时的填充模式同理
        rDel.Padding = PaddingMode.PKCS7;

        var crypto = rDel.CreateDecryptor();
        var resultArray = crypto.TransformFinalBlock(toDecryptArray, 0, toDecryptArray.Length);

        // Inverts AESEncrypt when given the same key and IV: Base64 in, UTF-8 text out.
        return Encoding.UTF8.GetString(resultArray);
    }




    /// <summary>
    /// 计算字符串的MD5（小写十六进制）
    /// </summary>
    public static String MD5(String code)
    {
        System.Security.Cryptography.MD5 md5 = System.Security.Cryptography.MD5.Create();
        byte[] messageBytes = Encoding.UTF8.GetBytes(code);//将字符串转化为字节数组
        byte[] messageBytes1 = md5.ComputeHash(messageBytes);//对数组进行加密，返回的结果也是数组
        StringBuilder sb = new StringBuilder();//实现字符串的连接
        foreach (byte b1 in messageBytes1)
        {
            // Two lowercase hex digits per byte, so the 16-byte hash yields 32 characters.
            sb.Append(b1.ToString("x2"));//将数组中的每一个字符转化成字符串
        }
        return sb.ToString();//将结果输出
    }
    #endregion


}
