/*
 * Connects to a TCP host on a background thread, then loops receiving messages, unscrambling them
 * with a password key and checking each for an unlock reply. InitSocket parses strIP and strPort
 * and starts the thread. SocketReceive calls SocketConnet once and then blocks on Receive in an
 * endless loop. Results leave through iState, isModuleOpened, isCloseQJX and the static Lab3D
 * flags and debug text, all written from that thread. Start shows the IP and port setting panel,
 * and OnApplicationQuit tears the connection down through SocketQuit.
 */
using System;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using UnityEngine;

public class TcpClientForXWAndroid_S : MonoBehaviour
{

    private Socket clientSocket;        //客戶端套接字
    private IPAddress ip;               //服務器IP
    private IPEndPoint ipEnd;           //服務器邦定的IP和端口號
    private string recvStr;             //接收的字符串   
    private string sendStr;             //發送的字符串   
    /// <summary>
    /// Fixed at 1024 bytes, so a longer message arrives over several Receive calls, and each piece
    /// is unlocked on its own with the key restarting at its first byte.
    /// </summary>
    private byte[] recvData = new byte[1024]; //接收的數據, 必須為字節
    private byte[] sendData;            //發送的數據, 必須為字節
    private string strPW;               //使用者輸入的密碼

    int recvLen;                        //接收的數據長度   
    Thread connectThread;               //連接線程  
    public string strIP;                //測試 IP
    public string strPort;              //接收端口號
    public float fTimeInitSocket;
    public float fTimeSocketConneted;
    public bool bSocketConnected;
    public int iState;                  //0.基本狀態  1.上鎖狀態  2.解鎖狀態 3.關模塊狀態 4.開模塊狀態
    private float fSource;             //計算解鎖碼結果
    private bool isModuleOpened;     //是否開啟檢測碼模塊
    private bool isCloseQJX;            //是否已關閉，等關閉動畫完畢再重新打開
    private bool isLoadingMessage;       //是否已經加載過一瓶酒的數據


    //初始化
    public void InitSocket()
    {
        // IPAddress.Parse and int.Parse below throw on a malformed strIP or strPort, so no thread
        // starts and this debug text stays set.
        Lab3D.strDebug = "未設置IP与端口号";
        fTimeInitSocket = Time.time;

        //定義服務器IP地址   
        ip = IPAddress.Parse(strIP);

        //定義服務器的IP和端口，端口與服務器的匹配     
        ipEnd = new IPEndPoint(ip, int.Parse(strPort));                         //服務器IP和Port

        connectThread = new Thread(SocketReceive);   //開啟一個線程連接，必須的，否則主線程卡死

        //打開線程    
        connectThread.Start();
    }

    //連接
    void SocketConnet()
    {
        if (clientSocket != null) { clientSocket.Close(); }
        //開啟一個新的套接字  
        clientSocket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
        clientSocket.Connect(ipEnd);    //連接 
        // The first message the host sends after connecting is read here without unscrambling; the
        // loop in SocketReceive later overwrites recvStr.
        recvLen = clientSocket.Receive(recvData);
        recvStr = Encoding.UTF8.GetString(recvData, 0, recvLen);
        bSocketConnected = true;

        iState = 1;
        // The debug text changes only if it still holds the initial not-set value, so any other
        // text already written is kept.
        if (Lab3D.strDebug == "未設置IP与端口号") { Lab3D.strDebug = "连接主机基站数据错误"; }
    }

    //發送字節, 服務器發送什麼格式數據，客戶端就必須以相應的數據格式接收
    private void SocketSend(string sendStr)
    {
        // Framing is a zero byte followed by the trimmed UTF-8 text, so "ab" is sent as 0x00 0x61
        // 0x62; the text is not passed through BytesLock.
        string strSend = sendStr.Trim();
        //數據類型轉換  
        byte[] body = Encoding.UTF8.GetBytes(strSend);
        //首字節為0, 其後為數據
        byte[] packet = new byte[body.Length + 1];
        packet[0] = 0;
        Buffer.BlockCopy(body, 0, packet, 1, body.Length);

        //發送  
        clientSocket.Send(packet);
    }

