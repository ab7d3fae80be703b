/*
 * Server reply shapes: msg and code plus a payload, generic in RetMes and a string in RetMes_Path;
 * SyKey and RetDataToken carry key and token strings, the token parsed through DataBase.
 */
using System;

namespace WebGL_JD
{
    // 服务器的回应
    [Serializable]
    public class RetMes<T>
    {
        public string msg;
        public int code;
        public T data;
    }

    // 服务器的回应 数据地址
    [Serializable]
    public class RetMes_Path
    {
        public string msg;
        public int code;
        public string data;
    }

    // 服务器下发的授权
    [Serializable]
    public class SyKey
    {
        public string strReady;
        public string titleNameKey;
    }

    // 服务器下发的Token
    [Serializable]
    public class RetDataToken : DataBase<RetDataToken>
    {
        public string token;
    }
}
