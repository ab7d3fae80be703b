/*
 * Receives string messages from a hosting page or window, unlocks on a date-based code, and loads
 * lab scenes and note assets packed inside asset bundles. winFormSaid sets isUnlocked when its
 * decoded text starts with today's date, and LoadLab3DScene and LoadLab3DAssetbundle stop early
 * until then. Both loaders read a bundle asset laid out as LabData.fileHead, a 36-byte key and a
 * payload, pass key and payload to LabData unlock routines, then load the payload from memory.
 * WinFormSetShowType, WinFormSetPathType and WinFormSetSceneName store state that the next
 * LoadLab3DScene reads, so they must come first.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using System;
using System.Text;

public class SceneMainCameraMain : MonoBehaviour
{
    GameObject gmeText;
    Text text;
    string[,] str_phy_velverio;
    /// <summary>
    /// Gate for both loaders; it is reset in Awake and Start, so each new instance starts locked
    /// even after an earlier unlock.
    /// </summary>
    bool isUnlocked = false;
    int extTickCount;
    string extDate;
    string strShowType;
    string strSceneName;
    bool isFullPath = false;
    bool isSetSceneName = false;
    /// <summary>
    /// Static, so it outlives this component across level loads and lets a scene already added from
    /// a bundle be reopened by name without reading the bundle again.
    /// </summary>
    static List<string> loadedSceneList = new List<string>();

    void Awake()
    {
        isUnlocked = false;
        Phy_Velverio_Labs.init();
    }

    // Use this for initialization
    void Start()
    {
        isUnlocked = false;
        gmeText = GameObject.Find("TextStatus");
        if (gmeText == null)
        {
            Debug.Log("已經找到 TextStatus");
        }
        text = gmeText.GetComponent<Text>();
        text.text = "SCENE MAIN CAMERA MAIN";
        // Calls the getUrlParameter function of the hosting web page with an empty argument.
        Application.ExternalCall("getUrlParameter", "");
        QualitySettings.SetQualityLevel(3);
        QualitySettings.antiAliasing = 4;
    }

    void Update()
    {
    }

    public void TmpButton()
    {
    }

    public void WinFormSetShowType(string parameter)
    {
        strShowType = parameter;
    }

    public void WinFormSetPathType(string parameter)
    {
        if (parameter == "fullpath")
        {
            isFullPath = true;
        }
        else
        {
            isFullPath = false;
        }
    }

    public void WinFormSetSceneName(string parameter)
    {
        strSceneName = parameter;
        // The name is used by the next LoadLab3DScene instead of one derived from the path, and
        // that call clears the flag, so it applies once.
        isSetSceneName = true;
    }

    /// <summary>
    /// Sets fixed scene values and opens build index 1 directly, without reading any bundle or
    /// checking a code.
    /// </summary>
    public void LoadLab3DSceneByButton()
    {
        isUnlocked = true;
        text.text = "載入實驗中 ...";
        strSceneName = "RH01_7220_002_.unity3d";
        Lab3D.currentSceneName = "PK01_9001_001_(儀表板)";
        Lab3D.currentSceneTitleName = "高中生物（情境）";
        Lab3D.currentSceneType = "SHOW_TYPE";
        Application.LoadLevel(1);
    }

    IEnumerator LoadLab3DScene(string path)
    {
        if (!isUnlocked)
            yield break;

        string newName = "";
        if (isSetSceneName)
        {
            newName = strSceneName;
        }
        else if (path.IndexOf("-") != -1)
        {
            // Keeps the text after the last '-' minus its final six characters: "lab-RH01.scene"
            // (length 14, dash at 3) gives start 4 and length 14-3-7=4, so "RH01".
            newName = path.Substring(path.LastIndexOf("-") + 1, path.Length - path.LastIndexOf("-") - 7);
        }
        else
        {
            // Drops the last six characters, so a path shorter than six throws.
            newName = path.Substring(0, path.Length - 6);
        }
        isSetSceneName = false;

        Lab3D.currentSceneName = newName;
        Lab3D.currentSceneTitleName = Phy_Velverio_Labs.GetLabNameFromUnityNO(newName);
        Lab3D.currentSceneType = strShowType;

        // A scene added in an earlier call is opened by name, skipping the download and unlock
        // steps.
        foreach (string loadedScene in loadedSceneList)
        {
            if (loadedScene == newName)
            {
                Application.LoadLevel(newName);
                yield break;
            }
        }

        string name;
        if (isFullPath)
        {
            name = @"file://" + path;
        }
        else
        {
            name = Application.dataPath + "/" + path;
        }
        text.text = "載入實驗中 ..." + Lab3D.currentSceneTitleName;
        // Yields one frame so the status text is drawn before the download starts.
        yield return false;

        WWW luaCodes = new WWW(name);
        yield return luaCodes;

        // The bundle must hold a TextAsset named newName plus ".bytes".
        byte[] sceneData = (luaCodes.assetBundle.LoadAsset(newName + ".bytes", typeof(TextAsset)) as TextAsset).bytes;
        int headLength = LabData.fileHead.Length;
        byte[] pwd = new byte[36];
        int k = 0;
        int i;
        // The loop leaves i at headLength+36, the first payload byte, where the next copy loop
        // continues.
        for (i = headLength; i < headLength + 36; i++)
        {
            pwd[k] = sceneData[i];
            k++;
        }
        LabData.PasswordUNLock(pwd, pwd.Length);

        // Payload length is the total minus header and key: a 1000-byte asset with an 8-byte head
        // gives 1000-8-36=956 bytes.
        byte[] sceneBytes = new byte[sceneData.Length - LabData.fileHead.Length - 36];
        for (k = 0; k < sceneBytes.Length; k++)
        {
            sceneBytes[k] = sceneData[i];
            i++;
        }
        LabData.BytesUNLock(sceneBytes, sceneBytes.Length, pwd, pwd.Length);
        yield return false;

        StartCoroutine(LoadSceneFromMemory(sceneBytes, newName));
        // The name is recorded as soon as the coroutine starts, before the level has finished
        // loading.
        loadedSceneList.Add(newName);
    }

    IEnumerator LoadSceneFromMemory(byte[] sData, string level)
    {
        AssetBundleCreateRequest bundleLoadRequest = AssetBundle.LoadFromMemoryAsync(sData);
        yield return bundleLoadRequest;
        // An empty level name only loads the bundle without switching levels.
        if (level != "")
            Application.LoadLevel(level);
    }

    public void LoadLab3DAssetbundle(string path, String astName)
    {
        string newName;
        WWW requestAssetBundle;

        if (!isUnlocked)
        {
            text.text = "載入實驗中...";
            return;
        }

        requestAssetBundle = new WWW(@"file://" + Application.dataPath + "/" + path);

        if (requestAssetBundle.error != null || requestAssetBundle.size <= 0)
        {
            Debug.LogError("請先選擇實驗，或檢查網路連線、實驗檔存放位置是否正確～");
            return;
        }

        // Strips any directory: "data/Notes.pack" becomes "Notes.pack".
        if (path.LastIndexOf("/") != -1)
        {
            newName = path.Substring(path.LastIndexOf("/") + 1, path.Length - path.LastIndexOf("/") - 1);
        }
        else
        {
            newName = path;
        }

        // Drops the last five characters and adds ".lua", so "Notes.pack" looks up the asset
        // "Notes.lua".
        byte[] buffer = (requestAssetBundle.assetBundle.LoadAsset(newName.Substring(0, newName.Length - 5) + ".lua", typeof(TextAsset)) as TextAsset).bytes;

        int headLength = LabData.fileHead.Length;
        byte[] pwd = new byte[36];
        int n = 0;
        int k;
        for (k = headLength; k < headLength + 36; k++)
        {
            pwd[n] = buffer[k];
            n++;
        }
        LabData.PasswordUNLock(pwd, pwd.Length);

        byte[] assetBytes = new byte[buffer.Length - LabData.fileHead.Length - 36];
        for (n = 0; n < assetBytes.Length; n++)
        {
            assetBytes[n] = buffer[k];
            k++;
        }
        // Uses BytesUNLockAssets rather than the BytesUNLock used for scenes, with the same head,
        // key and payload layout.
        LabData.BytesUNLockAssets(assetBytes, assetBytes.Length, pwd, pwd.Length);

        StartCoroutine(LoadAssetBundleFromMemory(assetBytes, astName));
    }


    IEnumerator LoadAssetBundleFromMemory(byte[] sData, string astName)
    {
        AssetBundleCreateRequest bundleLoadRequest = AssetBundle.LoadFromMemoryAsync(sData);
        yield return bundleLoadRequest;
        if (bundleLoadRequest == null)
        {
            Debug.LogError("AssetBundle load request failed");
        }
        else if (astName == "Phy_Velverio_Notes")
        {
            Lab3D.astPhy_Velverio_Notes = bundleLoadRequest.assetBundle;
        }
        else
        {
            Debug.LogError("Unknown asset bundle name");
        }
        Debug.Log("Add LoadSceneFromMemory");
    }

    /// <summary>
    /// Expects a three-character key, a comma, then comma-separated decimal bytes; the comma count
    /// sizes the array, so "abc,10,20,30" has three commas and three numbers.
    /// </summary>
    public void winFormSaid(string parameter)
    {
        int extByteTotal = 0;
        string keyText = parameter.Substring(0, 3);
        for (int i = 0; i < parameter.Length; i++)
        {
            if (parameter.Substring(i, 1) == ",")
                extByteTotal++;
        }
        byte[] parameterData = new byte[extByteTotal];

        int permData = 0;
        string tmp = "";
        for (int i = 4; i < parameter.Length; i++)
        {
            if (parameter.Substring(i, 1) != ",")
                tmp += parameter.Substring(i, 1);

            else
            {
                parameterData[permData] = (byte)int.Parse(tmp);
                tmp = "";
                permData++;
            }

            // The last number has no trailing comma, so it is stored when the end of the string is
            // reached.
            if (i == parameter.Length - 1)
            {
                parameterData[permData] = (byte)int.Parse(tmp);
                permData++;
            }
        }

        byte[] keyBytes = System.Text.Encoding.Default.GetBytes(keyText);
        int k = 0;
        for (int i = 0; i < parameterData.Length; i++)
        {
            if (k >= keyBytes.Length)
                k = 0;
            parameterData[i] ^= keyBytes[k];
        }

        string decoded = System.Text.Encoding.Default.GetString(parameterData);
        DateTime dtNow = DateTime.Now;
        // "yy-MM-dd" is eight characters, so decoded must hold at least eight characters followed
        // by digits that int.Parse accepts, or this throws.
        string today = dtNow.ToString("yy-MM-dd");
        extDate = decoded.Substring(0, today.Length);
        extTickCount = int.Parse(decoded.Substring(today.Length, decoded.Length - today.Length));

        // Unlocks only when the decoded date equals today's local date; a mismatch never clears an
        // earlier unlock.
        if (decoded.Substring(0, today.Length) == today)
        {
            isUnlocked = true;
        }

        if (isUnlocked)
        {
            text.text = "輸入密碼正確，可進入內容數位化的版本～若要清除開放狀態，可刪除 AnyLab 與 Lab3D.ini 兩個檔案～";
            isSetSceneName = false;
        }
        else
        {
            text.text = "輸入密碼不正確，只能 Web 實驗";
        }
    }

    /// <summary>
    /// Expects a digit, a comma, comma-separated decimal bytes, a comma and a three-character key:
    /// "2,10,20,30,xyz" has four commas, so three bytes, parsed from index 2 up to Length-5.
    /// </summary>
    public void winFormLoadScene(string sceneName)
    {
        string str1 = "XOR_KEY_PLACEHOLDER";
        int skipIndex = int.Parse(sceneName.Substring(0, 1));
        string str3 = sceneName.Substring(sceneName.Length - 3, 3);

        byte[] keyBytes = System.Text.Encoding.Default.GetBytes(str3);
        byte[] strBytesData = System.Text.Encoding.Default.GetBytes(str1);

        int byteCount = 0;
        for (int i = 0; i < sceneName.Length; i++)
        {
            if (sceneName.Substring(i, 1) == ",")
                byteCount++;
        }
        // Discounts the comma before the key, since only numbers between commas become bytes.
        byteCount--;

        byte[] requestBytes = new byte[byteCount];

        int pos = 0;
        string str2 = "";
        for (int i = 2; i < sceneName.Length - 4; i++)
        {
            if (sceneName.Substring(i, 1) != ",")
                str2 += sceneName.Substring(i, 1);
            else
            {
                requestBytes[pos] = (byte)int.Parse(str2);
                str2 = "";
                pos++;
            }

            if (i == sceneName.Length - 5)
            {
                requestBytes[pos] = (byte)int.Parse(str2);
                pos++;
            }
        }

        int k = 0;
        for (int i = 0; i < requestBytes.Length; i++)
        {
            if (k >= keyBytes.Length)
                k = 0;
            requestBytes[i] ^= keyBytes[k];
        }

        k = 0;
        for (int i = 0; i < requestBytes.Length; i++)
        {
            if (k >= strBytesData.Length)
                k = 0;
            // Byte positions whose index modulo 5 equals the leading digit skip this pass; a digit
            // from 5 to 9 never matches, so every byte is processed.
            if (i % 5 != skipIndex)
                requestBytes[i] ^= strBytesData[k];
        }

        // The decoded bytes form the bundle path, which LoadLab3DScene ignores unless the
        // component is already unlocked.
        StartCoroutine(LoadLab3DScene(System.Text.Encoding.Default.GetString(requestBytes)));
    }
}
