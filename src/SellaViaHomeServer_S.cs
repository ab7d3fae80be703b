/*
 * Connects to a TCP server on a background thread and turns the server's text commands into
 * actions on Unity's main thread. InitSocket starts SocketReceive, which connects, stores the
 * first reply in recvStr and then loops, parsing commands. Commands starting with showmessage,
 * version, close or disconection set flags and fields (strMessage, isShowMessage, isQuit,
 * fQuitTime). Update reads those fields each frame to send one registration message, show a box
 * through Lab3D and quit the application. strIP and strPort must be set before InitSocket, and
 * OnApplicationQuit shuts the thread and socket down.
 */
using UnityEngine;
using System.Net.Sockets;
using System.Net;
using System.Text;
using System.Globalization;
using System;
using System.Threading;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security.Cryptography;

public class SellaViaHomeServer_S : MonoBehaviour
{
	/// <summary>
	/// Native entry points into the SmartX1App library, declared here but not called by this class.
	/// </summary>
	[DllImport("SmartX1App")]
    public static extern int SmartX1PageLogin(int keyHandle, int pageNo, byte[] password, int length);
    [DllImport("SmartX1App")]
    public static extern int SmartX1PageGetProperty(int keyHandle, int pageNo, int propId, int[] propValue);

    [DllImport("SmartX1App")]
    public static extern int SmartX1ReadPage(int keyHandle, int pageNo, int startAddr, ref int length, byte[] pBuffer);

    [DllImport("SmartX1App")]
    public static extern int SmartX1WritePage(int keyHandle, int pageNo, int startAddr, int length, byte[] pBuffer);

    [DllImport("SmartX1App")]
    public static extern int SmartX1PageLogout(int keyHandle, int pageNo);

    public string strIP;
    public string strPort;

    private Socket clientSocket;
    private IPAddress ip;
    private IPEndPoint ipEnd;
	private string recvStr;
	private string sendStr;
	/// <summary>
	/// Each Receive into this buffer reads at most 1024 bytes.
	/// </summary>
	private byte[] recvData = new byte[1024];
	private byte[] sendData;
	private int recvLen;
	private Thread connectThread;
    public float fTimeInitSocket;
    public float fTimeSocketConneted;
    public bool bSocketConnected = false;
    /// <summary>
    /// 0 means idle or closed, 1 means the greeting has been received, and 2 means Update has
    /// already handled the registration step.
    /// </summary>
    public int iState = 0;
    string strTitle;
    string strMessage;
    bool isShowMessage = false;
    bool isQuit = false;
    float fQuitTime;
    bool isDestroyDog = false;

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void InitSocket ()
	{
        // Update measures its 1, 5 and 9 second timeouts from this timestamp.
        fTimeInitSocket = Time.realtimeSinceStartup;

        // A malformed strIP or strPort throws here, before any thread is started.
        ip = IPAddress.Parse(strIP);
		ipEnd = new IPEndPoint(ip,int.Parse(strPort));
 
		connectThread = new Thread(new ThreadStart(SocketReceive));

        connectThread.Start();
  	}

    //连接
    [MethodImpl(MethodImplOptions.NoInlining)]
    void SocketConnet () {
        // Any previous socket is closed first, because the receive loop calls this again to
        // reconnect.
        if (clientSocket != null)
            clientSocket.Close();
		//定义套接字类型，AddressFamily.InterNetwork表示此Socket只解析IPV4的地址,SocketType.Stream当使用面向连接的套接字是,必须使用此值。Tcp协议
		clientSocket = new Socket(AddressFamily.InterNetwork,SocketType.Stream,ProtocolType.Tcp);
		//连接服务器
		clientSocket.Connect(ipEnd);
        // The first message after connecting is kept in recvStr so that Update can compare it with
        // "spm" followed by character 19.
        recvLen = clientSocket.Receive(recvData);
        recvStr = Encoding.UTF8.GetString(recvData, 0, recvLen);
        bSocketConnected = true;
        iState = 1;
	}

