/*
 * Subclass of SocketClient that reports the inherited debug flag, ignores requests to destroy the
 * process, and gives the running process name as package name.
 */
using System.Diagnostics;
using System.Net.Sockets;
using UnityEngine;

namespace Baidu.VR
{
    public class BaiDuClient : SocketClient
    {
        public override bool IsDebug()
        {
            return this.debug;
        }

		 public override void destroyCurrentProcess()
        {
        }

        public override string getPackageName()
        {
            return Process.GetCurrentProcess().ProcessName;
        }
    }
}
