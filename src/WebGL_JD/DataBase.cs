/*
 * A generic base whose static factory parses JSON into the derived type T.
 */
using System;
using UnityEngine;

namespace WebGL_JD
{
    // 由JSON创建的数据
    [Serializable]
    public class DataBase<T> where T : DataBase<T>
    {
        public static T CreateModelFromJSON(string json)
        {
            return JsonUtility.FromJson<T>(json);
        }
    }
}
