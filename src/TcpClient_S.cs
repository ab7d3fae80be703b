using System;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.IO;
using UnityEngine;

public class TcpClient_S : MonoBehaviour
{
    /// <summary>
    /// Replaced by each reconnect and used by the receive thread and by SocketQuit on the main
    /// thread; SocketConnet closes any previous instance first.
    /// </summary>
    private Socket clientSocket = null;  //定义一个socket对象
    private IPAddress ip;   //定义ip地址
    private IPEndPoint ipEnd; //端口
    private string recvStr = ""; //返回信息串
    private string sendStr = ""; //发送信息串
    /// <summary>
    /// Reallocated before every receive in the loop, so each message is decoded from a fresh zeroed
    /// 1024-byte buffer; longer messages arrive split across several reads.
    /// </summary>
    private byte[] recvData = new byte[1024];//返回信息byte
    private byte[] sendData = new byte[1024];//发送信息byte
    /// <summary>
    /// XOR key for BytesUNLock, turned into UTF-8 bytes again for every received message.
    /// </summary>
    private string strPW = "UNLOCK_PASSWORD_PLACEHOLDER"; //联网解密密码
    private int recvLen = 0;
    private Thread connectThread; //连接线程

    public string strIP = "203.0.113.10";  //地址
    public string strPort = "6677"; //端口
    public float fTimeInitSocket;
    public float fTimeSocketConneted;
    public bool bSocketConnected = false;
    /// <summary>
    /// Progress code as the code sets it: 0 after SocketQuit, 1 once connected, 3 when the decoded
    /// reply holds the expected token, 4 when it does not.
    /// </summary>
    public int iState = 0;

    private float fSource;

    private bool isModuleOpened;

    private bool isCloseQJX;    //关闭全景相的条件
    public event Fun evt_CreateDialog;  //创建对话框 
    public delegate void Fun();


    /// <summary>
    /// 初始化
    /// </summary>
    public void InitSocket()
    {
        Lab3D.strDebug = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(4338);

        // Realtime clock, unaffected by time scale, so the stamp stays comparable while the game
        // is paused.
        fTimeInitSocket = Time.realtimeSinceStartup;

        //定义IP地址
        ip = IPAddress.Parse(strIP);

        //定义主机IP和端口
        ipEnd = new IPEndPoint(ip, int.Parse(strPort));

        //开启一个线程连接，否则直接连接会卡住界面
        connectThread = new Thread(new ThreadStart(SocketReceive));
        // From here on, SocketReceive runs on its own thread and writes iState and the Lab3D flags
        // while the main thread may read them.
        connectThread.Start();
    }

    private void SocketConnet()
    {
        if (clientSocket != null)
        {
            clientSocket.Close();
        }
        clientSocket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
        //连接
        clientSocket.Connect(ipEnd);
        // Blocks until the server sends its first message after connecting; that text only fills
        // recvStr and is overwritten by the next message in the loop.
        recvLen = clientSocket.Receive(recvData);
        recvStr = Encoding.UTF8.GetString(recvData, 0, recvLen);
        bSocketConnected = true;
        iState = 1;
        // Clears the debug text only if it still holds the message set in InitSocket, so a newer
        // message from elsewhere is kept.
        if (Lab3D.strDebug == vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(4338))
        {
            Lab3D.strDebug = "";
        }
    }

    /// <summary>
    /// 发送消息
    /// </summary>
    /// <param name="sendStr">发送的内容</param>
    private void SocketSend(string sendStr)
    {
        //数据类型转换
        sendStr = sendStr.Trim(); //去掉首尾空格
        byte[] b = Encoding.UTF8.GetBytes(sendStr);
        // Frame is a zero byte followed by the trimmed UTF-8 payload, e.g. "ab" becomes {0, 0x61,
        // 0x62}.
        byte[] sendData = new byte[b.Length + 1];
        sendData[0] = 0;
        Buffer.BlockCopy(b, 0, sendData, 1, b.Length);
        clientSocket.Send(sendData);
    }