    //接收, 線程函數
    private void SocketReceive()
    {
        //連接
        SocketConnet();

        // The loop has no exit of its own and runs until a step inside it throws.
        while (true)
        {
            //清空接收緩存  
            recvData = new byte[1024];

            //讀取網絡流   
            recvLen = clientSocket.Receive(recvData);

            if (recvLen == 0) { continue; }

            //轉換數據處理
            byte[] pwd = Encoding.UTF8.GetBytes(strPW);
            // Only the first recvLen bytes are unscrambled in place, and the text is then decoded
            // from that same span.
            BytesUNLock(recvData, recvLen, pwd, pwd.Length);

            //將字節數據轉化成字符數據，從服務器接收數據  
            recvStr = Encoding.UTF8.GetString(recvData, 0, recvLen);

            //服務器返回的信息
            if (recvStr.Contains("OpenHostSuccess"))
            {
                // A reply containing OpenHostSuccess sets state 3 and marks Lab3D unlocked at
                // once, and every failed check below clears that flag again.
                iState = 3;
                Lab3D.isUnlocked = true;

                // The code is taken from one character after where the last marker begins, running
                // to the end of the message.
                string strPassWord = recvStr.Substring(recvStr.LastIndexOf("ライオン丸ヲトコ") + 1, recvStr.Length - recvStr.LastIndexOf("ライオン丸ヲトコ") - 1);
                float fCode = 0;

                DateTime now = DateTime.Now;
                // Characters 8 and 9 of this pattern are the day of month, so on the 19th dt
                // becomes 19.
                string str1 = now.ToString("yyyy/MM/dd hh : mm : ss : ffff").Substring(8, 2);
                // The code passes only if it is within 0.00001 of sin(day / 38 * fSource); for day
                // 19 and fSource 2 that is sin(1), about 0.84147.
                float dt = 0;

                //獲取解鎖碼
                if (float.TryParse(str1, out dt) && float.TryParse(strPassWord, out fCode))
                {
                    //驗證公式        
                    if (Mathf.Abs(fCode - Mathf.Sin(dt / 38 * fSource)) < 0.00001f)
                    {
                        if (recvStr.Contains("C#"))
                        {
                            isModuleOpened = true;
                            Lab3D.isNetPassed = true;
                            Lab3D.strDebug = "";
                        }
                        else
                        {
                            isModuleOpened = false;
                            Lab3D.isUnlocked = false;
                            // Each failure branch sets the same values: module closed, Lab3D
                            // relocked and isCloseQJX raised.
                            isCloseQJX = true;
                            Lab3D.strDebug = "结束符未识别";
                        }
                    }
                    else
                    {
                        Lab3D.strDebug = "结束符未识别";
                        isModuleOpened = false;
                        Lab3D.isUnlocked = false;
                        isCloseQJX = true;
                    }
                }
                else
                {
                    Lab3D.strDebug = "结束符未识别";
                    isModuleOpened = false;
                    Lab3D.isUnlocked = false;
                    isCloseQJX = true;
                }
            }
            else
            {
                // Any message without OpenHostSuccess lands here as state 4.
                iState = 4;
                Lab3D.strDebug = "结束符未识别";
                isModuleOpened = false;
                Lab3D.isUnlocked = false;
                isCloseQJX = true;
            }
        }
    }

    //關閉連接, 關閉時候執行的函數
    private void SocketQuit()
    {
        // Called only from OnApplicationQuit; it interrupts the thread, then closes and clears the
        // socket, and finally returns iState to 0.
        if (connectThread != null) { connectThread.Interrupt(); }

        if (clientSocket != null) { clientSocket.Close(); clientSocket = null; }
        iState = 0;
    }

