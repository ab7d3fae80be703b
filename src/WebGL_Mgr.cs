/*
 * Connects a Unity WebGL build to its hosting page, and lets the scene open only after a page
 * handshake succeeds. SendMessage_WebGL makes a 32-character session key and shows it to the page
 * in a login alert. The page's reply goes to ReadMessage, which decrypts the config and, outside
 * local test, reaches CheckKey (directly in TongBu, through Ct_GetKey_Discovery in Discovery).
 * CheckKey leads to Ct_HttpDownload, which calls EnterScene at the end of every path that
 * succeeds. Uploading runs from StartUpload into Ct_UploadLabData, which raises Evt_SaveLabData
 * and waits until SaveData clears isWriting. The class also swaps fonts on loaded objects, drives
 * the mask, progress and prompt UI, and holds log lines until config.isTest is true.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using UnityEngine.SceneManagement;
using System.Collections;
using System.Collections.Generic;
using WebGL_JD;
using DG.Tweening;
using Object = UnityEngine.Object;

/// <summary>
/// Kept as one live instance: Init_Singleton destroys later copies and survives scene loads, so
/// handshake state persists across scenes.
/// </summary>
public class WebGL_Mgr : MonoBehaviour
{
    /// <summary>
    /// Set by the first Awake only; a second manager destroys its own GameObject instead of
    /// replacing this reference.
    /// </summary>
    public static WebGL_Mgr instance;

    /// <summary>
    /// Chooses which message shape ReadMessage parses and whether Ct_HttpDownload fetches data; for
    /// Library neither parsing branch in ReadMessage runs.
    /// </summary>
    [SerializeField] [Header("State")] LabModel labModel = LabModel.TongBu;
    [SerializeField] LabSubject labSubject = LabSubject.Phy;
    /// <summary>
    /// When true, SendMessage_WebGL builds a test reply itself and passes it to ReadMessage; TongBu
    /// then skips CheckKey, and Discovery skips the server key and fetches a token through
    /// GetToken.
    /// </summary>
    [SerializeField] bool isLocalTest = false;

    /// <summary>
    /// Becomes true only in EnterScene; later SendMessage_WebGL calls see it and skip the
    /// handshake.
    /// </summary>
    public bool IsReady_WebGL { get; private set; }
    /// <summary>
    /// Raised by Ct_UploadLabData before Evt_SaveLabData and cleared only by SaveData; until then
    /// the upload waits frame by frame.
    /// </summary>
    bool isWriting;

    [Header("UserData")]
    [SerializeField] SyID syID = new SyID(); // 项目ID
    public string SyName { get; private set; } // 项目标题
    /// <summary>
    /// Filled by the download in Ct_HttpDownload or by SaveData, and sent as syDataBytes on upload.
    /// </summary>
    public byte[] SyData { get; private set; } // 项目压缩包

    /// <summary>
    /// In TongBu it comes from Lab3D.titleNamePY fitted to 16 characters; in Discovery the server
    /// supplies it. CheckKey uses it as both AES key and IV for strReady.
    /// </summary>
    string titleNameKey = string.Empty;
    /// <summary>
    /// Session key made in SendMessage_WebGL, shown to the page as MesInfo, then used in CheckKey
    /// to decrypt strWebReturn and spliced into the expected value.
    /// </summary>
    string strKey;
    [HideInInspector] public string strReady;
    string strAppIDX;
    /// <summary>
    /// Holds the key field of the page reply, and is overwritten by its own decryption in CheckKey.
    /// </summary>
    string strWebReturn;
    /// <summary>
    /// Fixed IV that pairs with strKey when CheckKey decrypts strWebReturn.
    /// </summary>
    readonly string strIV = "<aes-iv-placeholder>";
    /// <summary>
    /// Appended after an underscore to the string that CheckKey hashes.
    /// </summary>
    readonly string strIP = "<app-ip-placeholder>";

    [Header("Http")]
    [SerializeField] string token;
    /// <summary>
    /// Replaced by the decrypted config from the page message; Awake forces isTest false, so logs
    /// stay buffered until a config with isTest true arrives.
    /// </summary>
    [SerializeField] Configuration config;
    /// <summary>
    /// Chosen from config by labSubject each time ReadMessage parses a message.
    /// </summary>
    Configuration_Subject config_Subject;
    readonly HttpTool httpTool = new HttpTool();

    // 加载项目数据（网页端支持获取多个项目数据）
    public delegate void Load();
    /// <summary>
    /// Raised after SyData holds freshly downloaded bytes, so handlers can read them.
    /// </summary>
    public event Load Evt_LoadLabData;

    // 保存项目数据（网页端支持本地多个项目数据）
    public delegate void Save(string name);
    /// <summary>
    /// Raised during upload with the project name; a handler has to finish by calling SaveData or
    /// the upload never continues.
    /// </summary>
    public event Save Evt_SaveLabData;

    // 保存负责人姓名
    public delegate void ChangeName(string name);
    /// <summary>
    /// Raised in StartUpload before the upload begins, carrying the name the page sent.
    /// </summary>
    public event ChangeName Evt_ChangeName;

    public Font font_Lab;
    GameObject go_Labroom;
    /// <summary>
    /// Queue of objects whose font could not be set because font_Lab was null.
    /// </summary>
    readonly List<GameObject> list_Objs_Load = new List<GameObject>();

    [Header("UI")]
    [SerializeField] GameObject canvas_WebGL;

    [SerializeField] [Header("Mask")] GameObject panel_Mask;
    Image image_Mask;
    [SerializeField] Color color_Mask;
    /// <summary>
    /// Cached visibility so UI_Mask_SetState calls SetActive only when the state changes.
    /// </summary>
    bool isActive_Mask;

    [Header("Download")]
    [SerializeField] GameObject panel_Download;
    [SerializeField] Slider slider_Progress;
    bool isActive_Download;

    [SerializeField] [Header("Message")] GameObject panel_Message;
    [SerializeField] Text text_Message;
    [SerializeField] Text text_Log;
    [SerializeField] GameObject panel_Prompts;
    [SerializeField] GameObject panel_Pool;
    GameObject prefab_Prompt;
    [SerializeField] float offsetY_Prompt;
    [SerializeField] float time_Prompt;
    [SerializeField] AnimationCurve curve_Prompt;
    [SerializeField] float delay_Prompt;
    [SerializeField] bool canPrompt;
    [SerializeField] Gradient gdt_Prompt;

    /// <summary>
    /// Log lines kept while config.isTest is false; flushed by the next Log call after it turns
    /// true.
    /// </summary>
    List<string> list_Log = new List<string>();
    List<string> list_Error = new List<string>();

    enum ActiveState
    {
        Opened = 0,
        Opening = 1,
        Closed = 2,
        Closing = 3,
    }

    enum LabModel
    {
        TongBu = 0,
        Discovery = 1,
        Library = 2,
    }

    enum LabSubject
    {
        Phy = 0,
        Garvetec = 1,
        Bly = 2,
    }

#region Unity
    /// <summary>
    /// Forces isTest off before any logging, then UI_Init shows the mask so the scene stays covered
    /// until EnterScene.
    /// </summary>
    void Awake()
    {
        Init_Singleton();
        IsReady_WebGL = false;
        config.isTest = false;
        UI_Init();
    }

    void Start()
    {

    }
#endregion

#region WebGL
    // 单例模式
    void Init_Singleton()
    {
        if (instance != null)
        {
            Destroy(gameObject);
            return;
        }
        instance = this;
        DontDestroyOnLoad(gameObject);
    }

    // 向WebGL发消息_弹出框
    public void SendMessage_WebGL()
    {
        // After a successful handshake a repeat call only reapplies fonts and, 0.03 s later, sets
        // the Lab3D unlock flags again.
        if (IsReady_WebGL)
        {
            ChangeFont_SceneObjs();
            StartCoroutine(WaitForSeconds(0.03f, () =>
            {
                Lab3D.isDogFound = true;
                Lab3D.isUnlocked = true;
            }));
            return;
        }

        Log("网页端未就绪");
        Log("网页ID为空");
        // A GUID string is 36 characters with four hyphens; turning hyphens into '0' keeps 36, and
        // Substring(0, 32) trims it to a 32-character key.
        strKey = Guid.NewGuid().ToString();
        strKey = strKey.Replace('-', '0');
        strKey = strKey.Substring(0, 32);

        if (labModel == LabModel.TongBu)
        {
            // Short names repeat until they reach 16 characters: "abcde" grows to 5, 10, 15, 20
            // characters and is cut to "abcdeabcdeabcdea". Longer names keep their first 16.
            if (Lab3D.titleNamePY.Length < 16)
            {
                // An empty name would never grow in the loop, so the method returns before any
                // alert is sent.
                if (Lab3D.titleNamePY.Length == 0)
                {
                    LogError("未准备好与网页通讯,请检查");
                    return;
                }
                while (titleNameKey.Length < 16)
                {
                    titleNameKey += Lab3D.titleNamePY;
                }
                titleNameKey = titleNameKey.Substring(0, 16);
            }
            else
            {
                titleNameKey = Lab3D.titleNamePY.Substring(0, 16);
            }
        }

        AlertMes alertMes = new AlertMes()
        {
            MesTitle = "请登录",
            MesInfo = strKey,
        };
        // Calls a page-side JavaScript function with the alert JSON; the real reply comes back
        // from the page later.
        Application.ExternalCall("<alert-function>", JsonUtility.ToJson(alertMes));

        // Outside local test the work stops here and waits for the page's reply.
        if (!isLocalTest)
        {
            return;
        }
        if (labModel == LabModel.TongBu)
        {
            // The test config is AES-encrypted so that ReadMessage follows the same decryption
            // path as a real page message.
            TongBuMes tbMessage = new TongBuMes()
            {
                key = "<test-key>",
                config = SNClient_S.AESEncrypt(JsonUtility.ToJson(config), "<config-aes-key>", "<config-aes-iv>"),
            };
            ReadMessage(JsonUtility.ToJson(tbMessage));
        }
        else if (labModel == LabModel.Discovery)
        {
            DiscoveryMes dsMessage = new DiscoveryMes()
            {
                key = "<test-key>",
                userID = 1,
                syID = 60,
                syName = "<test-name>",
                token = "<test-token>",
                config = SNClient_S.AESEncrypt(JsonUtility.ToJson(config), "<config-aes-key>", "<config-aes-iv>"),
            };
            ReadMessage(JsonUtility.ToJson(dsMessage));
        }
    }
    // 解析网页端消息
    void ReadMessage(string message)
    {
        Log("正在获取标题名...");
        Log("收到未知匹配消息");
        if (labModel == LabModel.TongBu)
        {
            try
            {
                TongBuMes tbMess = JsonUtility.FromJson<TongBuMes>(message);
                Log("正在访问 TongBu 模式");
                strWebReturn = tbMess.key;
                config = JsonUtility.FromJson<Configuration>(SNClient_S.AESDecrypt(tbMess.config, "<config-aes-key>", "<config-aes-iv>"));
                Log(JsonUtility.ToJson(config, true));
                switch (labSubject)
                {
                    case LabSubject.Phy:
                        config_Subject = config.config_Phy;
                        break;
                    case LabSubject.Garvetec:
                        config_Subject = config.config_Garvetec;
                        break;
                    case LabSubject.Bly:
                        config_Subject = config.config_Bly;
                        break;
                }
            }
            catch (Exception e)
            {
                LogError("未接收到正确的消息：" + e);
                throw;
            }

            // Local TongBu testing enters the scene directly, without verification.
            if (isLocalTest)
            {
                EnterScene();
            }
            else
            {
                CheckKey();
            }
        }
        else if (labModel == LabModel.Discovery)
        {
            try
            {
                DiscoveryMes dm = JsonUtility.FromJson<DiscoveryMes>(message);
                Log("正在访问 Discovery 模式");
                strWebReturn = dm.key;
                syID.userID = dm.userID;
                syID.syID = dm.syID;
                SyName = dm.syName;
                token = dm.token;
                Log("收到的用户ID：" + syID.userID);
                Log("收到的作品ID：" + syID.syID);
                Log("收到的作品名称：" + SyName);
                config = JsonUtility.FromJson<Configuration>(SNClient_S.AESDecrypt(dm.config, "<config-aes-key>", "<config-aes-iv>"));
                Log("收到的Config");
                Log("收到的Config.url_download：" + config.url_Download);
                Log("收到的Config.url_upload：" + config.url_Upload);
                Log("收到的Config.url_key：" + config.url_Key);
                switch (labSubject)
                {
                    case LabSubject.Phy:
                        config_Subject = config.config_Phy;
                        break;
                    case LabSubject.Garvetec:
                        config_Subject = config.config_Garvetec;
                        break;
                    case LabSubject.Bly:
                        config_Subject = config.config_Bly;
                        break;
                }
            }
            catch (Exception e)
            {
                LogError("未接收到正确的消息：" + e);
                throw;
            }

            // Local Discovery testing skips the key request; Ct_HttpDownload gets a token first.
            if (isLocalTest)
            {
                StartCoroutine(Ct_HttpDownload());
            }
            else
            {
                StartCoroutine(Ct_GetKey_Discovery());
            }
        }
    }
    // 从网页端下载Key
    IEnumerator Ct_GetKey_Discovery()
    {
        string ret_GetKey = string.Empty;
        Log("获取服务器的Key...");
        string getKeyPath = string.Format("{0}?userID={2}&modelID={1}", config.url_Key, syID.syID, syID.userID);
        ret_GetKey = string.Empty;
        yield return StartCoroutine(httpTool.GetWebData(getKeyPath, token, delegate (string s) { ret_GetKey = s; }));

        // The HTTP helper reports failure as a callback string starting with the failure text, so
        // that prefix is checked before JSON parsing.
        if (ret_GetKey.StartsWith("请求失败"))
        {
            LogError("无法获取授权 返回无效授权消息：" + ret_GetKey);
            yield break;
        }
        RetMes<SyKey> keyMes = JsonUtility.FromJson<RetMes<SyKey>>(ret_GetKey);
        // Only the exact success text counts as success; any other msg stops the flow before
        // CheckKey.
        if (keyMes.msg != "获取成功")
        {
            LogError(string.Format("无法获取授权 code: {0} msg: {1}", keyMes.code, keyMes.msg));
            yield break;
        }
        strReady = keyMes.data.strReady;
        titleNameKey = keyMes.data.titleNameKey;
        CheckKey();
    }
    // 校验密钥
    void CheckKey()
    {
        bool verify = false;
        Log("校验授权...");
        try
        {
            strWebReturn = SNClient_S.AESDecrypt(strWebReturn, strKey, strIV);
            strAppIDX = SNClient_S.AESDecrypt(strReady, titleNameKey, titleNameKey);
            // A decryption shorter than 32 characters makes Substring throw; the catch logs it and
            // verify stays false.
            strAppIDX = strAppIDX.Substring(0, 9) + strKey + strAppIDX.Substring(9, 23) + "_" + strIP;
            string vkey = BeforeStart.MD5(strAppIDX);
            if (strWebReturn == vkey)
            {
                verify = true;
            }
            else
            {
                LogError("校验失败:收到的授权不匹配: " + strWebReturn);
                LogError("期望的授权不匹配");
            }
        }
        catch (Exception e)
        {
            LogError("校验出错！ " + e.ToString());
        }

        // Any mismatch or exception shows the illegal-access message over the mask, and no
        // download starts.
        if (verify)
        {
            Log("校验成功");
            StartCoroutine(Ct_HttpDownload());
        }
        else
        {
            LogError("标题名不一致");
            UI_ShowMessage("非法访问！");
        }
    }
    // 从网页端下载数据
    IEnumerator Ct_HttpDownload()
    {
        if (labModel != LabModel.Discovery)
        {
            Log("进入场景");
            EnterScene();
            yield break;
        }

        string ret_GetDataPath = null;
        if (isLocalTest)
        {
            yield return StartCoroutine(GetToken());
        }
        Log("正在请求 样本数据地址");
        // The request body is the serialized syID, carrying both userID and syID.
        string getData = JsonUtility.ToJson(syID);
        ret_GetDataPath = string.Empty;
        Log("正在访问服务器");
        yield return StartCoroutine(httpTool.PostWebData(
            config.url_Download,
            token,
            getData,
            delegate (string s) { ret_GetDataPath = s; }));

        if (ret_GetDataPath.StartsWith("请求失败"))
        {
            LogError("文件不在服务器端：" + ret_GetDataPath);
            yield break;
        }
        Log("样本访问成功");
        RetMes_Path getDataPathMes = JsonUtility.FromJson<RetMes_Path>(ret_GetDataPath);
        if (getDataPathMes.msg != "获取成功")
        {
            LogError(string.Format("无法获取授权 code: {0} msg: {1}", getDataPathMes.code, getDataPathMes.msg));
            yield break;
        }
        Log("已获取数据地址");
        // An empty path means the project has no file yet: the scene still opens, but
        // Evt_LoadLabData is not raised.
        if (getDataPathMes.data != "")
        {
            byte[] bytes_Data = null;
            string result_Data = string.Empty;
            Log("正在从服务器下载文件 " + getDataPathMes.data);
            yield return StartCoroutine(
                httpTool.GetWebFile_Bytes(
                    getDataPathMes.data,
                    delegate (byte[] bytes, string result) {
                        bytes_Data = bytes;
                        result_Data = result;
                    }));
            // A failed download stops here without EnterScene, so the mask stays up.
            if (result_Data.StartsWith("请求失败"))
            {
                Debug.Log("下载失败：" + result_Data);
                LogError("下载失败：" + result_Data);
                yield break;
            }
            Log("成功下载");
            SyData = bytes_Data;
            // 设定数据获取完成后调用下载事件
            if (Evt_LoadLabData != null)
            {
                Evt_LoadLabData();
            }
        }
        else
        {
            Log("未获取到文件");
        }

        // 游戏启动设定
        Log("进入场景");
        EnterScene();
    }
    // 进入场景
    void EnterScene()
    {
        IsReady_WebGL = true;
        UI_EnterScene();
        Lab3D.isDogFound = true;
        Lab3D.isUnlocked = true;
        Application.ExternalCall("<enter-scene-function>", "获取成功");
        Log("已进入场景");
    }
    // 打开上传界面
    public void OpenUploadInterface()
    {
        // Asks the page to open its upload dialog and passes the current ids as JSON.
        Application.ExternalCall("openUploadInterface", JsonUtility.ToJson(syID));
    }

    /// <summary>
    /// Takes a DiscoveryMes JSON, updates the ids and name, and raises Evt_ChangeName before
    /// uploading, so the saved data can carry the new name.
    /// </summary>
    void StartUpload(string message)
    {
        DiscoveryMes dm = JsonUtility.FromJson<DiscoveryMes>(message);
        syID.syID = dm.syID;
        syID.userID = dm.userID;
        SyName = dm.syName;
        if (Evt_ChangeName != null)
        {
            Evt_ChangeName(SyName);
        }
        StartCoroutine(Ct_UploadLabData());
    }
    // 上传文件
    IEnumerator Ct_UploadLabData()
    {
        string ret_Upload = null;

        // Alpha zero makes the mask invisible while it still blocks UI input for the whole upload.
        UI_Mask_SetState(true, new Color(1, 1, 1, 0));
        Rect rect = new Rect(0, 0, Screen.width, Screen.height);
        Texture2D png = new Texture2D((int)rect.width, (int)rect.height);
        // ReadPixels has to wait for the end of the frame so the back buffer holds the finished
        // frame; the screenshot is taken before the save handler runs.
        yield return new WaitForEndOfFrame();

        png.ReadPixels(rect, 0, 0);
        png.Apply();
        byte[] pngBytes = png.EncodeToPNG();
        // With no save handler the current SyData is uploaded unchanged.
        if (Evt_SaveLabData != null)
        {
            isWriting = true;
            Evt_SaveLabData(SyName);
            while (isWriting)
            {
                yield return new WaitForEndOfFrame();
            }
        }
        else
        {
            LogError("未设置保存数据事件");
        }

        SyModel upMes = new SyModel();
        upMes.userID = syID.userID;
        upMes.syID = syID.syID;
        upMes.syPicBytes = pngBytes;
        upMes.syDataBytes = SyData;
        Log("准备好要上传的数据");
        string mes = JsonUtility.ToJson(upMes);
        ret_Upload = string.Empty;
        yield return StartCoroutine(httpTool.PostWebData(config.url_Upload, token, mes, delegate (string s) { ret_Upload = s; }));

        if (ret_Upload.StartsWith("请求失败"))
        {
            LogError("上传失败：" + ret_Upload);
            UI_Mask_SetState(false, color_Mask);
            UI_Message_ShowPrompt("保存失败");
            yield break;
        }
        Log("上传返回：" + ret_Upload);
        RetMes<SyID> syIdMes = JsonUtility.FromJson<RetMes<SyID>>(ret_Upload);
        // The mask is released on every outcome, and each outcome shows its own save prompt.
        if (syIdMes.msg != "获取成功")
        {
            LogError("错误码：" + syIdMes.code);
            UI_Mask_SetState(false, color_Mask);
            UI_Message_ShowPrompt("保存失败");
        }
        else
        {
            Log("上传成功");
            UI_Mask_SetState(false, color_Mask);
            UI_Message_ShowPrompt("保存成功");
        }
    }
    // 存储数据
    public void SaveData(byte[] data)
    {
        SyData = data;
        isWriting = false;
    }
    // 切换全局界面 显示和隐藏 (废弃)
    public void ChangeState_Labroom()
    {
        if (go_Labroom != null)
        {
            go_Labroom.SetActive(!go_Labroom.activeSelf);
        }
    }
    // 直接设置全局界面 显示和隐藏 (废弃)
    public void SetState_Labroom(bool state)
    {
        if (go_Labroom != null)
        {
            go_Labroom.SetActive(state);
        }
    }
#endregion

#region Font
    // 加载资源(加载后赋予预制体预设字体)
    public Object ResourcesLoad(string path)
    {
        Object obj = Resources.Load(path);
        if (obj is GameObject)
        {
            ChangeFont((GameObject)obj);
        }
        return obj;
    }
    // 泛型重载: 加载资源(加载后赋予预制体预设字体)
    public T ResourcesLoad<T>(string path) where T : Object
    {
        T obj = Resources.Load<T>(path);
        if (obj is GameObject)
        {
            ChangeFont(obj as GameObject);
        }
        return obj;
    }
    // 重载: 加载资源(加载后赋予预制体预设字体)
    public Object ResourcesLoad(string path, Type systemTypeInstance)
    {
        Object obj = Resources.Load(path, systemTypeInstance);
        if (obj is GameObject)
        {
            ChangeFont(obj as GameObject);
        }
        return obj;
    }

    // 将场景所有对象字体修改为特定字体(文字显示保障)
    void ChangeFont_SceneObjs()
    {
        // Without font_Lab, scene objects are neither changed nor queued.
        if (font_Lab == null)
        {
            return;
        }
        Scene labroom = SceneManager.GetActiveScene();
        GameObject[] go_Sets = labroom.GetRootGameObjects();
        for (int i = 0; i < go_Sets.Length; i++)
        {
            ChangeFont(go_Sets[i]);
        }
    }
    // 将列表所有对象字体修改为特定字体(文字显示保障)
    void ChangeFont_ListObjs()
    {
        // Reapplies the font to each queued object, then empties the queue.
        if (list_Objs_Load.Count > 0)
        {
            for (int i = 0; i < list_Objs_Load.Count; i++)
            {
                ChangeFont(list_Objs_Load[i]);
            }
        }
        list_Objs_Load.Clear();
    }

    // 赋予物体预制体预设字体(文字显示保障)
    public void ChangeFont(GameObject go)
    {
        if (go == null)
        {
            return;
        }
        if (font_Lab != null)
        {
            ChangeFont(go.transform, font_Lab);
        }
        else
        {
            list_Objs_Load.Add(go);
        }
    }

    // 递归子物体修改字体(文字显示保障)
    private void ChangeFont(Transform tr, Font font)
    {
        if (tr.GetComponent<Text>() != null)
        {
            tr.GetComponent<Text>().font = font;
        }
        if (tr.GetComponent<TextMesh>() != null)
        {
            tr.GetComponent<TextMesh>().font = font;
            tr.GetComponent<Renderer>().material = font.material;
        }
        if (tr.childCount > 0)
        {
            for (int i = 0; i < tr.childCount; i++)
            {
                ChangeFont(tr.GetChild(i), font);
            }
        }
    }
#endregion

#region Tool
    // 获取物体节点路径
    string GetObjectPath(Transform tr)
    {
        if (tr.parent == null)
        {
            return tr.gameObject.name;
        }
        return string.Format("{0}/{1}", GetObjectPath(tr.parent), tr.gameObject.name);
    }
#endregion

#region UI
    // UI初始化
    void UI_Init()
    {
        UI_Canvas_Init();
        UI_Mask_Init();
        UI_Download_Init();
        UI_Message_Init();
    }

    // 弹出框_显示
    void UI_ShowMessage(string message)
    {
        UI_Message_ShowMes(message);
        if (message != null)
        {
            UI_Mask_SetState(true, color_Mask);
            UI_Download_SetState(false);
        }
    }

    // 进度条_开始
    void UI_StartDownloading()
    {
        UI_Mask_SetState(true, color_Mask);
        UI_Download_SetState(true);
        UI_Message_ShowMes(string.Empty);
    }

    // 隐藏所有蒙版和UI界面
    void UI_EnterScene()
    {
        UI_Mask_SetState(false, color_Mask);
        UI_Download_SetState(false);
        UI_Message_ShowMes(string.Empty);
    }

    // 弹出提示信息
    void UI_ShowPrompt(string message)
    {
        if (canPrompt)
        {
            UI_Message_ShowPrompt(message);
            canPrompt = false;
            StartCoroutine(WaitForSeconds(delay_Prompt, () => canPrompt = true));
        }
    }

    // 界面_初始化
    void UI_Canvas_Init()
    {
        UI_Canvas_SetState(true);
        // The high sorting order draws this canvas above canvases with lower orders. Scaling uses
        // an 800x450 reference with Expand, so the whole UI stays visible at any aspect ratio.
        canvas_WebGL.GetComponent<Canvas>().sortingOrder = 30005;
        CanvasScaler canvasScaler = canvas_WebGL.GetComponent<CanvasScaler>();
        canvasScaler.uiScaleMode = CanvasScaler.ScaleMode.ScaleWithScreenSize;
        canvasScaler.referenceResolution = new Vector2(800, 450);
        canvasScaler.screenMatchMode = CanvasScaler.ScreenMatchMode.Expand;
    }
    // 界面_显示和隐藏
    void UI_Canvas_SetState(bool isActive)
    {
        canvas_WebGL.SetActive(isActive);
    }

    // 蒙版_初始化
    void UI_Mask_Init()
    {
        // raycastTarget makes the mask swallow clicks while it is shown.
        image_Mask = panel_Mask.GetComponent<Image>();
        image_Mask.raycastTarget = true;
        // The cache starts false, so the following call really activates the panel whatever its
        // serialized state.
        isActive_Mask = false;
        UI_Mask_SetState(true, color_Mask);
    }
    // 蒙版_显示和隐藏
    void UI_Mask_SetState(bool isActive, Color color)
    {
        // The colour changes only when showing; hiding keeps the last colour.
        if (isActive)
        {
            image_Mask.color = color;
        }
        if (isActive != isActive_Mask)
        {
            isActive_Mask = isActive;
            panel_Mask.SetActive(isActive);
        }
    }

    // 下载进度条_初始化
    void UI_Download_Init()
    {
        slider_Progress.interactable = false;
        // The cache starts true, so the following call really deactivates the panel.
        isActive_Download = true;
        UI_Download_SetState(false);
    }
    // 下载进度条_显示和隐藏
    void UI_Download_SetState(bool isActive)
    {
        if (isActive != isActive_Download)
        {
            isActive_Download = isActive;
            panel_Download.SetActive(isActive);
        }
    }
    // 下载进度条_显示进度
    void UI_Download_ShowProgress(float progress)
    {
        slider_Progress.value = progress;
    }

    // 弹出消息_初始化
    void UI_Message_Init()
    {
        panel_Message.SetActive(true);
        text_Message.raycastTarget = false;
        UI_Message_ShowMes(string.Empty);
        text_Log.raycastTarget = false;
        UI_Message_ShowLog(string.Empty);
        panel_Prompts.SetActive(true);
        panel_Pool.SetActive(true);
        // The prompt prefab is loaded through ResourcesLoad so it picks up font_Lab.
        prefab_Prompt = this.ResourcesLoad<GameObject>("Prefab/UIPrompt");
    }
    // 弹出消息_显示信息
    void UI_Message_ShowMes(string message)
    {
        // An empty string hides the message text instead of showing blank text.
        if (message == string.Empty)
        {
            text_Message.gameObject.SetActive(false);
            return;
        }
        text_Message.gameObject.SetActive(true);
        text_Message.text = message;
    }
    // 弹出消息_显示日志
    void UI_Message_ShowLog(string message)
    {
        if (message == string.Empty)
        {
            text_Log.gameObject.SetActive(false);
            return;
        }
        text_Log.gameObject.SetActive(true);
        text_Log.text = message;
    }
    // 弹出消息_播放提示
    void UI_Message_ShowPrompt(string message)
    {
        // Reuses the first pooled prompt when one exists and otherwise creates one; Ct_Propmt puts
        // it back into the pool when it finishes.
        Transform tar;
        if (panel_Pool.transform.childCount < 1)
        {
            tar = Instantiate(prefab_Prompt).transform;
        }
        else
        {
            tar = panel_Pool.transform.GetChild(0);
        }
        tar.gameObject.SetActive(true);
        tar.SetParent(panel_Prompts.transform);
        tar.localPosition = Vector3.zero;
        tar.localScale = Vector3.zero;
        tar.localScale = Vector3.one;
        tar.GetComponent<Text>().text = message;
        StartCoroutine(Ct_Propmt(tar.gameObject));
    }
    // 协程 弹出提示
    IEnumerator Ct_Propmt(GameObject go_Propmt)
    {
        // Uses unscaled time, so prompts still animate when timeScale is 0. With time_Prompt 2,
        // after 0.5 s per is 0.25, y becomes curve(0.25)*offsetY_Prompt and the colour becomes
        // gradient(0.25).
        Text tar = go_Propmt.GetComponent<Text>();
        float timeCount = 0;
        float per = 0;
        Vector3 pos = go_Propmt.transform.localPosition;
        while (true)
        {
            timeCount += Time.unscaledDeltaTime;
            per = timeCount / time_Prompt;
            // The loop exits before applying the per ≥ 1 values, and the prompt is then pooled and
            // hidden.
            if (per >= 1)
            {
                break;
            }
            pos.y = curve_Prompt.Evaluate(per) * offsetY_Prompt;
            go_Propmt.transform.localPosition = pos;
            tar.color = gdt_Prompt.Evaluate(per);
            yield return 0;
        }
        go_Propmt.transform.SetParent(panel_Pool.transform);
        go_Propmt.SetActive(false);
    }
#endregion

#region Log
    // 日志
    private void Log(string message)
    {
        if (!config.isTest)
        {
            list_Log.Add(message);
            return;
        }
        if (list_Log.Count > 0)
        {
            for (int i = 0; i < list_Log.Count; i++)
            {
                Debug.Log(list_Log[i]);
            }
            list_Log.Clear();
        }
        Debug.Log(message);
    }
    // 错误
    private void LogError(string message)
    {
        if (!config.isTest)
        {
            list_Error.Add(message);
            return;
        }
        if (list_Error.Count > 0)
        {
            for (int i = 0; i < list_Error.Count; i++)
            {
                Debug.LogError(list_Error[i]);
            }
            list_Error.Clear();
        }
        Debug.LogError(message);
    }
    // 对象池_等待协程
    IEnumerator WaitForSeconds(float time, Fun fun)
    {
        yield return new UnityEngine.WaitForSeconds(time);
        if (fun != null)
        {
            fun();
        }
    }
    delegate void Fun();

    // 服务器_获取Token
    IEnumerator GetToken()
    {
        string ret_Get_Token = null;
        string url_GetToken = "http://203.0.113.10:8086/login/jdlogin";
        string getData = "{\"username\": \"<username>\",\"password\": \"<password>\"}";
        ret_Get_Token = string.Empty;
        yield return StartCoroutine(httpTool.PostWebData(url_GetToken, "", getData, delegate (string s) { ret_Get_Token = s; }));

        if (ret_Get_Token.StartsWith("请求失败"))
        {
            LogError("获取Token...");
            UI_Message_ShowMes("获取token失败");
            yield break;
        }
        RetDataToken mes = DataBase<RetDataToken>.CreateModelFromJSON(ret_Get_Token);
        token = mes.token;
        Log("已获取Token");
    }
#endregion

}
