/*
 * SocketClient subclass that returns the inherited debug flag, leaves process destruction empty,
 * and uses the current process name as its package name.
 */
using System.Diagnostics;
using System.Net.Sockets;
using UnityEngine;
using UnityEngine.UI;

namespace Baidu.VR
{
    public class BaiDu_Client : SocketClient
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
