/*
 * Runs the main demo canvas: it hides the hint, panel and pause objects at start, shows a button's
 * hover hint once the cursor has stayed still for half a second, and keeps the blackboard inside
 * the canvas as the canvas resizes. Pointer enter and exit handlers set or clear the shared
 * strHint key, and Update reads that key each frame to choose which hint to show. Click handlers
 * change the display mode through Lab3D.showModel and then call CameraMain_S.UpdateShowModel,
 * return to the home scene, take a screenshot, start an external screen recorder, or quit. Start
 * must run before Update, because it finds the camera script and the canvas RectTransform that
 * later calls use.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System.Collections.Generic;
using System;
using System.Runtime.InteropServices;

public class _CanvasMain_S : MonoBehaviour {

    /// <summary>
    /// When left unassigned in the inspector, Start searches the scene for it by name and then
    /// deactivates it.
    /// </summary>
    public GameObject _pausePlane;                          //暂停面板
    public GameObject gmeImageLogoDemo;                     //logo图片

    /// <summary>
    /// Start replaces the inspector value with the child found by name, so that child has to exist
    /// under this canvas.
    /// </summary>
    public GameObject gmePanelShowModels;                   //展示面板
    public GameObject gmePanelShowModel_3D;                 //3D选项 
    public GameObject gmePanelShowModel_VR;                 //VR选项
    public GameObject gmePanelShowModel_MIX;                //MIX选项

    public GameObject gmeHintHome;                          //返回首页提示
    public GameObject gmeHintInitCamera;                    //初始化镜头提示
    public GameObject gmeHintInitBlackboard;                //显示黑板提示
    public GameObject gmeHintLockCamera;                    //锁定镜头提示
    public GameObject gmeHint3D_VR;                         //3D_VR展示模式提示
    public GameObject gmeHint3D;                            //3D展示提示
    public GameObject gmeHintVR;                            //VR展示提示
    public GameObject gmeHintMain;                          //主模块提示   
    public GameObject gmeHintDrawingBoard;                  //绘板提示
    public GameObject gmeHintScreenCapture;                 //屏幕截图提示
    public GameObject gmeHintScreenRecord;                  //屏幕录制提示
    public GameObject gmeHintAbout;                         //关于提示
    public GameObject gmeHintQuit;                          //退出提示

    public GameObject gme_WebGL_Ball;                       //HTML5网页小球节点
    public GameObject BiaoDian;                             //HTML5网页指向使用的偏移节点

    /// <summary>
    /// Holds the key of the button under the pointer. Enter handlers set it, exit handlers empty
    /// it, and Update's switch turns it into the hint to show. An empty or null key matches no
    /// case, so no hint appears.
    /// </summary>
    string strHint;                                         //普通展示文字

    /// <summary>
    /// Cursor position at the last detected movement. Update compares it against Lab3D.mouseX and
    /// mouseY to decide whether the hover timer restarts.
    /// </summary>
    float oldMouseX;                                        //旧光标x坐标

    float oldMouseY;                                        //旧光标y坐标

    /// <summary>
    /// Seconds the cursor has stayed still. It returns to 0 on any movement of 0.1 or more on
    /// either axis.
    /// </summary>
    float fHintDelay;                                       //提示延迟     

    GameObject gmeCameraMain;                               //场景镜头

    CameraMain_S scriptCameraMain;                          //相机主脚本参数

    public GameObject gmeTextS;                             //缩放当前场景大小的文本

    public GameObject gmeTextFN;                            //cocos加载的dll的路径名

    public GameObject gmeBlackBoard;                        //显示黑板文本

    public Material VRUIMat;                                //VR场景UI材料           

    /// <summary>
    /// Set by OnSettingShowModelDown and cleared by the SetShowModel_* handlers. While it is true,
    /// Update does not hide the display mode panel on a mouse press.
    /// </summary>
    bool isSettingShowModelDown;                            //设置展示模式按下

    /// <summary>
    /// Cleared on the first Update frame, and this class reads it nowhere else.
    /// </summary>
    bool isFirstUpdate = true;                              //是否第一次更新数据

    /// <summary>
    /// Set true in Start. The show-model, notes and camera handlers do nothing, or leave early,
    /// while it is false.
    /// </summary>
    public bool isModuleOpened;                             //模块是否打开

    public Button ButtonCameraLock;                          //镜头锁定按钮

    public Button ButtonShowModelSetting;                    //展示模式设置按钮

    public Button ButtonScreenCapture;                       //屏幕截图按钮

    public Button ButtonScreenRecord;                        //屏幕录制按钮

    public Button ButtonpDrawingBoard;                       //绘板按钮

    public Text ShowPos;                                     //指针位置显示

    /// <summary>
    /// Static position the blackboard takes on its first placement, before RefreshBlackboard clamps
    /// it into the canvas.
    /// </summary>
    public static Vector2 blackBoardAnchorPos;               //黑板锚原始位置

    /// <summary>
    /// Canvas size at the last blackboard placement. Update compares it with the current size to
    /// notice a resize.
    /// </summary>
    public Vector2 canvasSize_Old;                           //原始画布大小

    public RectTransform rectCanvas;                         //画布大小             

    /// <summary>
    /// Becomes true after the first blackboard placement, which switches Update from the initial
    /// placement to re-clamping on resize.
    /// </summary>
    public bool isReset = false;                             //是否重置

    /// <summary>
    /// Must hold at least 13 entries. Start writes entries 0 to 12 into the hint labels in a fixed
    /// order that does not follow the field order: index 5 is screen capture, 9 is main and 12 is
    /// drawing board.
    /// </summary>
    public string[] hitText = new string[13];                //提示文字

    /// <summary>
    /// Win32 call that returns the handle of the foreground window. Only OnScreenRecordClick uses
    /// it, to measure the window being recorded.
    /// </summary>
    [DllImport("user32.dll")]
    static extern IntPtr GetForegroundWindow();

    [DllImport("user32.dll")]
    static extern bool GetWindowRect(IntPtr hWnd, ref RECT lpRect);

    /// <summary>
    /// Sequential layout keeps the four ints in Win32 RECT order (left, top, right, bottom), so
    /// GetWindowRect can fill the struct by reference.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    struct RECT
    {
        public int left;
        public int top;
        public int right;
        public int bottom;
    }

    // Use this for initialization
    void Start()
    {
        //===============================================
        //一、对象初始化   

        //提示文字初始化
        gmeHintHome.transform.GetChild(0).GetComponent<Text>().text = hitText[0];
        // Each hint object needs a Text component on its first child, or this line throws before
        // the rest of Start runs.
        gmeHintInitCamera.transform.GetChild(0).GetComponent<Text>().text = hitText[1];
        gmeHintInitBlackboard.transform.GetChild(0).GetComponent<Text>().text = hitText[2];
        gmeHintLockCamera.transform.GetChild(0).GetComponent<Text>().text = hitText[3];
        gmeHint3D_VR.transform.GetChild(0).GetComponent<Text>().text = hitText[4];
        gmeHintScreenCapture.transform.GetChild(0).GetComponent<Text>().text = hitText[5];
        gmeHintScreenRecord.transform.GetChild(0).GetComponent<Text>().text = hitText[6];
        gmeHintAbout.transform.GetChild(0).GetComponent<Text>().text = hitText[7];
        gmeHintQuit.transform.GetChild(0).GetComponent<Text>().text = hitText[8];
        gmeHintMain.transform.GetChild(0).GetComponent<Text>().text = hitText[9];
        gmeHint3D.transform.GetChild(0).GetComponent<Text>().text = hitText[10];
        gmeHintVR.transform.GetChild(0).GetComponent<Text>().text = hitText[11];
        gmeHintDrawingBoard.transform.GetChild(0).GetComponent<Text>().text = hitText[12];

        //demo的左上角logo
        gmeImageLogoDemo.GetComponent<RectTransform>().sizeDelta = new Vector2(gmeImageLogoDemo.GetComponent<Image>().sprite.texture.width, gmeImageLogoDemo.GetComponent<Image>().sprite.texture.height);

        //获取暂停面板
        if (_pausePlane == null)
        {
            // The search is by exact object name and returns null when nothing matches, which the
            // check below allows for.
            _pausePlane = GameObject.Find("[wColorsDemoMain]");
        }
        if (_pausePlane)
        {
            _pausePlane.SetActive(false);
        }

        //重名为当前
        name = "[wcolorsDemo3.0]";

        //--------VR发布--------
        VRUIMat = Resources.Load<Material>("Object/LabObject/VROBJ_Texture");
        //--------VR发布--------

        //首先获取场景镜头  
        gmeCameraMain = GameObject.Find("CameraWorldMain");      //镜头   

        //场景镜头对象初始化
        if (gmeCameraMain != null && gmeCameraMain.GetComponent<CameraMain_S>() != null)
        {
            scriptCameraMain = gmeCameraMain.GetComponent<CameraMain_S>();
        }
        // Each flag is set false and then true, so both 3D and VR end up enabled and the enabled
        // checks in SetShowModel_3D, SetShowModel_VR and SetShowModel_MixA pass.
        Lab3D.is3DEnabled = false;
        Lab3D.isVREnabled = false;
        Lab3D.is3DEnabled = true;
        Lab3D.isVREnabled = true;

        //-------------------------------------------------

        gmePanelShowModels = Lab3D.GetChildGameObjectByName(gameObject, "gmePanelShowModels");
        gmePanelShowModels.SetActive(false);

        Lab3D.isCameraLocked = false;

        //-----------------------
        if (gmeTextS != null)
        {
            // int.Parse throws on text that is not an integer. The path field is read only when
            // the size text object is assigned.
            Lab3D.iDllSize = int.Parse(gmeTextS.GetComponent<Text>().text);
            Lab3D.strDllPath = gmeTextFN.GetComponent<Text>().text;
        }
        //-----------------------

        //提示对象初始化
        if (gmeHintHome != null)
        {
            gmeHintHome.SetActive(false);
        }
        if (gmeHintInitCamera != null)
        {
            gmeHintInitCamera.SetActive(false);
        }
        if (gmeHintInitBlackboard != null)
        {
            gmeHintInitBlackboard.SetActive(false);
        }
        if (gmeHintLockCamera != null)
        {
            gmeHintLockCamera.SetActive(false);
        }
        if (gmeHint3D_VR != null)
        {
            gmeHint3D_VR.SetActive(false);
        }
        if (gmeHint3D != null)
        {
            gmeHint3D.SetActive(false);
        }
        if (gmeHintVR != null)
        {
            gmeHintVR.SetActive(false);
        }
        if (gmeHintMain != null)
        {
            gmeHintMain.SetActive(false);
        }
        if (gmeHintScreenCapture != null)
        {
            gmeHintScreenCapture.SetActive(false);
        }
        if (gmeHintScreenRecord != null)
        {
            gmeHintScreenRecord.SetActive(false);
        }
        if (gmeHintAbout != null)
        {
            gmeHintAbout.SetActive(false);
        }
        if (gmeHintQuit != null)
        {
            gmeHintQuit.SetActive(false);
        }
        if (gmeHintDrawingBoard != null)
        {
            gmeHintDrawingBoard.SetActive(false);
        }

        // Sets the baseline cursor position so the first Update frames start timing the hover
        // delay from here.
        oldMouseX = Lab3D.mouseX;
        oldMouseY = Lab3D.mouseY;

        gmeImageLogoDemo.SetActive(true);

        //模块打开
        isModuleOpened = true;

        BiaoDian.SetActive(false);

        // Cached here because Update reads its sizeDelta every frame to place the blackboard.
        rectCanvas = transform.GetComponent<RectTransform>();        // 获取画布

        ShowPos.gameObject.SetActive(false);
    }

    /// <summary>
    /// Runs each frame: hides the mode panel on outside presses, times hover hints, and places or
    /// re-clamps the blackboard when the canvas size changes.
    /// </summary>
    void Update()
    {
        //============================================      事件检测
        //1、展示面板外点击隐藏
        if (Lab3D.mouseState == 1 && isSettingShowModelDown == false)
        {
            gmePanelShowModels.SetActive(false);
        }

        //2、光标移动时重新计时，停留时显示提示
        if (Mathf.Abs(oldMouseX - Lab3D.mouseX) >= 0.1f
            || Mathf.Abs(oldMouseY - Lab3D.mouseY) >= 0.1f)
        {
            // Any movement of 0.1 or more on either axis restarts the delay. For example, going
            // from 100.00 to 100.05 keeps counting, while going to 100.2 resets it.
            oldMouseX = Lab3D.mouseX;
            oldMouseY = Lab3D.mouseY;
            fHintDelay = 0;
        }
        else
        {
            fHintDelay += Time.deltaTime;
            // After more than 0.5 seconds still, the hint for strHint is activated. It stays
            // active until that button's exit handler hides it.
            if (fHintDelay > 0.5f)
            {
                switch (strHint)
                {
                    case "btnShowModelSettingHome":
                        gmeHintHome.SetActive(true);
                        break;
                    case "btnCameraLock_Unlock":
                        gmeHintInitCamera.SetActive(true);
                        break;
                    case "btnShowNotes_Open":
                        gmeHintInitBlackboard.SetActive(true);
                        break;
                    case "btnCameraLock_Lock":
                        gmeHintLockCamera.SetActive(true);
                        break;
                    case "btnCameraSetting_Setting":
                        gmeHint3D_VR.SetActive(true);
                        break;
                    case "btnShowModelSettingMain":
                        gmeHintMain.SetActive(true);
                        break;
                    case "btnShowModelSetting3D":
                        gmeHint3D.SetActive(true);
                        break;
                    case "btnShowModelSettingVR":
                        gmeHintVR.SetActive(true);
                        break;
                    case "btnScreenCapture_Enabled":
                        gmeHintScreenCapture.SetActive(true);
                        break;
                    case "btnScreenRecord_Recording":
                        gmeHintScreenRecord.SetActive(true);
                        break;
                    case "btnShowModelSettingAbout":
                        gmeHintAbout.SetActive(true);
                        break;
                    case "btnShowModelSettingQuit":
                        gmeHintQuit.SetActive(true);
                        break;
                    case "btnpDrawingBoard_Enabled":
                        gmeHintDrawingBoard.SetActive(true);
                        break;
                    default:
                        break;
                }
            }
        }

        //3、加载完成时间检测     
        if (isFirstUpdate == true)
        {
            isFirstUpdate = false;
        }

        //4、画布就绪后黑板初始定位
        if (rectCanvas.sizeDelta.x > 100
            && isReset == false)
        {
            RefreshBlackboard(true);
            isReset = true;
            canvasSize_Old = rectCanvas.sizeDelta;
        }

        //5、放大缩小后的黑板重置
        if (canvasSize_Old != rectCanvas.sizeDelta
            && isReset == true)
        {
            RefreshBlackboard(false);
            canvasSize_Old = rectCanvas.sizeDelta;
        }
    }

    /// <summary>
    /// Resets the camera. If ShowLine.CtrModel is nonzero, the ShowLine view goes back to its
    /// initial position with no rotation.
    /// </summary>
    public void InitCamera()
    {
        //镜头数值初始化
        if (ShowLine.CtrModel != 0)
        {
            ShowLine.viewpos = ShowLine.initCameraPos_Space;
            ShowLine.viewrot = Vector3.zero;
        }

        // Skipped while CameraMain_S.IsChange is true. Otherwise it raises the Lab3D init flags
        // and removes the child camera object at once, in the same frame.
        if (isModuleOpened == true && CameraMain_S.IsChange == false)
        {
            Lab3D.isMouseCtrlButton = true;
            Lab3D.isCameraInit = true;

            GameObject gmeCameraChildMain = GameObject.Find("Camerachild_Main");
            if (gmeCameraChildMain != null)
            {
                DestroyImmediate(gmeCameraChildMain);
            }
        }
    }

    /// <summary>
    /// Does nothing while the camera script is busy or on its first update, or while the module is
    /// closed. A null scriptCameraMain would throw here.
    /// </summary>
    public void ShowNotes()
    {
        //公告展示
        if (scriptCameraMain.isMengTaiQiing == true
        || scriptCameraMain.isFirstUpdate == true
        || isModuleOpened == false)
        {
            return;
        }

        // A local lookup by name that hides the cached field of the same name. The camera needs a
        // Camera component.
        GameObject gmeCameraMain = GameObject.Find("CameraWorldMain");      //镜头  
        if (gmeCameraMain != null)
        {
            // The 3DLED mode uses a 60° field of view with the camera at height 0.7. Other modes
            // use 78.54° from (0, 0.65, 1.26). In both cases the camera looks along +z to z = 3,
            // and Lab3D.labScene gets the same target.
            if (Lab3D.showModel == "3DLED")
            {
                gmeCameraMain.GetComponent<Camera>().fieldOfView = 60f;
                gmeCameraMain.transform.position = new Vector3(0, 0.7f, 0f);
                gmeCameraMain.transform.LookAt(new Vector3(0, 0.7f, 3));
                Lab3D.labScene.lookAtPositionNow1 = new Vector3(0, 0.7f, 3);
            }
            else
            {
                gmeCameraMain.GetComponent<Camera>().fieldOfView = 78.54f;
                gmeCameraMain.transform.position = new Vector3(0, 0.65f, 1.26f);
                gmeCameraMain.transform.LookAt(new Vector3(0, 0.65f, 3));
                Lab3D.labScene.lookAtPositionNow1 = new Vector3(0, 0.65f, 3);
            }

        }
    }


    public void CloseNotes()
    {
        //公告隐藏
        gmeBlackBoard.SetActive(false);
    }

    /// <summary>
    /// Waits the given number of seconds, then invokes the callback if one was given.
    /// </summary>
    IEnumerator WaitForSeconds(float time, Fun function)
    {
        yield return new WaitForSeconds(time);
        if (function != null) function();
    }

    /// <summary>
    /// Closes the mode panel and adds a LogoCanvas prefab instance under the canvas.
    /// </summary>
    public void ShowHideLogo()
    {
        gmePanelShowModels.SetActive(false);

        GameObject logo = (GameObject)Instantiate(Resources.Load("Prefab/LogoCanvas"), new Vector3(0, 0, 0), Quaternion.identity);
        // Finds the canvas by the name Start assigned, so this works only after Start has renamed
        // this object.
        GameObject Save = GameObject.Find("[wcolorsDemo3.0]");
        logo.transform.SetParent(Save.transform);
        // childCount already includes the new logo. With 10 children it goes to index 7, which
        // leaves two siblings drawn after it.
        logo.transform.SetSiblingIndex(this.transform.childCount - 3);
        logo.transform.localPosition = new Vector3(logo.transform.localPosition.x, logo.transform.localPosition.y, 0);
        logo.transform.localScale = new Vector3(1, 1, 1);
        logo.transform.localEulerAngles = Vector3.zero;

        RectTransform rectTransform = logo.GetComponent<RectTransform>();
        var rect = Save.GetComponent<RectTransform>().rect;
        // Moves the logo left by half the canvas width. For a canvas 1600 wide, its anchored x
        // becomes -800.
        rectTransform.anchoredPosition = new Vector2(-rect.width / 2, 0);
    }

    /// <summary>
    /// Tears down the current session in order: audio paused, tweens stopped, links and lab objects
    /// cleared, players updated. The home scene then loads in Single mode, which unloads the
    /// current scene.
    /// </summary>
    public void OnHomeClick()
    {
        AudioListener.pause = true;
        iTween.Stop();

        //关节对象移除
        Lab3D.RemoveAllLinkeds();

        Lab3D.labObjs.Clear();
        Lab3D.UpdatePlayerAndPlayerControl();

        if (Lab3D.typeOf3D == "3DType_1")
        {
            Cursor.visible = true;
        }

        //镜头显示模式改变
        if (Lab3D.showModel == "GearVR")
        {
            Lab3D.showModel = "";
            gmeCameraMain.GetComponent<CameraMain_S>().ChangeLEDShow(Lab3D.showModel);
        }

        //公共处理
        CameraMain_S.IsChange = false;

        //检测VR镜头
        if (CameraMain_S.IsVR == true)
        {
            if (GameObject.Find("VRRay(Clone)"))
            {
                GameObject.Find("VRRay(Clone)").gameObject.SetActive(false);
            }

            if (GameObject.Find("RelationSaveAll"))
            {
                GameObject.Find("RelationSaveAll").gameObject.SetActive(false);
            }
        }

        UnityEngine.SceneManagement.SceneManager.LoadScene("Scene_home2.0", UnityEngine.SceneManagement.LoadSceneMode.Single);
    }

    /// <summary>
    /// Uses Android JNI to look up another package's launch intent, starts it, then quits and kills
    /// this process. The using blocks release each Java reference in turn.
    /// </summary>
    void ChangeIntent(string packageName)
    {
        //================================================

        //1、切换应用
        try
        {
            using (
                AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
            {
                using(AndroidJavaObject currentActivity = jc.GetStatic<AndroidJavaObject>("currentActivity"))
                {
                    using (AndroidJavaObject packageManager = currentActivity.Call<AndroidJavaObject>("getPackageManager"))
                    {
                        using (AndroidJavaObject launchIntent = packageManager.Call<AndroidJavaObject>("getLaunchIntentForPackage", packageName))
                        {
                            // With no intent for the package, the app still quits and kills itself
                            // without starting anything.
                            if (launchIntent != null)
                            {
                                currentActivity.Call("startActivity", launchIntent);
                                Application.Quit();
                                System.Diagnostics.Process.GetCurrentProcess().Kill();
                            }
                            else
                            { Application.Quit();
                                System.Diagnostics.Process.GetCurrentProcess().Kill();
                            }
                        }
                    }
                }              
            }
        }
        catch (Exception)
        {
            // On any JNI failure, this logs the package name, clears all PlayerPrefs, sets a
            // 1600x900 windowed resolution and kills the process.
            print(packageName);
            PlayerPrefs.DeleteAll();//清空注册表
            Screen.SetResolution(1600, 900, false);
            System.Diagnostics.Process.GetCurrentProcess().Kill();
            throw;
        }
       
        //================================================
    }

    /// <summary>
    /// Notifies the hosting page's JavaScript, quits, and rewrites the stored screen keys if they
    /// exist: height 900, width 1600, and the first-entry key 0.
    /// </summary>
    public void Quit()
    {
        //网页发布专用
        Application.ExternalCall("OnOrientationChange", ""); //通知JS执行横屏切换竖屏或横屏操作

        //退出程序执行
        Application.Quit();

        if (PlayerPrefs.HasKey("Screen_Height_2.3"))
        {
            PlayerPrefs.DeleteKey("Screen_Height_2.3");
            PlayerPrefs.SetInt("Screen_Height_2.3", 900);
        }
        if (PlayerPrefs.HasKey("Screen_Width_2.3"))
        {
            PlayerPrefs.DeleteKey("Screen_Width_2.3");
            PlayerPrefs.SetInt("Screen_Width_2.3", 1600);
        }

        //记录是否第一次进入demo
        if (PlayerPrefs.HasKey("Screen_Width_2.1"))
        {
            PlayerPrefs.DeleteKey("Screen_Width_2.1");
            PlayerPrefs.SetInt("Screen_Width_2.1", 0);
        }

        Application.Quit();
    }

    /// <summary>
    /// On shutdown, all PlayerPrefs are deleted and the resolution is set to 1600x900 windowed.
    /// </summary>
    private void OnApplicationQuit()
    {
        PlayerPrefs.DeleteAll();
        Screen.SetResolution(1600, 900, false);
    }

    // 按钮被按下的方法
    public void OnButtonDown()
    {
        Lab3D.isMouseCtrlButton = true;
    }

    /// <summary>
    /// Called on pointer down on the mode settings button. The flag it sets keeps Update from
    /// closing the panel that the click is about to open.
    /// </summary>
    public void OnSettingShowModelDown()
    {
        Lab3D.isMouseCtrlButton = true;
        isSettingShowModelDown = true;       
    }
    
    /// <summary>
    /// Toggles Lab3D.isCameraLocked and copies the icon sprite from the lock or unlock button onto
    /// ButtonCameraLock. An error is logged and nothing changes if that button is missing.
    /// </summary>
    public void OnCameraLockClick()
    {
        if (isModuleOpened == false)
        {
            Application.Quit();
        }

        // 1、获取显示图片的对象
        GameObject buttonLock;
        GameObject buttonUnLock;

        GameObject gameObj = Lab3D.GetChildGameObjectByName(this.gameObject, "ButtonCameraLock");
        if (gameObj == null)
        {
            Debug.LogError("获取镜头锁定按钮失败！");
            return;
        }

        if (Lab3D.isCameraLocked == true)
        {
            Lab3D.isCameraLocked = false;
            // A missing ButtonCameraUnLock child would throw on the sprite copy below.
            buttonUnLock = Lab3D.GetChildGameObjectByName(this.gameObject, "ButtonCameraUnLock");

            // 2. 替换图片
            gameObj.GetComponent<Button>().GetComponent<Image>().sprite = buttonUnLock.GetComponent<Button>().GetComponent<Image>().sprite;
        }
        else
        {
            Lab3D.isCameraLocked = true;
            buttonLock = Lab3D.GetChildGameObjectByName(this.gameObject, "ButtonCameraLock");

            // 2. 替换图片
            gameObj.GetComponent<Button>().GetComponent<Image>().sprite = buttonLock.GetComponent<Button>().GetComponent<Image>().sprite;
        }
    }

    public void OnShowModelSettingClick()
    {
        if (isModuleOpened == false)
        {
            return;
        }

        // Each click flips the panel's own active state. isSettingShowModelDown stays set until a
        // SetShowModel_* handler clears it.
        if (gmePanelShowModels.activeSelf == false)
        {
            gmePanelShowModels.SetActive(true);
        }
        else
        {
            gmePanelShowModels.SetActive(false);
        }

    }

    /// <summary>
    /// Clears the display mode to empty, hides the main hint and panel, and asks the camera script
    /// to apply the mode.
    /// </summary>
    public void SetShowModel_Normal()
    {
        if (isModuleOpened == false)
        {
            return;
        }

        strHint = "";
        gmeHintMain.SetActive(false);

        Lab3D.showModel = "";

        isSettingShowModelDown = false;

        gmePanelShowModels.SetActive(false);

        scriptCameraMain.UpdateShowModel();
    }

    public void SetShowModel_3D()
    {
        if (isModuleOpened == false)
        {
            return;
        }

        // With 3D disabled, the panel and hint close and strHint becomes null, which no case in
        // Update matches. The mode is left unchanged.
        if (Lab3D.is3DEnabled == false)
        {
            gmeHint3D.SetActive(false);
            isSettingShowModelDown = false;
            gmePanelShowModels.SetActive(false);
            strHint = null;
            return;
        }

        strHint = "";
        gmeHint3D.SetActive(false);

        // Set before UpdateShowModel, which applies whatever mode string Lab3D.showModel holds at
        // that point.
        Lab3D.showModel = "3DLED";

        isSettingShowModelDown = false;

        gmePanelShowModels.SetActive(false);

        //更新展示模式
        scriptCameraMain.UpdateShowModel();
    }

    public void SetShowModel_VR()
    {
        //============= VR标注 =============
        //VR通用处理
        if (isModuleOpened == false)
        {
            return;
        }
        // Same guard as the 3D case, for VR. When disabled, nothing is applied.
        if (Lab3D.isVREnabled == false)
        {
            gmeHintVR.SetActive(false);
            isSettingShowModelDown = false;
            gmePanelShowModels.SetActive(false);
            strHint = null;
            return;
        }

        strHint = "";
        gmeHintVR.SetActive(false);

        // The string "GearVR" is also what OnHomeClick checks to undo VR before going home.
        Lab3D.showModel = "GearVR";

        isSettingShowModelDown = false;

        gmePanelShowModels.SetActive(false);

        //更新展示模式
        scriptCameraMain.UpdateShowModel();
        //============= VR标注 =============
    }

    public void SetShowModel_MixA()
    {
        if (isModuleOpened == false)
        {
            return;
        }

        // Mixed mode needs both 3D and VR. If either is off, a message box is shown and the panel
        // closes without changing the mode.
        if (Lab3D.is3DEnabled == false || Lab3D.isVREnabled == false)
        {
            Lab3D.ShowMessageBox("提示", "3D展示模式无法使用", 0, null);
            isSettingShowModelDown = false;
            gmePanelShowModels.SetActive(false);
            strHint = null;
            return;
        }

        Lab3D.showModel = "3DVRMixShow";

        isSettingShowModelDown = false;

        gmePanelShowModels.SetActive(false);

        //更新展示模式
        scriptCameraMain.UpdateShowModel();
    }

    public void OnImageLogoDemoPointEnter()
    {
        // Integer 255 / 255 is 1, so the logo shows opaque white on hover.
        gmeImageLogoDemo.GetComponent<Image>().color = new Color(255 / 255, 255 / 255, 255 / 255, 1.0f);
    }
    public void OnImageLogoDemoPointExit()
    {
        // 192 / 255f is about 0.75, so the logo goes back to partly transparent when the pointer
        // leaves.
        gmeImageLogoDemo.GetComponent<Image>().color = new Color(255 / 255, 255 / 255, 255 / 255, 192 / 255f);
    }
    public void OnImageLogoDemoPointClick()
    {
        // Opens the external page only while the camera is not mid-change.
        if (CameraMain_S.IsChange == false)
        {
            Application.OpenURL("https://dl.velrerio.com/home/");
        }
    }

    public void OnButtonHomeEnter()
    {
        // Update shows gmeHintHome once the cursor has stayed still over this button for more than
        // 0.5 seconds.
        strHint = "btnShowModelSettingHome";
    }
    public void OnButtonHomeExit()
    {
        strHint = "";
        gmeHintHome.SetActive(false);        //去除提示
    }

    public void OnButtonInitCameraEnter()
    {
        strHint = "btnCameraLock_Unlock";
    }

    public void OnButtonInitCameraExit()
    {
        strHint = "";
        gmeHintInitCamera.SetActive(false);//去除复位提示

    }

    public void OnButtonShowNotesEnter()
    {
        strHint = "btnShowNotes_Open";
    }

    public void OnButtonShowNotesExit()
    {
        strHint = "";
        gmeHintInitBlackboard.SetActive(false);        //去除公告提示
    }

    public void OnButtonCameraLockEnter()
    {
        strHint = "btnCameraLock_Lock";
    }

    public void OnButtonCameraLockExit()
    {
        strHint = "";
        gmeHintLockCamera.SetActive(false);        //去除镜头锁定提示
    }

    public void OnButtonShowModelSettingEnter()
    {
        strHint = "btnCameraSetting_Setting";
    }

    public void OnButtonShowModelSettingExit()
    {
        strHint = "";
        gmeHint3D_VR.SetActive(false);        //去除展示设定提示
    }

    public void OnButtonShowModelMainEnter()
    {
        strHint = "btnShowModelSettingMain";
    }

    public void OnButtonShowModelMainExit()
    {
        strHint = "";
        gmeHintMain.SetActive(false);        //去除主模块提示
    }

    public void OnButtonShowModel3DEnter()
    {
        strHint = "btnShowModelSetting3D";
    }

    public void OnButtonShowModel3DExit()
    {
        strHint = "";
        gmeHint3D.SetActive(false);        //去除3D展示提示
    }
    public void OnButtonShowModelVREnter()
    {        //============  VR 标注 ============
        strHint = "btnShowModelSettingVR";
    }

    public void OnButtonShowModelVRExit()
    {
        strHint = "";
        gmeHintVR.SetActive(false);        //去除VR展示提示
    }

    public void OnButtonAboutEnter()
    {
        strHint = "btnShowModelSettingAbout";
    }
    public void OnButtonAboutExit()
    {
        strHint = "";
        gmeHintAbout.SetActive(false);        //去除关于提示
    }
    public void OnButtonQuitEnter()
    {
        strHint = "btnShowModelSettingQuit";
    }

    public void OnButtonQuitExit()
    {
        strHint = "";
        gmeHintQuit.SetActive(false);        //去除退出提示
    }

    public void OnScreenCaptureEnter()
    {
        strHint = "btnScreenCapture_Enabled";
    }

    public void OnScreenCaptureExit()
    {
        strHint = "";
        gmeHintScreenCapture.SetActive(false);        //去除屏幕截图提示
    }

    public void OnButtonDrawingBoardEnter()
    {
        strHint = "btnpDrawingBoard_Enabled";
    }

    public void OnButtonDrawingBoardExit()
    {
        strHint = "";
        gmeHintDrawingBoard.SetActive(false);        //去除提示
    }

    public void OnDrawingBoardClick()
    {      
        // Passes the click to the drawing board panel's shared instance, which must exist in the
        // scene.
        PanelForDrawingBoard_S.Instance.OnClick_CanvasMain();
    }
    /// <summary>
    /// Saves a PNG screenshot through the Windows save dialog. In 3D with type 3DType_2, the panel
    /// closes and nothing else happens.
    /// </summary>
    public void OnScreenCaptureClick()
    {
        gmePanelShowModels.SetActive(false);
        if (CameraMain_S.Is3D == true && Lab3D.typeOf3D == "3DType_2")
        {
            return;
        }

        // Sets the cursor far off-screen, which Update also sees as movement, so the hover timer
        // restarts.
        Lab3D.mouseX = -3000000;
        Lab3D.mouseY = -3000000;

        string file = "";
        var dialog = new OpenFileName();
        {
            // The struct size and the 1024-char and 256-char buffers tell GetSaveFileName how much
            // it may write for the path and the title.
            dialog.structSize = Marshal.SizeOf(dialog);
            dialog.filter = "(*.PNG)*.PNG";
            dialog.initialDir = Application.dataPath; //默认路径
            dialog.title = "另存为";
            dialog.file = new string(new char[1024]);
            dialog.maxFile = dialog.file.Length;
            dialog.fileTitle = new string(new char[256]);
            dialog.maxFileTitle = dialog.fileTitle.Length;
            dialog.defExt = "PNG";//显示文件的类型
            /*
                OFN_EXPLORER | OFN_PATHMUSTEXIST | OFN_NOCHANGEDIR
            */
            dialog.flags = 0x00080000 | 0x00000800 | 0x00000008;
        }
        // A cancelled dialog or an empty path skips the capture. isMouseCtrlButton is cleared
        // either way.
        if (WinDll.GetSaveFileName(dialog) == true)
        {
            file = dialog.file;
            if (file != "")
            {
                StartCoroutine(Lab3D.getScreenTexture(file));
            }
        }
        Lab3D.isMouseCtrlButton = false;
    }

    public void OnScreenRecordEnter()
    {
        strHint = "btnScreenRecord_Recording";
    }

    public void OnScreenRecordExit()
    {
        strHint = "";
        gmeHintScreenRecord.SetActive(false);        //去除提示
    }

    /// <summary>
    /// Starts the external recorder on the foreground window's area. In 3D with type 3DType_2, it
    /// only closes the panel.
    /// </summary>
    public void OnScreenRecordClick()
    {
        gmePanelShowModels.SetActive(false);
        if (CameraMain_S.Is3D == true && Lab3D.typeOf3D == "3DType_2")
        {
            return;
        }

        //============================================
        //=====获取 Unity所在显示器的尺寸 ====START
        //============================================
        RECT rect = new RECT();
        rect.left = 0;
        rect.right = 0;
        rect.top = 0;
        rect.bottom = 0;
        GetWindowRect(GetForegroundWindow(), ref rect);

        //坐标
        int x = rect.right - rect.left;
        int y = rect.bottom - rect.top;
        Lab3D.initResolutionWidth = x;
        Lab3D.initResolutionHeight = y;
        Lab3D.initWindowsPosX = rect.left;
        Lab3D.initWindowsPoxY = rect.top;
        //============================================
        //=====获取 Unity所在显示器的尺寸 ====END
        //============================================

        //============================================
        //=====启动解码器 ====START
        //============================================

        //1.编码器路径
        string pathEncode = Application.dataPath.Substring(0, Application.dataPath.LastIndexOf("/")) + "/Lab3D_Lib/LabScreenRecord/LabScreenRecord.exe";//编码器
        //2.执行参数
        string pathParameter_BGRA = " " + x + " " + y + " " + rect.left + " " + rect.top;//BGRA

        System.Diagnostics.Process.Start(pathEncode, pathParameter_BGRA);
        //============================================
        //=====启动解码器 ====END
        //============================================
    }

    public void NoMove()
    {
        Lab3D.isMouseCtrlButton = true;
    }

    
    /// <summary>
    /// Sets the blackboard's drag bounds in PanelUIMove and clamps the board into them. With
    /// doesInit true it starts from blackBoardAnchorPos, otherwise from its current position.
    /// </summary>
    void RefreshBlackboard(bool doesInit)
    {
        RectTransform rectTransform = gmeBlackBoard.GetComponent<RectTransform>();
        Vector2 sizeDelta = rectTransform.sizeDelta;
        float sca = rectTransform.transform.localScale.x;
        // Uses the board's size times its x scale, so a scaled board gets proportionally tighter
        // bounds.
        float fIsplayBoardRectWidth = sizeDelta.x * sca;
        float fIsplayBoardRectHeight = sizeDelta.y * sca;

        //公告拖动范围
        var rect = GetComponent<RectTransform>().sizeDelta;

        // The bounds keep the board's centre inside the canvas, with 30.75 extra margin on the
        // left. For a 1600x900 canvas and a 400x300 board, x runs from -569.25 to 600 and y from
        // -300 to 300.
        float minX = -(rect.x / 2 - (fIsplayBoardRectWidth / 2)) + 30.75f;
        float minY = -(rect.y / 2 - (fIsplayBoardRectHeight / 2));
        float maxX = rect.x / 2 - (fIsplayBoardRectWidth / 2);
        float maxY = rect.y / 2 - (fIsplayBoardRectHeight / 2);
        PanelUIMove.min = new Vector2(minX, minY);
        PanelUIMove.max = new Vector2(maxX, maxY);

        Vector2 vPosDest = rectTransform.anchoredPosition;
        if (doesInit == true)
        {
            vPosDest = blackBoardAnchorPos;
        }
        else
        {
            vPosDest = rectTransform.anchoredPosition;
        }
        // A board larger than the canvas makes min exceed max on that axis, and Mathf.Clamp then
        // returns max.
        vPosDest.x = Mathf.Clamp(vPosDest.x, minX, maxX);
        vPosDest.y = Mathf.Clamp(vPosDest.y, minY, maxY);

        rectTransform.anchoredPosition = vPosDest;


    }

    public GameObject gmeButtonLight;                       //光源开关

    //光学：切换到二维坐标视图
    public void On2DCoordinateClick()
    {
        // Sets the module state before the switch call. A RunOptics_S must be present in the
        // scene.
        OpticCommon.ModuleState = "2D";
        FindObjectOfType<RunOptics_S>().SetTo2DCoordinate();
    }

    //光学：拖动时平移物体
    public void OnMoveClick()
    {
        // Only stores the control mode. Code that reads OpticCommon.ControlState decides how
        // dragging behaves.
        OpticCommon.ControlState = "Move";
    }

    //光学：拖动时旋转物体
    public void OnRotateClick()
    {
        OpticCommon.ControlState = "Rotate";
    }

    /// <summary>
    /// Parameterless callback type used by the WaitForSeconds coroutine.
    /// </summary>
    private delegate void Fun();
}
