/*
 * Messages exchanged with the web page: an alert's title and text, and two mode messages that each
 * carry a key and a config string, Discovery adding user, project and token fields.
 */
using System;

namespace WebGL_JD
{
    // 发给网页端的弹出框消息
    [Serializable]
    public class AlertMes
    {
        public string MesTitle;
        public string MesInfo;
    }

    // 网页端消息 TongBu 模式
    [Serializable]
    public class TongBuMes
    {
        public string key;
        public string config;
    }

    // 网页端消息 Discovery 模式
    [Serializable]
    public class DiscoveryMes
    {
        public string key;
        public int userID;
        public int syID;
        public string syName;
        public string token;
        public string config;
    }
}
