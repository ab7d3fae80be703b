/*
 * Serializable response holding a message, an integer code and a long data value.
 */
using System;
using UnityEngine;

namespace WebGL_JD
{
    // 檢查使用者是否有此功能的回應
    [Serializable]
    public class RetMes_Authority
    {
        public string msg;
        public int code;
        public long data;
    }
}