    //发送
    [MethodImpl(MethodImplOptions.NoInlining)]
    void SocketSend(string sendStr) {

		// Frames the text as one zero byte followed by its UTF-8 bytes, so "ab" is sent as 00 61
		// 62; Update builds the same frame inline.
		sendStr=sendStr.Trim();
		byte[] data = Encoding.UTF8.GetBytes(sendStr);
		byte[] bs = new byte[data.Length +1];
		bs[0] = 0;
		System.Buffer.BlockCopy(data,0,bs,1,data.Length);
		clientSocket.Send(bs);
	}

    [MethodImpl(MethodImplOptions.NoInlining)]
    void SocketReceive() {
        SocketConnet();
        while (true)
        {
            recvData = new byte[1024];
            recvLen = clientSocket.Receive(recvData);
            // A zero-length Receive means the peer closed the connection, so the loop reconnects
            // and waits again.
            if (recvLen == 0)
            {
                SocketConnet();
                continue;
            }
            recvStr = Encoding.UTF8.GetString(recvData, 0, recvLen);

            if (recvStr.StartsWith("showmessage"))
            {
                string strMsg = recvStr.Substring(recvStr.IndexOf((char)19) + 1, recvStr.LastIndexOf((char)19) - recvStr.IndexOf((char)19) - 1);
                strTitle = "提示";
                strMessage = strMsg;
                isShowMessage = true;
            }
            else if (recvStr.StartsWith("version"))
            {
                DateTimeFormatInfo FMT = new DateTimeFormatInfo();
                FMT.ShortDatePattern = "yyyy-MM-dd";
                DateTime dtVersion = Convert.ToDateTime(Lab3D.strVersionDate, FMT);
                // The last 11 characters are parsed with the yyyy-MM-dd pattern, and the message
                // is shown only when that date is later than Lab3D.strVersionDate.
                if (Convert.ToDateTime(recvStr.Substring(recvStr.Length - 11, 11), FMT) > dtVersion)
                {
                    string strMsg = recvStr.Substring(recvStr.IndexOf((char)19) + 1, recvStr.LastIndexOf((char)19) - recvStr.IndexOf((char)19) - 1);
                    strTitle = "提示";
                    strMessage = strMsg;
                    isShowMessage = true;
                }
            }

            if (recvStr.StartsWith("close"))
            {
                string strMsg = recvStr.Substring(recvStr.IndexOf((char)19) + 1, recvStr.LastIndexOf((char)19) - recvStr.IndexOf((char)19) - 1);
                strTitle = "提示";
                strMessage = strMsg;
                if (strMsg != "")
                    isShowMessage = true;
                // Starts a quit countdown that Update ends after 3 seconds; the message box is
                // raised only when the text is non-empty.
                fQuitTime = Time.time;
                isQuit = true;
            }

            if (recvStr.StartsWith("disconection"))
            {
                string strMsg = recvStr.Substring(recvStr.IndexOf((char)19) + 1, recvStr.LastIndexOf((char)19) - recvStr.IndexOf((char)19) - 1);
                strTitle = "提示";
                strMessage = strMsg;
                if (strMsg != "")
                    isShowMessage = true;
                isDestroyDog = true;
                // A zero fQuitTime tells Update to stamp the time on its next frame, so the
                // 3-second delay is counted from there.
                fQuitTime = 0;
                isQuit = true;
            }
        }
    }

    //退出
    [MethodImpl(MethodImplOptions.NoInlining)]
    void SocketQuit()
	{
		//关闭线程
		if(connectThread != null)
		{
			// Closing the socket below also ends a Receive that is blocked on the background
			// thread.
			connectThread.Interrupt();
		}
		//最后关闭服务器
		if(clientSocket != null)
		{
			clientSocket.Close();
			clientSocket = null;
		}
        iState = 0;
	}

    [MethodImpl(MethodImplOptions.NoInlining)]
    void Awake () {
		
	}

