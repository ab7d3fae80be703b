/*
 * Project identifiers, and an upload record pairing the same two ids with screenshot and data
 * bytes.
 */
using System;

namespace WebGL_JD
{
    // 项目ID
    [Serializable]
    public class SyID
    {
        public int userID;
        public int syID;
    }

    // 上传的项目: 截图与数据
    [Serializable]
    public class SyModel
    {
        public int userID;
        public int syID;
        public byte[] syPicBytes;
        public byte[] syDataBytes;
    }
}
