/*
 * Serializable settings read as plain public fields: a test flag, three address strings and three
 * subject blocks, all of type Configuration_Subject.
 */
using System;

namespace WebGL_JD
{
    // 网页端下发的配置(AES加密传输)
    [Serializable]
    public class Configuration
    {
        public bool isTest;
        public string url_Key;
        public string url_Download;
        public string url_Upload;
        public Configuration_Subject config_Phy;
        public Configuration_Subject config_Garvetec;
        public Configuration_Subject config_Bly;
    }

    // 各学科的配置
    [Serializable]
    public class Configuration_Subject
    {
    }
}
