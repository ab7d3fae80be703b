/*
 * Turns an externally supplied message (either semicolon-separated "Key:Value" text, an array of
 * such entries, or JSON) into a private record whose fields are exposed through static read-only
 * properties. The text and array paths fill a fresh record and swap it in only after every entry
 * parses, so on the first bad entry the previous values stay and no event fires. After a
 * successful swap, OnExternalCall notifies subscribers, which then read the new values through the
 * properties.
 */
using System;
using UnityEngine;

namespace JDSystem.ExternalMes
{
    public class _JDExternalMesMgr_S
    {
        /// <summary>
        /// Starts as an empty record, so the properties return null before any message arrives.
        /// </summary>
        private static ExternalMes _externalMes = new ExternalMes();

        public static string SyName { get { return _externalMes.syName; } }

        public static string SyNumber { get { return _externalMes.syNumber; } }

        public static string RuntimeMode { get { return _externalMes.runtimeMode; } }

        public static string UserUnitName { get { return _externalMes.userUnitName; } }

        public static string UserName { get { return _externalMes.userName; } }

        public static string UserType { get { return _externalMes.userType; } }

        public static string UserPassword { get { return _externalMes.userPassword; } }

        /// <summary>
        /// 格式化字符串 逐条解析
        /// </summary>
        /// <param name="strMes"></param>
        public static void ParseExternalMes(string strMes)
        {
            if (strMes == null || strMes == string.Empty)
            {
                Debug.Log("--收到Mes对象为空--");
                return;
            }
            // Parsing into a separate instance keeps a half-parsed message from ever becoming
            // visible.
            ExternalMes externalMes = new ExternalMes();

            //对命令分条解析
            string[] strArray = strMes.Split(new char[] { ';' });
            // For "FlowName:A;UserName:B;" the split yields "FlowName:A", "UserName:B" and "", and
            // the trailing empty entry is accepted by ParseOrder.
            for (int i = 0; i < strArray.Length; i++)
            {
                //解析错误
                if (!externalMes.ParseOrder(strArray[i]))
                {
                    // Leaves the current record and subscribers untouched.
                    return;//退出解析
                }
            }
            //解析完毕
            _externalMes = externalMes;
            //触发事件
            if (OnExternalCall != null)
            {
                OnExternalCall();
            }
        }

        /// <summary>
        /// 数组方式解析
        /// </summary>
        /// <param name="strArray"></param>
        public static void ParseExternalMes(string[] strArray)
        {
            // A null array is rejected here, while a null element inside it fails in ParseOrder.
            if (strArray == null)
            {
                Debug.Log("--收到Mes对象为空--");
                return;
            }
            ExternalMes externalMes = new ExternalMes();
            for (int i = 0; i < strArray.Length; i++)
            {
                if (!externalMes.ParseOrder(strArray[i]))
                {
                    return;//退出解析
                }
            }
            _externalMes = externalMes;
            //触发事件
            if (OnExternalCall != null)
            {
                OnExternalCall();
            }
        }

        public static void ParseExternalMes_Json(string strMes)
        {
            try
            {
                // The JSON keys must match the field names (syName, syNumber and so on), not the
                // "FlowName"-style keys of the text format.
                _externalMes = JsonUtility.FromJson<ExternalMes>(strMes);
                if (OnExternalCall != null)
                {
                    OnExternalCall();
                }
            }
            catch(Exception)
            {
                Debug.Log("--收到Mes对象为空--");
            }
        }

        /// <summary>
        /// Raised with no arguments, so handlers read the new data through the static properties.
        /// </summary>
        public static event GetExternalMes OnExternalCall;

        [Serializable]
        private class ExternalMes
        {
            public string syName;

            public string syNumber;

            public string runtimeMode;

            public string userUnitName;

            public string userName;

            public string userType;

            public string userPassword;

            /// <summary>
            /// 解析子命令
            /// </summary>
            /// <param name="str"></param>
            /// <returns>返回解析结果是否成功</returns>
            public bool ParseOrder(string str)
            {
                if (str == null)
                {
                    Debug.Log("--收到Mes对象为空--");
                    return false;
                }
                if (str == string.Empty)
                {
                    return true;
                }

                // Because values are split on ':', a value containing a colon, such as
                // "UserName:a:b", gives three parts and is rejected.
                string[] s2array = str.Split(new char[] { ':' });
                if (s2array.Length != 2)
                {
                    Debug.Log("--Mes命令格式错误--");
                    return false;
                }

                string s0 = s2array[0];
                // Keys match exactly and case-sensitively, and a repeated key overwrites the
                // earlier value.
                switch (s0)
                {
                    case "FlowName":
                        syName = s2array[1];
                        break;

                    case "FlowNumber":
                        syNumber = s2array[1];
                        break;

                    case "RuntimeMode":
                        runtimeMode = s2array[1];
                        break;

                    case "UserUnitName":
                        userUnitName = s2array[1];
                        break;

                    case "UserName":
                        userName = s2array[1];
                        break;

                    case "UserType":
                        userType = s2array[1];
                        break;

                    case "UserPassword":
                        userPassword = s2array[1];
                        break;

                    // An unknown key fails the whole message rather than being skipped.
                    default:
                        Debug.Log("--未知Mes命令--" + s2array[0]);
                        return false;
                }

                return true;
            }

            public override string ToString()
            {
                return JsonUtility.ToJson(this, true);//带格式化的json文本
            }
        }


        public delegate void GetExternalMes();

        /// <summary>
        /// Returns the current record as indented JSON, including every field.
        /// </summary>
        public static string Log()
        {
            return _externalMes.ToString();
        }
    }
}
