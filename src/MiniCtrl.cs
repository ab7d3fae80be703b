/*
 * Switches the scene between the normal lab view and a miniature simulation mode, and resets or
 * starts the paper-piece simulation inside that mode. miniScene flips IsChange after calling
 * miniStart(false) to stop and reset everything, then shows or hides each group of objects
 * oppositely. It saves the match scene's active state on entry so it can be restored on exit, and
 * queues a camera move that Update drives each frame until its callback clears isCameraMove.
 */
using DG.Tweening;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;


/// <summary>
/// 微缩仿真实验室
/// </summary>
public partial class MiniCtrl : MonoBehaviour
{
    /// <summary>
    /// Set in Awake, so the most recently awakened instance is the one other code reaches.
    /// </summary>
    public static MiniCtrl instance;
    /// <summary>
    /// True while the miniature mode is shown; each miniScene call flips it.
    /// </summary>
    bool IsChange;
    public GameObject btn1;
    public GameObject btnMini, btnMiniStart;
    public Text textMini;
    public GameObject gmeZhizi;             //纸纸物体挂载MiniZhizi.cs纸纸
    public GameObject gmeHuoChai;           //火柴场景物体
    GameObject gmeLabZhuoZi;            
    /// <summary>
    /// Saved on entering the miniature mode and read on leaving it, so the match scene comes back
    /// only if it was active before.
    /// </summary>
    bool gmeHuoChaiActive;               //火柴初始场景时是否启用
    GameObject gmeLabRoom;          //火柴场景物体
    GameObject gmeBlackBoard;       //黑板
    GameObject gmeCameraMain;   //主相机对象MainCamera8
    /// <summary>
    /// While true, Update calls JD_Tools.CameraMove every frame; the move's callback sets it back
    /// to false.
    /// </summary>
    bool isCameraMove;          //相机运动状态

    public List<GameObject> ListGmeLabroom;     //桌子下面相机运动挡板
    public List<GameObject> ListGmeMiNi;        //微缩仿真实验室
    public List<MiniZhiZi> ListMiniZhizi;       //纸纸列表(继续挂载MiniZhizi.cs脚本)
    public List<Transform> ListSphere;
    public List<GameObject> ListSphereParent;
    public GameObject gmePrefeb, gmePrefebKe, gmePrefebBei;
    public Text textBtnFire;
    public Text textBtnStart, textBtnReset;
    public TextMesh textZhongZi;    //种子数量
    public List<TextMesh> listYouHe, listKeHe, listBeiHe;

    //语言部分
    string strLanguage1, strLanguage2, strLanguage3, strLanguage4;

    void Awake()
    {
        instance = this;
    }

    void Start()
    {
        ChangeLanguage();
    }

    void Update()
    {
        //火柴场景初始为空时，循环查找
        if (gmeLabZhuoZi == null)
        {
            // Searched by name each frame until found, since LabRoom may not exist yet; miniScene
            // uses the result, so this search must have succeeded before the mode is toggled.
            GameObject labRoom = GameObject.Find("LabRoom");
            Transform wait = labRoom != null ? labRoom.transform.Find("Desk_00/Mdl_Lesk/Trans_Jm/Scaling_Xrender/MatchStickRoot/Wait") : null;
            if (wait != null) gmeLabZhuoZi = wait.gameObject;
        }

        //火柴场景相机挡板旋转运动状态checkupdate，等待CameraMove调整完毕
        if (isCameraMove)
        {
            JD_Tools.CameraMove(vecTarget, vecLookAt, () => { isCameraMove = false; }, 5, 5);
        }
    }

