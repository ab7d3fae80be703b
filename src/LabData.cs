using System.Text;

/// <summary>
/// The locked lab files inside the asset bundles: fileHead, a 36-byte locked password, then the locked data.
/// </summary>
public static class LabData
{
    public static readonly byte[] fileHead = Encoding.ASCII.GetBytes("LAB3D");

    // The password is locked with the file head as its key.
    public static void PasswordUNLock(byte[] _pw, int _pwLen)
    {
        SNClient_S.BytesUNLock(_pw, _pwLen, fileHead, fileHead.Length);
    }

    public static void BytesUNLock(byte[] _data, int _len, byte[] _pw, int _pwLen)
    {
        SNClient_S.BytesUNLock(_data, _len, _pw, _pwLen);
    }

    public static void BytesUNLockAssets(byte[] _data, int _len, byte[] _pw, int _pwLen)
    {
        SNClient_S.BytesUNLock(_data, _len, _pw, _pwLen);
    }
}