    //引導加載所需數據
    void Awake()
    {
    }

    // Use this for initialization
    void Start()
    {
        // The setting panel is shown only when Lab3D.strLoadingMessage is empty, and it is created
        // at most once because an existing child with that name is looked up first.
        if (Lab3D.strLoadingMessage == "" )
        {
            isLoadingMessage = false;
            GameObject gme1 = GameObject.Find("CanvasHome");
            if (Lab3D.GetChildGameObjectByName(gme1, "_IP_Port_UnSetting_Panel") == null)
            {
                GameObject gme2 = (GameObject)Instantiate(Resources.Load("_IP_Port_UnSetting_Panel"), new Vector3(0, 0, 0), Quaternion.identity);

                gme2.transform.SetParent(gme1.transform);
                gme2.name = "_IP_Port_UnSetting_Panel";
                // Each axis gets PanelFormScaleBase divided by PanelFormScale; a base of 1 and a
                // scale of 2 give 0.5.
                gme2.transform.localScale = new Vector3(Lab3D.PanelFormScaleBase / Lab3D.PanelFormScale, Lab3D.PanelFormScaleBase / Lab3D.PanelFormScale, Lab3D.PanelFormScaleBase / Lab3D.PanelFormScale);
                //位置 在左下角
                UnityEngine.RectTransform recta = gme2.GetComponent<RectTransform>();
                Rect rrr = gme1.GetComponent<RectTransform>().rect;
                // The panel is shifted left by half the canvas width, for example -960 for a
                // 1920-wide canvas.
                recta.anchoredPosition = new Vector2(-rrr.width / 2, 0);

                gme2.GetComponent<_IP_Port_Setting_S>().gmeTcpClient = this.gameObject;
                Lab3D.GetChildGameObjectByName(gme2, "文本").GetComponent<UnityEngine.UI.Text>().text = "X";
                Lab3D.isMouseCtrlButton = true;
            }
        }
    }
    
    // Update is called once per frame
    void Update()
    {
    }

    void OnApplicationQuit()
    {
        SocketQuit();
    }


    /// <summary>
    /// Scrambles in place by XORing each of the first _len bytes with the key repeated from its
    /// start, then rotating every full three-byte group left so a b c becomes b c a; up to two
    /// trailing bytes are only XORed.
    /// </summary>
    public static void BytesLock(byte[] _data, int _len, byte[] _pw, int _pwLen)
    {
        byte buff;
        int i = 0 , n =0 , j = 0;

        //1 逐字節與密碼異或
        for (n = 0; n < _len; n++)
        {
            if (j >= _pwLen) { j = 0; }
            _data[n] ^= (byte)(_pw[j++]);
        }

        //2 每三個字節輪換
        for (i = 0; i < _len - 2; i += 3)
        {
            buff = _data[i];
            _data[i] = _data[i + 1];
            _data[i + 1] = _data[i + 2];
            _data[i + 2] = buff;
        }
    }


    /// <summary>
    /// Inverse of BytesLock with the steps reversed. Rotating right first puts every byte back at
    /// the index where the key was applied, so b c a returns to a b c before the XOR removes the
    /// key.
    /// </summary>
    public static void BytesUNLock(byte[] _data, int _len, byte[] _pw, int _pwLen)
    {
        byte buff;
        int i = 0, n = 0, j = 0;

        //1 每三個字節反向輪換
        for (i = 0; i < _len - 2; i += 3)
        {
            buff = _data[i];
            _data[i] = _data[i + 2];
            _data[i + 2] = _data[i + 1];
            _data[i + 1] = buff;
        }

        //2 逐字節與密碼異或
        j = 0;
        for (n = 0; n < _len; n++)
        {
            if (j >= _pwLen) { j = 0; }
            _data[n] ^= (byte)(_pw[j++]);
        }
    }

}
