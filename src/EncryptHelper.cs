/// <summary>
/// The AES and MD5 helpers that WebGL_Mgr names: AES hands on to SNClient_S, MD5 (two lowercase
/// hex digits a byte) to BeforeStart.
/// </summary>
public static class EncryptHelper
{
    public static string AESEncrypt(string text, string key, string iv) => SNClient_S.AESEncrypt(text, key, iv);
    public static string AESDecrypt(string text, string key, string iv) => SNClient_S.AESDecrypt(text, key, iv);
    public static string MD5(string code) => BeforeStart.MD5(code);
}