    private void SocketReceive()
    {
        SocketConnet();
        while (true)
        {
            recvData = new byte[1024];
            recvLen = clientSocket.Receive(recvData);
            // A zero-length read means the server closed the connection, so the loop reconnects
            // and waits for the next message.
            if (recvLen == 0)
            {
                SocketConnet();
                continue;
            }

            #region 解锁
            byte[] pw = Encoding.UTF8.GetBytes(strPW);
            // Decodes in place over only the received length; bytes past recvLen stay untouched.
            BytesUNLock(recvData, recvLen, pw, pw.Length);
            recvStr = Encoding.UTF8.GetString(recvData, 0, recvLen);

            if (vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(4362) != "" && recvStr.Contains(vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(4362)))
            {
                iState = 3;
                Lab3D.isUnlocked = true;

                // Takes the text after the last marker to the end of the string; if the marker is
                // missing, LastIndexOf gives -1 and the whole reply is used.
                string timeStr = recvStr.Substring(recvStr.LastIndexOf(vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(4374)) + 1, recvStr.Length - recvStr.LastIndexOf(vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(4374)) - 1);
                float timeFloat = 0f;

                string s = DateTime.Now.ToString(vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(4380)).Substring(7, 2);

                float iSecond = 0f;
                if (float.TryParse(s, out iSecond) && float.TryParse(timeStr, out timeFloat))
                {
                    // Accepts the reply only if its number matches the sine of this two-digit
                    // value scaled by fSource to within 1e-05; every other outcome clears
                    // isUnlocked.
                    if (Mathf.Abs(timeFloat - Mathf.Sin((iSecond / 38f) * fSource)) < 1e-05)
                    {
                        isModuleOpened = true;
                        Lab3D.isNetPassed = true;
                    }
                    else if (timeFloat == -10002f)
                    {
                        Lab3D.strDebug = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(4386);
                        isModuleOpened = false;
                        Lab3D.isUnlocked = false;
                        isCloseQJX = true;
                    }
                    else
                    {
                        Lab3D.strDebug = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(4410);
                        isModuleOpened = false;
                        Lab3D.isUnlocked = false;
                        isCloseQJX = true;
                    }
                }
                else
                {
                    Lab3D.strDebug = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(4434);
                    isModuleOpened = false;
                    Lab3D.isUnlocked = false;
                    isCloseQJX = true;
                }
            }
            else
            {
                iState = 4;
                Lab3D.strDebug = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(4410);
                isModuleOpened = false;
                Lab3D.isUnlocked = false;
                isCloseQJX = true;
            }
            #endregion
        }
    }

    //关闭连接
    /// <summary>
    /// 关闭socket连接释放资源
    /// </summary>
    private void SocketQuit()
    {
        //关闭线程
        if (connectThread != null)
        {
            // Interrupt only breaks a sleep, wait or join, so the socket is also closed below.
            connectThread.Interrupt();///中断此线程
        }
        //最后关闭客户端
        if (clientSocket != null)
        {
            clientSocket.Close();
        }
        clientSocket = null;
        iState = 0;
    }
    void Awake()
    {
        // Overrides strIP and strPort from the first two lines of a file under the user's
        // application data folder; a file with fewer than two lines throws here.
        string strFile = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(9284);
        if (File.Exists(strFile))
        {
            string[] strLines = File.ReadAllLines(strFile);
            strIP = strLines[0];
            strPort = strLines[1];
        }
    }
    void Start()
    {

    }
    void Update()
    {

    }

    //关闭窗口关闭连接
    void OnApplicationQuit()
    {
        SocketQuit();
    }

    //销毁时关闭连接
    void OnDestroy()
    {
        // Also runs after OnApplicationQuit; the null checks let the second call pass harmlessly.
        SocketQuit();
    }

    public static void BytesLock(byte[] _data, int _len, byte[] _pw, int _pwLen)
    {
        // 1. 加密
        for (int i = 0; i < _len; i++)
        {
            // Repeats the key cyclically: with a 3-byte key, data byte 4 is XORed with key byte 1.
            _data[i] ^= _pw[i % _pwLen];
        }
        // 2. 换位
        for (int i = 0; i < _len - 2; i += 3)
        {
            byte b = _data[i];
            _data[i] = _data[i + 1];
            _data[i + 1] = _data[i + 2];
            _data[i + 2] = b;
        }
    }

    public static void BytesUNLock(byte[] _data, int _len, byte[] _pw, int _pwLen)
    {
        byte b;

        // 1. 换位
        for (int i = 0; i < _len - 2; i += 3)
        {
            // Rotates each triple right, {b,c,a} back to {a,b,c}, undoing BytesLock's swap before
            // the XOR is removed, the reverse of its order.
            b = _data[i];
            _data[i] = _data[i + 2];
            _data[i + 2] = _data[i + 1];
            _data[i + 1] = b;
        }
        // 2. 解密
        for (int i = 0, j = 0; i < _len; i++)
        {
            _data[i] ^= _pw[j++];
            // Wraps the key index like i % _pwLen in BytesLock, so both methods XOR the same byte
            // with the same key byte.
            if (j >= _pwLen)
            {
                j = 0;  // 还原密码指针
            }
        }
    }
}