    /// <summary>
    /// 进入微缩仿真Ui模式
    /// </summary>
    public void miniScene()
    {
        // Resets spheres and paper pieces before the toggle; the loop below then overrides the
        // activation miniStart just gave ListGmeMiNi.
        miniStart(false);
        IsChange = !IsChange;

        textMini.text = IsChange ? strLanguage2 : strLanguage1;  //微缩仿真实验室按钮语言修改
        btnMiniStart.SetActive(IsChange);          //开始,微缩模式的开始按钮
        btn1.SetActive(!IsChange);
        gmeLabZhuoZi.SetActive(!IsChange);

        for (int i = 0; i < ListGmeMiNi.Count; i++)    //火柴场中特定UI
        {
            ListGmeMiNi[i].SetActive(IsChange);
        }
        for (int i = 0; i < ListGmeLabroom.Count; i++)  //相机挡板
        {
            ListGmeLabroom[i].SetActive(!IsChange);
        }

        if (IsChange)
        {
            gmeHuoChaiActive = gmeHuoChai.activeSelf;
        }
        // On entry this is always false; on exit it restores the state saved just above.
        gmeHuoChai.SetActive(!IsChange && gmeHuoChaiActive);      //切入微缩模式，火柴场景必然关闭

        if (gmeLabRoom == null)
        {
            gmeLabRoom = GameObject.Find("LabRoom");
        }
        if (gmeBlackBoard == null)
        {
            gmeBlackBoard = GameObject.Find("schoolBlackboardClasserM(Clone)");
        }
        gmeLabRoom.SetActive(!IsChange);   //火柴场景关闭
        gmeBlackBoard.SetActive(!IsChange);  //进入微缩时将黑板关闭

        if (gmeCameraMain == null)
        {
            gmeCameraMain = GameObject.Find(StringList.RIG_OBJ_STR);
        }
        // A gray of 50/255 per channel in the miniature mode, and a lighter 80/255 gray back in
        // the lab view.
        if (IsChange)
        {
            gmeCameraMain.GetComponent<Camera>().backgroundColor = new Color(50.0f / 255.0f, 50.0f / 255.0f, 50.0f / 255.0f); //相机修改背景颜色(灰色)  
        }
        else
        {
            gmeCameraMain.GetComponent<Camera>().backgroundColor = new Color(80.0f / 255.0f, 80.0f / 255.0f, 80.0f / 255.0f);  //相机修改背景颜色
        }

        // The camera move is only queued when CameraMain_S.IsChange is false; otherwise the camera
        // is left where it is.
        if (!CameraMain_S.IsChange)
        {
            //火柴场景旋转相机挡板关闭
            isCameraMove = true;
            if (IsChange)
            {
                vecTarget = new Vector3(-0.023f, -0.047f, -1.1f);
                vecLookAt = new Vector3(-0f, -0.02f, 0f);
            }
            else
            {
                vecTarget = new Vector3(0f, 0.45f, -0.8f);
                vecLookAt = new Vector3(-0f, 0.25f, 0f);
            }
        }
    }

    /// <summary>
    /// 开始(1.4.7水草版增加)------用种子碰撞大球
    ///boo = false 小球运动回初始状态
    ///boo = true 开始种子碰撞运动
    /// </summary>
    public void miniStart(bool boo)
    {
        for (int i = 0; i < ListMiniZhizi.Count; i++)
        {               //将所有的小球速度停止
            ListMiniZhizi[i].ResetState();
        }
        for (int i = 0; i < ListGmeMiNi.Count; i++)             //将微缩模式中所有3D物体激活
        {
            ListGmeMiNi[i].SetActive(true);
        }
        if (ListSphere.Count > 0)
        {   //对现在的列表中小球进行隐藏和列表清除
            // Each sphere's children are hidden and it is put back under the parent at the same
            // index in ListSphereParent, so the two lists must stay the same length.
            for (int i = 0; i < ListSphere.Count; i++)
            {
                foreach (Transform var in ListSphere[i])
                {       //对所有的小球进行激活修改
                    var.gameObject.SetActive(false);
                }
                ListSphere[i].SetParent(ListSphereParent[i].transform);
                ListSphere[i].localPosition = Vector3.zero;
            }
            // Both lists are emptied, so the next reset only touches spheres recorded after this
            // call.
            ListSphere.Clear();
            ListSphereParent.Clear();
        }

        // Passing false leaves the simulation stopped after the reset; true starts the seed
        // collision run.
        gmeZhizi.GetComponent<MiniZhiZi>().isStart = boo;   //从状态图下的微缩仿真实验室下的纸纸，调取MiniZhizi.cs纸纸脚本中isStart变量赋值boo
    }

    /// <summary>
    /// 汉外语言切换
    /// </summary>
    public void ChangeLanguage()
    {
        // Loads the current scene's strings first, since every lookup below reads
        // Lab3D.languagesDic by key.
        Lab3D.LoadLanguages(Lab3D.currentSceneName);    //运行脚本，运行该在微缩仿真实验室下特殊的语言修改，不然按钮字段不会自动修改

        strLanguage1 = Lab3D.languagesDic["V_000177"];  //微缩仿真实验室
        strLanguage2 = Lab3D.languagesDic["V_000032"];  //返回实验场景
        // The toggle label starts as the text used when IsChange is false.
        textMini.text = strLanguage1;

        textBtnFire.text = Lab3D.languagesDic["V_000028"];  //孔隔发射按钮语言修改
        textBtnStart.text = Lab3D.languagesDic["V_000175"];   //开始按钮，语言修改
        textBtnReset.text = Lab3D.languagesDic["V_000012"];   //重置按钮，语言修改
        textZhongZi.text = Lab3D.languagesDic["V_000048"]; //种子数量，球内数字语言修改

        string strYouHe = Lab3D.languagesDic["V_000178"];
        for (int i = 0; i < listYouHe.Count; i++)
        {
            listYouHe[i].text = strYouHe;  //种子
        }

        string strBeiHe = Lab3D.languagesDic["V_000044"];
        for (int i = 0; i < listBeiHe.Count; i++)
        {
            listBeiHe[i].text = strBeiHe;   //培养皿
        }

        string strKeHe = Lab3D.languagesDic["V_000107"];
        for (int i = 0; i < listKeHe.Count; i++)
        {
            listKeHe[i].text = strKeHe;   //孔隔
        }
    }

    /// <summary>
    /// 镜头移动移动终止事件回调函数
    /// </summary>
    void xo()
    {
        isCameraMove = false;
    }
}