    [MethodImpl(MethodImplOptions.NoInlining)]
    // Use this for initialization
    void Start () {
        UnityEngine.Debug.Log ("Start");
	}

    [MethodImpl(MethodImplOptions.NoInlining)]
    void TextBytes(byte[] _data, int _len, byte[] _pw, int _pwLen)
    {
        // Swaps bytes i and i+2 in each complete 3-byte group; with _len 7 the groups at 0 and 3
        // are swapped and byte 6 is left alone.
        for (int i = 0, temp; i < _len - 2; i += 3)
        {
            temp = _data[i];

            _data[i] = _data[i + 2];

            _data[i + 2] = (byte)temp;
        }

        // XORs every byte with the password, cycling it; with _pwLen 2, bytes 0, 1 and 2 use
        // password bytes 0, 1 and 0.
        for (int i = 0, j = 0, mods = _pwLen; j < _len; j++)
        {
            if (mods <= i) i = 0;

            _data[j] ^= _pw[i++];
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static string TridesDecEncrypt(byte[] data, string key, Encoding encoding)
    {
        TripleDESCryptoServiceProvider des = new TripleDESCryptoServiceProvider();
        // The key string's Encoding.Default bytes must form a valid TripleDES key length, or
        // setting Key throws.
        des.Key = Encoding.Default.GetBytes(key);
        des.Padding = PaddingMode.PKCS7;
        des.Mode = CipherMode.ECB;
        // Decrypts in ECB mode with PKCS7 padding, then decodes the plaintext with the caller's
        // encoding.
        byte[] buffers = des.CreateDecryptor().TransformFinalBlock(data, 0, data.Length);
        return encoding.GetString(buffers);

    }

    // Update is called once per frame
    [MethodImpl(MethodImplOptions.NoInlining)]
    void Update () {
        // When no connection has been made within 5 seconds, the socket is torn down.
        if (!bSocketConnected && (Time.realtimeSinceStartup - fTimeInitSocket) > 5 && clientSocket != null)
            SocketQuit();

        if (bSocketConnected && iState == 1 && (Time.realtimeSinceStartup - fTimeInitSocket) > 1)
        {
            // iState moves to 2 before the check, so the registration step runs at most once per
            // connection.
            iState = 2;
            string strKey = "<CLIENT_KEY>";
            if (recvStr == "spm" + (char)19)
            {
                string strSendMessage = "userlab";
                strSendMessage = strSendMessage + "\u0013client\u0013" + SystemInfo.deviceUniqueIdentifier + "\u0013";
                strSendMessage = strSendMessage + "\u0013key\u0013" + strKey + "\u0013";
                strSendMessage = strSendMessage + "\u0013encrypt\u0013" + Lab3D.strEncryptType + "\u0013";
                strSendMessage = strSendMessage + "\u0013user\u0013" + Lab3D.strUserInfo;
                byte[] data = Encoding.UTF8.GetBytes(strSendMessage);
                byte[] bs = new byte[data.Length + 1];
                bs[0] = 0;
                System.Buffer.BlockCopy(data, 0, bs, 1, data.Length);
                clientSocket.Send(bs);
            }
        }
        else if (iState == 2 && (Time.realtimeSinceStartup - fTimeInitSocket) > 9)
        {
            // Nine seconds after InitSocket in state 2 the socket is closed, which makes the
            // receive thread's blocking Receive fail.
            clientSocket.Close();
        }

        if (isShowMessage)
        {
            // The flag is cleared before the box is shown, so each received message raises one
            // box.
            isShowMessage = false;
            Lab3D.ShowMessageBox(strTitle, strMessage, 0, null);
        }

        if (isQuit)
        {
            if (fQuitTime == 0)
            {
                fQuitTime = Time.time;
            }
            else if ((Time.time - fQuitTime) > 3)
            {
                // Application.Quit runs only once more than 3 seconds have passed since fQuitTime
                // was stamped.
                Application.Quit();
            }
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    void OnApplicationQuit()
	{
        // Stops the receive thread and closes the socket when the application exits.
        SocketQuit();
	}
}
