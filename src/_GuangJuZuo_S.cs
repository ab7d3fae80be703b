/*
 * Sets up an optical bench in a Unity lab scene and simulates two effects on it: a ray split
 * through a prism into seven coloured rays, and a lens image whose sharpness depends on part
 * spacing. Awake registers the bench and each movable part with Lab3D, and Start publishes the
 * bench's pose as program variables. Each frame, LateUpdate finds which part is on the "Optics3D"
 * layer, attaches the nudge and marker helpers to it, and reruns the matching optics routine while
 * the mouse moves. SettingDeng feeds hit points to CountZheSheLv for the prism path;
 * SettingGuangPing computes object and image distances and sets flame transparency. The property
 * panel methods and PreparObjDatasForRun sync the stored pose with the transform.
 */
using UnityEngine;

public class _GuangJuZuo_S : MonoBehaviour
{
    /// <summary>
    /// Target of the nudge buttons in LateUpdate; it is set only by the branches that also place
    /// WeiTiao, so it holds the last such part.
    /// </summary>
    private GameObject SelectedObj;//被选中的物体
    //灯具
    public GameObject GuangYuan;//光源
    private GameObject DengJia;//灯具
    private GameObject ZhaiFenTou;//灯具上的方孔
    //拉珠系统
    public GameObject LaZhu;//拉珠
    private GameObject ZhuTai;//拉珠的球台
    private GameObject ZhuFire;//拉珠球台上激光中心射出点
    private GameObject RayStar;
    //凸透镜成像系统
    private GameObject S1_;
    private GameObject S2_;
    //三棱镜
    public GameObject SanLengJing;//三棱镜
    private GameObject SanLengJingJia;//三棱镜夹
    //物
    public GameObject YiZiBan;//Y字板
    private GameObject YiZiBanZuo;//Y字板座
    public GameObject ZhaiFengBan;//窄缝板
    private GameObject ZhaiFengBanZuo;//窄缝板座
    public GameObject MoShaBoLi;//磨砂玻璃
    private GameObject MoShaBoLiZuo;//磨砂玻璃座
    //光屏
    public GameObject GuangPing;//光屏
    private GameObject Ping_;//光屏
    private GameObject GuangPingZuo;//光屏座
    private GameObject HuoMiao;//火苗
    private GameObject HuoMiaoPlan;//火苗平面
    private Material FireCloneMat;
    private Material FireCloneMatYuanPian;
    private Material FireCloneMatYuanPian_;
    //凸透镜系统
    public GameObject TuTouJing;//凸透镜
    private GameObject TuTouJingZuo;//凸透镜座
    private GameObject JingPian;//镜片
    private GameObject YuanPian_0;//靠砖凸透镜的
    private GameObject YuanPian_1;//靠光屏凸透镜的
    private GameObject TTJ_Cam;//凸透镜摄像
    private Material CamMat;//镜面透视材质
    private Material BoLiMat;//凸透镜玻璃材质
    private GameObject JiaoDianSphere_0;//靠砖焦点
    private GameObject JiaoDianSphere_1;//靠光屏焦点
    //凹透镜系统
    public GameObject AoTouJing;//凹透镜
    private GameObject AoTouJingZuo;//凹透镜座
    //红橙黄绿青蓝紫7色光线
    private GameObject Guang_red;
    private GameObject Guang_orange;
    private GameObject Guang_yellow;
    private GameObject Guang_green;
    private GameObject Guang_cyne;
    private GameObject Guang_blue;
    private GameObject Guang_purple;
    //标记盒相关
    private GameObject FanDaBiaoJi;//放大镜标记盒
    /// <summary>
    /// Latch set once the helpers have been placed for the current selection, so placement runs
    /// once per drag rather than every frame; cleared on left-mouse release.
    /// </summary>
    private bool SetBiaoJiCam;

    private GameObject WeiTiao;//微调系统
    /// <summary>
    /// Last seen value of RunOptics_S.LightState; LateUpdate compares against it so LightChange
    /// runs only when the switch actually flips.
    /// </summary>
    private bool light_;//光源灯

    private Ray Deng_ray;//光源射出的光线（从方孔中出来的那条）
    /// <summary>
    /// Filled by SettingDeng's raycast and read again by CountZheSheLv for the entry normal, so
    /// CountZheSheLv depends on SettingDeng having just cast Deng_ray.
    /// </summary>
    private RaycastHit Deng_hit;
    private float Dis;//红光与橙光的间距
    private Vector3 HitPoint;//成像面撞击点

    /// <summary>
    /// Working ray and hit reused across CountZheSheLv's loop passes; each pass overwrites them.
    /// </summary>
    private Ray ray;
    private RaycastHit hit;

    private bool Bool_red;
    private bool Bool_orange;
    private bool Bool_yellow;
    private bool Bool_green;
    private bool Bool_cyne;
    private bool Bool_blue;
    private bool Bool_pueple;

    /// <summary>
    /// Object distance in bench units, set in SettingGuangPing as part spacing minus 0.0015; its
    /// sign also picks the ray direction in SettingLaZhu.
    /// </summary>
    private float LaZhu_TuTouJing;//两个物体之间的距离
    private float LaZhu_GuangPing;
    private float ZhuTai_TuTouJingZuo;
    private float ZhuTai_GuangPingZuo;
    /// <summary>
    /// S1_S2_Z receives the average y of a pair of S_1 entries in SettingGuangPing and becomes the
    /// flame's world y.
    /// </summary>
    private float S1_S2_Distance, S1_S2_Z;

    private Ray LaZhu_ray;
    private RaycastHit LaZhu_hit;

    private Ray TuTouJing_ray;
    private RaycastHit TuTouJing_hit;
    /// <summary>
    /// Lens-to-screen spacing scaled by 100, the same unit as WuJu and XiangJu in SettingGuangPing.
    /// </summary>
    private float TuTouJing_GuangPing;
    private bool FindTuTouJing;

    private Ray GuangPing_ray;
    private RaycastHit GuangPing_hit;
    private bool FindGuangPing;

    /// <summary>
    /// Smaller x distance from the screen seat to either JiaoDianSphere; if both distances are
    /// equal it keeps its previous value.
    /// </summary>
    private float Ping_JD_Dis;
    /// <summary>
    /// Loop bound in SettingGuangPing; it grows with the index, so only a null entry ends that
    /// loop.
    /// </summary>
    private int XungHuanNum;

    private Ray ClickRay;
    private RaycastHit ClickHit;

    /// <summary>
    /// Is2D and Is3D record which limit types were last written, so Update rewrites them only when
    /// the camera projection changes.
    /// </summary>
    private bool Is2D;
    private bool Is3D;
    private bool ForstIn;
    /// <summary>
    /// Seconds accumulated in LateUpdate, counted only while below 0.1.
    /// </summary>
    private float JiShi;

    /// <summary>
    /// Bench entry shared with the Lab3D framework; it holds the pose, limits, menu and name used
    /// by every other method here.
    /// </summary>
    private LabObjectOptics labObj;
    private TCControler TC;

    void Awake()
    {
        // Starts in sync with the global light switch so LateUpdate does not fire LightChange on
        // the first frame.
        light_ = RunOptics_S.LightState;
        labObj = new LabObjectOptics();
        labObj.gmeObj = gameObject;
        // ObjNameNO is post-incremented, so the next use below already sees the new counter; e.g.
        // counter 4 gives "Optics4" and leaves 5.
        gameObject.name = "Optics" + Lab3D.ObjNameNO++;//给每个对象取了一个名字
        labObj.name = gameObject.name;

        //光具座命名，与已有对象重名时顺延编号
        int iNameNO = 0;
        labObj.showName = "光具座组" + (Lab3D.ObjNameNO + iNameNO);
        int iObj = 0;
        // After each bump the scan restarts from index 0, so the final name is unique against
        // every entry; e.g. counter 5 with "光具座组5" taken tries "光具座组6" and rescans the whole list.
        while (iObj < Lab3D.labObjs.Count)
        {
            // The reference check skips this bench's own entry so it never collides with itself.
            if (Lab3D.labObjs[iObj] != labObj && labObj.showName == Lab3D.labObjs[iObj].showName)
            {
                iNameNO++;
                labObj.showName = "光具座组" + (Lab3D.ObjNameNO + iNameNO);
                iObj = 0;
            }
            else
            {
                iObj++;
            }
        }

        labObj.parentName = "";
        labObj.prefabName = "GuangJuZuo";
        labObj.type = "OpticsBench";
        labObj.iSelectOrder = 1;

        //光具座的大小和坐标约束
        labObj.position0 = transform.position;
        labObj.eulerAngles0 = transform.eulerAngles;
        labObj.scale0 = transform.localScale;
        labObj.isCastShadows = true;
        labObj.isRigidbody = false;
        // Orthographic camera gets limit type 0 on all three axes and perspective gets 2; Update
        // keeps these in step when the projection changes later.
        if (Camera.main.orthographic)
        {
            labObj.limitPXType = 0;
            labObj.limitPYType = 0;
            labObj.limitPZType = 0;
            Is3D = true;
            Is2D = false;
        }
        else
        {
            labObj.limitPXType = 2;
            labObj.limitPYType = 2;
            labObj.limitPZType = 2;
            Is3D = false;
            Is2D = true;
        }
        // Allowed bench position is the desktop box inset by 1.0 on x, 2.11 on y min and 1.0 on y
        // max, and 1.25 on z.
        labObj.limitMinPosition = new Vector3(
            Lab3D.labScene.desktopMin.x + 1.0f,
            Lab3D.labScene.desktopMin.y + 2.11f,
            Lab3D.labScene.desktopMin.z + 1.25f);
        labObj.limitMaxPosition = new Vector3(
            Lab3D.labScene.desktopMax.x - 1.0f,
            Lab3D.labScene.desktopMax.y - 1.0f,
            Lab3D.labScene.desktopMax.z - 1.25f);
        // Rotation limit type 0 on all axes.
        labObj.limitEXType = 0;
        labObj.limitEYType = 0;
        labObj.limitEZType = 0;

        // Defaults captured from the placed transform; PreparObjDatasForRun copies them back, and
        // the property panel edits them.
        labObj.x0 = gameObject.transform.position.x;
        labObj.y0 = gameObject.transform.position.y;
        labObj.z0 = gameObject.transform.position.z;
        labObj.rx0 = gameObject.transform.eulerAngles.x;
        labObj.ry0 = gameObject.transform.eulerAngles.y;
        labObj.rz0 = gameObject.transform.eulerAngles.z;
        // Scale x, y, z are stored as length, width, height respectively.
        labObj.dLength0 = gameObject.transform.localScale.x;
        labObj.dWidth0 = gameObject.transform.localScale.y;
        labObj.dHeight0 = gameObject.transform.localScale.z;

        labObj.isMenuEnable = true;
        labObj.labMenu = new LabMenu();
        labObj.labMenu.menuPosition = new Vector3(0, 0, 0);
        // Two menu entries, both with state 2; the count must match both array sizes.
        labObj.labMenu.iCount = 2;
        labObj.labMenu.strMenu = new string[2];
        labObj.labMenu.iMenuState = new int[2];
        labObj.labMenu.isShowing = false;
        labObj.labMenu.strMenu[0] = "关闭外罩";
        labObj.labMenu.iMenuState[0] = 2;
        labObj.labMenu.strMenu[1] = "打开外罩";
        labObj.labMenu.iMenuState[1] = 2;
        labObj.settingDialogName = "GuangJuZuoSetting";

        // Added after all fields are filled, so the framework never sees a half-built entry.
        Lab3D.labObjs.Add(labObj);

        // Both helpers start hidden; LateUpdate shows and reparents them when a part is picked.
        FanDaBiaoJi = Lab3D.GetChildGameObjectStartsWith(gameObject, "SetChangJingBiaoJi");
        FanDaBiaoJi.SetActive(false);
        WeiTiao = Lab3D.GetChildGameObjectStartsWith(gameObject, "WeiTiao");
        WeiTiao.SetActive(false);

        Lab3D.TranslateControl tc;

        //GuangYuan
        GuangYuan = Lab3D.GetChildGameObjectStartsWith(gameObject, "G_0");
        GuangYuan.name = "GuangYuan" + Lab3D.ObjNameNO++;
        tc = new Lab3D.TranslateControl();
        tc.gameObject = GuangYuan;
        tc.position = Vector3.zero;
        tc.rotate = new Vector3(90, 0, 0);
        tc.type = 3;
        // Rail parts use x from −0.433 to 0.433 at a fixed height; only the height differs per
        // part.
        tc.lineBegin = new Vector3(-0.433f, 0.3186f, 0);
        tc.lineEnd = new Vector3(0.433f, 0.3186f, 0);
        tc.isCheckMinMax = false;
        Lab3D.tranCtrls.Add(tc);

        //DengJia
        DengJia = Lab3D.GetChildGameObjectStartsWith(gameObject, "G_1");
        DengJia.name = "DengJia" + Lab3D.ObjNameNO++;
        ZhaiFenTou = Lab3D.GetChildGameObjectStartsWith(gameObject, "G_3");
        // The seven coloured rays are children of the bench; SettingDeng repositions them and
        // LightChange sets their alpha.
        Guang_red = Lab3D.GetChildGameObjectStartsWith(gameObject, "Guang_red");
        Guang_orange = Lab3D.GetChildGameObjectStartsWith(gameObject, "Guang_orange");
        Guang_yellow = Lab3D.GetChildGameObjectStartsWith(gameObject, "Guang_yellow");
        Guang_green = Lab3D.GetChildGameObjectStartsWith(gameObject, "Guang_green");
        Guang_cyne = Lab3D.GetChildGameObjectStartsWith(gameObject, "Guang_cyne");
        Guang_blue = Lab3D.GetChildGameObjectStartsWith(gameObject, "Guang_blue");
        Guang_purple = Lab3D.GetChildGameObjectStartsWith(gameObject, "Guang_purple");
        tc = new Lab3D.TranslateControl();
        tc.gameObject = DengJia;
        tc.position = Vector3.zero;
        tc.rotate = new Vector3(90, 0, 0);
        tc.type = 3;
        // DengJia moves along y, from 0 down to −0.78.
        tc.lineBegin = new Vector3(0, 0, 0);
        tc.lineEnd = new Vector3(0, -0.78f, 0);
        tc.isCheckMinMax = false;
        Lab3D.tranCtrls.Add(tc);

        //LaZhu
        LaZhu = Lab3D.GetChildGameObjectStartsWith(gameObject, "G_5");
        // RayStar is fetched here but not read anywhere in this class.
        RayStar = Lab3D.GetChildGameObjectStartsWith(gameObject, "Ray");
        LaZhu.name = "LaZhu" + Lab3D.ObjNameNO++;
        tc = new Lab3D.TranslateControl();
        tc.gameObject = LaZhu;
        tc.position = Vector3.zero;
        tc.rotate = new Vector3(90, 0, 0);
        tc.type = 3;
        tc.lineBegin = new Vector3(-0.433f, 0.2694114f, 0);
        tc.lineEnd = new Vector3(0.433f, 0.2694114f, 0);
        tc.isCheckMinMax = false;
        Lab3D.tranCtrls.Add(tc);

        //ZhuTai
        ZhuTai = Lab3D.GetChildGameObjectStartsWith(gameObject, "G_6");
        ZhuFire = Lab3D.GetChildGameObjectStartsWith(gameObject, "G_7");
        // S1_ and S2_ carry S_1 components whose entry lists SettingGuangPing averages to find the
        // flame height.
        S1_ = Lab3D.GetChildGameObjectStartsWith(gameObject, "S_1");
        S2_ = Lab3D.GetChildGameObjectStartsWith(gameObject, "S_2");
        ZhuTai.name = "ZhuTai" + Lab3D.ObjNameNO++;
        tc = new Lab3D.TranslateControl();
        tc.gameObject = ZhuTai;
        tc.position = Vector3.zero;
        // Seat parts use rotate (0, 90, 0) and move along z within each seat's own range.
        tc.rotate = new Vector3(0, 90, 0);
        tc.type = 3;
        tc.lineBegin = new Vector3(0, 0, 0);
        tc.lineEnd = new Vector3(0, 0, -0.53f);
        tc.isCheckMinMax = false;
        Lab3D.tranCtrls.Add(tc);

        //SanLengJing
        SanLengJing = Lab3D.GetChildGameObjectStartsWith(gameObject, "G_8");
        SanLengJing.name = "SanLengJing" + Lab3D.ObjNameNO++;
        tc = new Lab3D.TranslateControl();
        tc.gameObject = SanLengJing;
        tc.position = Vector3.zero;
        tc.rotate = new Vector3(90, 0, 0);
        tc.type = 3;
        tc.lineBegin = new Vector3(-0.433f, 0.2808f, 0);
        tc.lineEnd = new Vector3(0.433f, 0.2808f, 0);
        tc.isCheckMinMax = false;
        Lab3D.tranCtrls.Add(tc);

        //SanLengJingJia
        SanLengJingJia = Lab3D.GetChildGameObjectStartsWith(gameObject, "J_0");
        SanLengJingJia.name = "SanLengJingJia" + Lab3D.ObjNameNO++;
        tc = new Lab3D.TranslateControl();
        tc.gameObject = SanLengJingJia;
        tc.position = Vector3.zero;
        tc.rotate = new Vector3(0, 90, 0);
        tc.type = 3;
        // This seat's range spans both sides of zero, from −0.48 to 0.129.
        tc.lineBegin = new Vector3(0, 0, -0.48f);
        tc.lineEnd = new Vector3(0, 0, 0.129f);
        tc.isCheckMinMax = false;
        Lab3D.tranCtrls.Add(tc);

        //YiZiBan
        YiZiBan = Lab3D.GetChildGameObjectStartsWith(gameObject, "G_9");
        YiZiBan.name = "YiZiBan" + Lab3D.ObjNameNO++;
        tc = new Lab3D.TranslateControl();
        tc.gameObject = YiZiBan;
        tc.position = Vector3.zero;
        tc.rotate = new Vector3(90, 0, 0);
        tc.type = 3;
        tc.lineBegin = new Vector3(-0.433f, 0.312f, 0);
        tc.lineEnd = new Vector3(0.433f, 0.312f, 0);
        tc.isCheckMinMax = false;
        Lab3D.tranCtrls.Add(tc);

        //YiZiBanZuo
        YiZiBanZuo = Lab3D.GetChildGameObjectStartsWith(gameObject, "J_1");
        YiZiBanZuo.name = "YiZiBanZuo" + Lab3D.ObjNameNO++;
        tc = new Lab3D.TranslateControl();
        tc.gameObject = YiZiBanZuo;
        tc.position = Vector3.zero;
        tc.rotate = new Vector3(0, 90, 0);
        tc.type = 3;
        tc.lineBegin = new Vector3(0, 0, 0);
        tc.lineEnd = new Vector3(0, 0, -0.6f);
        tc.isCheckMinMax = false;
        Lab3D.tranCtrls.Add(tc);

        //ZhaiFengBan
        ZhaiFengBan = Lab3D.GetChildGameObjectStartsWith(gameObject, "G_FengBan");
        ZhaiFengBan.name = "ZhaiFengBan" + Lab3D.ObjNameNO++;
        tc = new Lab3D.TranslateControl();
        tc.gameObject = ZhaiFengBan;
        tc.position = Vector3.zero;
        tc.rotate = new Vector3(90, 0, 0);
        tc.type = 3;
        tc.lineBegin = new Vector3(-0.433f, 0.312f, 0);
        tc.lineEnd = new Vector3(0.433f, 0.312f, 0);
        tc.isCheckMinMax = false;
        Lab3D.tranCtrls.Add(tc);

        //ZhaiFengBanZuo
        ZhaiFengBanZuo = Lab3D.GetChildGameObjectStartsWith(gameObject, "J_FengBan");
        ZhaiFengBanZuo.name = "ZhaiFengBanZuo" + Lab3D.ObjNameNO++;
        tc = new Lab3D.TranslateControl();
        tc.gameObject = ZhaiFengBanZuo;
        tc.position = Vector3.zero;
        tc.rotate = new Vector3(0, 90, 0);
        tc.type = 3;
        tc.lineBegin = new Vector3(0, 0, 0);
        tc.lineEnd = new Vector3(0, 0, -0.608f);
        tc.isCheckMinMax = false;
        Lab3D.tranCtrls.Add(tc);

        //MoShaBoLi
        MoShaBoLi = Lab3D.GetChildGameObjectStartsWith(gameObject, "G_10");
        MoShaBoLi.name = "MoShaBoLi" + Lab3D.ObjNameNO++;
        tc = new Lab3D.TranslateControl();
        tc.gameObject = MoShaBoLi;
        tc.position = Vector3.zero;
        tc.rotate = new Vector3(90, 0, 0);
        tc.type = 3;
        tc.lineBegin = new Vector3(-0.433f, 0.317f, 0);
        tc.lineEnd = new Vector3(0.433f, 0.317f, 0);
        tc.isCheckMinMax = false;
        Lab3D.tranCtrls.Add(tc);

        //MoShaBoLiZuo
        MoShaBoLiZuo = Lab3D.GetChildGameObjectStartsWith(gameObject, "J_3");
        MoShaBoLiZuo.name = "MoShaBoLiZuo" + Lab3D.ObjNameNO++;
        tc = new Lab3D.TranslateControl();
        tc.gameObject = MoShaBoLiZuo;
        tc.position = Vector3.zero;
        tc.rotate = new Vector3(0, 90, 0);
        tc.type = 3;
        tc.lineBegin = new Vector3(0, 0, 0);
        tc.lineEnd = new Vector3(0, 0, -0.64f);
        tc.isCheckMinMax = false;
        Lab3D.tranCtrls.Add(tc);

        //GuangPing
        GuangPing = Lab3D.GetChildGameObjectStartsWith(gameObject, "G_11");
        Ping_ = Lab3D.GetChildGameObjectStartsWith(gameObject, "P_0");
        GuangPing.name = "GuangPing" + Lab3D.ObjNameNO++;
        tc = new Lab3D.TranslateControl();
        tc.gameObject = GuangPing;
        tc.position = Vector3.zero;
        tc.rotate = new Vector3(90, 0, 0);
        tc.type = 3;
        tc.lineBegin = new Vector3(-0.433f, 0.2889f, 0);
        tc.lineEnd = new Vector3(0.433f, 0.2889f, 0);
        tc.isCheckMinMax = false;
        Lab3D.tranCtrls.Add(tc);

        //GuangPingZuo
        GuangPingZuo = Lab3D.GetChildGameObjectStartsWith(gameObject, "J_4");
        HuoMiao = Lab3D.GetChildGameObjectStartsWith(gameObject, "P_5");
        HuoMiaoPlan = Lab3D.GetChildGameObjectStartsWith(gameObject, "P_6");
        // The flame plane and the two disc materials are instanced per renderer and moved to
        // render queue 4000 so their alpha, set in SettingGuangPing, draws after the default
        // queues.
        FireCloneMat = HuoMiaoPlan.GetComponent<MeshRenderer>().material;
        FireCloneMat.renderQueue = 4000;
        FireCloneMatYuanPian = Lab3D.GetChildGameObjectStartsWith(gameObject, "Y_1").GetComponent<MeshRenderer>().material;
        FireCloneMatYuanPian.renderQueue = 4000;
        FireCloneMatYuanPian_ = Lab3D.GetChildGameObjectStartsWith(gameObject, "Y_0").GetComponent<MeshRenderer>().material;//靠砖的圆片的材质
        FireCloneMatYuanPian_.renderQueue = 4000;
        GuangPingZuo.name = "GuangPingZuo" + Lab3D.ObjNameNO++;
        tc = new Lab3D.TranslateControl();
        tc.gameObject = GuangPingZuo;
        tc.position = Vector3.zero;
        tc.rotate = new Vector3(0, 90, 0);
        tc.type = 3;
        // The screen seat range is short, from −0.036 to −0.098 on z.
        tc.lineBegin = new Vector3(0, 0, -0.036f);
        tc.lineEnd = new Vector3(0, 0, -0.098f);
        tc.isCheckMinMax = false;
        Lab3D.tranCtrls.Add(tc);

        //TuTouJing
        TuTouJing = Lab3D.GetChildGameObjectStartsWith(gameObject, "G_12");
        // YuanPian_0 is looked up with the same prefix as TuTouJing, so both fields reference the
        // same child.
        YuanPian_0 = Lab3D.GetChildGameObjectStartsWith(gameObject, "G_12");
        TuTouJing.name = "TuTouJing" + Lab3D.ObjNameNO++;
        tc = new Lab3D.TranslateControl();
        tc.gameObject = TuTouJing;
        tc.position = Vector3.zero;
        tc.rotate = new Vector3(90, 0, 0);
        tc.type = 3;
        tc.lineBegin = new Vector3(-0.433f, 0.2889f, 0);
        tc.lineEnd = new Vector3(0.433f, 0.2889f, 0);
        tc.isCheckMinMax = false;
        Lab3D.tranCtrls.Add(tc);

        //TuTouJingZuo
        TuTouJingZuo = Lab3D.GetChildGameObjectStartsWith(gameObject, "J_5");
        // JingPian is the origin for the lens ray, and the two spheres supply the x positions
        // compared in SettingGuangPing.
        JingPian = Lab3D.GetChildGameObjectStartsWith(gameObject, "G_12_4");
        JiaoDianSphere_0 = Lab3D.GetChildGameObjectStartsWith(gameObject, "G_12_10");
        JiaoDianSphere_1 = Lab3D.GetChildGameObjectStartsWith(gameObject, "G_12_9");
        TuTouJingZuo.name = "TuTouJingZuo" + Lab3D.ObjNameNO++;
        tc = new Lab3D.TranslateControl();
        tc.gameObject = TuTouJingZuo;
        tc.position = Vector3.zero;
        tc.rotate = new Vector3(0, 90, 0);
        tc.type = 3;
        tc.lineBegin = new Vector3(0, 0, 0);
        tc.lineEnd = new Vector3(0, 0, -0.67f);
        tc.isCheckMinMax = false;
        Lab3D.tranCtrls.Add(tc);

        //AoTouJing
        AoTouJing = Lab3D.GetChildGameObjectStartsWith(gameObject, "G_13");
        AoTouJing.name = "AoTouJing" + Lab3D.ObjNameNO++;
        tc = new Lab3D.TranslateControl();
        tc.gameObject = AoTouJing;
        tc.position = Vector3.zero;
        tc.rotate = new Vector3(90, 0, 0);
        tc.type = 3;
        tc.lineBegin = new Vector3(-0.433f, 0.321f, 0);
        tc.lineEnd = new Vector3(0.433f, 0.321f, 0);
        tc.isCheckMinMax = false;
        Lab3D.tranCtrls.Add(tc);

        //AoTouJingZuo
        AoTouJingZuo = Lab3D.GetChildGameObjectStartsWith(gameObject, "J_6");
        AoTouJingZuo.name = "AoTouJingZuo" + Lab3D.ObjNameNO++;
        tc = new Lab3D.TranslateControl();
        tc.gameObject = AoTouJingZuo;
        tc.position = Vector3.zero;
        tc.rotate = new Vector3(0, 90, 0);
        tc.type = 3;
        tc.lineBegin = new Vector3(0, 0, 0);
        tc.lineEnd = new Vector3(0, 0, -0.67f);
        tc.isCheckMinMax = false;
        Lab3D.tranCtrls.Add(tc);
    }


    void Start()
    {
        // Runs before PreparObjDatasForRun, so the first image uses the transform as Awake left
        // it.
        SettingGuangPing();//光屏上的像
        // labObj.x through rz are filled only here, so the variables below must be registered
        // after this call to carry real values.
        PreparObjDatasForRun();

        LabProgram.BL pmBL;

        // Six program variables named showName@x, @y, @z, @rx, @ry, @rz, each starting with the
        // current value as both initial and current value.
        pmBL = new LabProgram.BL();
        pmBL.name = labObj.showName + "@x";
        pmBL.strType = "";
        pmBL.strNote = "摆放在实验的发光光源。";
        pmBL.strInitValue = labObj.x.ToString();
        pmBL.strValue = pmBL.strInitValue;
        LabProgram.BLs.Add(pmBL);

        pmBL = new LabProgram.BL();
        pmBL.name = labObj.showName + "@y";
        pmBL.strType = "";
        pmBL.strNote = "摆放在实验的发光光源。";
        pmBL.strInitValue = labObj.y.ToString();
        pmBL.strValue = pmBL.strInitValue;
        LabProgram.BLs.Add(pmBL);

        pmBL = new LabProgram.BL();
        pmBL.name = labObj.showName + "@z";
        pmBL.strType = "";
        pmBL.strNote = "摆放在实验的发光光源。";
        pmBL.strInitValue = labObj.z.ToString();
        pmBL.strValue = pmBL.strInitValue;
        LabProgram.BLs.Add(pmBL);

        pmBL = new LabProgram.BL();
        pmBL.name = labObj.showName + "@rx";
        pmBL.strType = "";
        pmBL.strNote = "摆放在实验的发光光源。";
        pmBL.strInitValue = labObj.rx.ToString();
        pmBL.strValue = pmBL.strInitValue;
        LabProgram.BLs.Add(pmBL);

        pmBL = new LabProgram.BL();
        pmBL.name = labObj.showName + "@ry";
        pmBL.strType = "";
        pmBL.strNote = "摆放在实验的发光光源。";
        pmBL.strInitValue = labObj.ry.ToString();
        pmBL.strValue = pmBL.strInitValue;
        LabProgram.BLs.Add(pmBL);

        pmBL = new LabProgram.BL();
        pmBL.name = labObj.showName + "@rz";
        pmBL.strType = "";
        pmBL.strNote = "摆放在实验的发光光源。";
        pmBL.strInitValue = labObj.rz.ToString();
        pmBL.strValue = pmBL.strInitValue;
        LabProgram.BLs.Add(pmBL);
    }

    //切换2D/3D视图时调整光具座的移动限制
    void Update()
    {
        // Only a change of projection rewrites the limits; the flags prevent repeating the write
        // every frame.
        if (!Camera.main.orthographic)
        {
            if (Is3D)
            {
                labObj.limitPXType = 2;
                labObj.limitPYType = 2;
                labObj.limitPZType = 2;
                Is3D = false;
                Is2D = true;
            }
        }
        else if (Is2D)
        {
            labObj.limitPXType = 0;
            labObj.limitPYType = 0;
            labObj.limitPZType = 0;
            Is3D = true;
            Is2D = false;
        }
        // Clamps the bench pose and velocity against labObj's limits every frame, after any limit
        // change above.
        Lab3D.FixPosition(labObj);
        Lab3D.FixVelocity(labObj);
    }

    void LateUpdate()
    {
        // Counts up until 0.1 seconds have passed; once past, the block stops running.
        if (JiShi < 0.1f)
        {
            JiShi += Time.deltaTime;
            if (JiShi == 0.08f)
            {
                SettingGuangPing();
            }
        }

        //光源开关状态变化时刷新光线
        if (RunOptics_S.LightState != light_)
        {
            light_ = RunOptics_S.LightState;
            LightChange();
        }

        // Branches below are checked in order and only the first part found on this layer is
        // handled, so GuangYuan wins over LaZhu and so on down to AoTouJing.
        int OpticsLayer = LayerMask.NameToLayer("Optics3D");
        GameObject FindObj;

        if (GuangYuan.layer == OpticsLayer || DengJia.layer == OpticsLayer)
        {
            //灯具监听
            if (!SetBiaoJiCam)
            {
                SelectedObj = GuangYuan;
                if (!WeiTiao.activeSelf)
                {
                    WeiTiao.SetActive(true);
                }
                // Helpers are placed at the part's world x with fixed world y and z, then parented
                // so they follow the part while it is dragged.
                WeiTiao.transform.position = new Vector3(GuangYuan.transform.position.x, 0.156f, -0.075f);
                WeiTiao.transform.SetParent(GuangYuan.transform);
                if (!FanDaBiaoJi.activeSelf)
                {
                    FanDaBiaoJi.SetActive(true);
                }
                FanDaBiaoJi.transform.position = new Vector3(GuangYuan.transform.position.x, 0.076f, -0.0936f);
                FanDaBiaoJi.transform.SetParent(GuangYuan.transform);
                SetBiaoJiCam = true;
            }
            // The prism result is recomputed only while the mouse moves, and only when the prism
            // and a screen or frosted glass are active.
            if (SanLengJing.activeSelf && (GuangPing.activeSelf || MoShaBoLi.activeSelf))
            {
                if (Input.GetAxis("Mouse X") != 0 || Input.GetAxis("Mouse Y") != 0)
                {
                    SettingDeng();
                }
            }
        }
        else if (LaZhu.layer == OpticsLayer || ZhuTai.layer == OpticsLayer)
        {
            //拉珠监听
            if (!SetBiaoJiCam)
            {
                SelectedObj = LaZhu;
                if (!WeiTiao.activeSelf)
                {
                    WeiTiao.SetActive(true);
                }
                WeiTiao.transform.position = new Vector3(LaZhu.transform.position.x, 0.156f, -0.075f);
                WeiTiao.transform.SetParent(LaZhu.transform);
                if (!FanDaBiaoJi.activeSelf)
                {
                    FanDaBiaoJi.SetActive(true);
                }
                FanDaBiaoJi.transform.position = new Vector3(LaZhu.transform.position.x, 0.076f, -0.0936f);
                FanDaBiaoJi.transform.SetParent(LaZhu.transform);
                SetBiaoJiCam = true;
            }
            // Moving LaZhu while the lens and a screen or frosted glass are active redraws the
            // image.
            if (TuTouJing.activeSelf && (GuangPing.activeSelf || MoShaBoLi.activeSelf))
            {
                if (Input.GetAxis("Mouse X") != 0 || Input.GetAxis("Mouse Y") != 0)
                {
                    SettingGuangPing();
                }
            }
        }
        else if (SanLengJing.layer == OpticsLayer)
        {
            //三棱镜监听
            if (!SetBiaoJiCam)
            {
                SelectedObj = SanLengJing;
                if (!WeiTiao.activeSelf)
                {
                    WeiTiao.SetActive(true);
                }
                WeiTiao.transform.position = new Vector3(SanLengJing.transform.position.x, 0.156f, -0.075f);
                WeiTiao.transform.SetParent(SanLengJing.transform);
                if (!FanDaBiaoJi.activeSelf)
                {
                    FanDaBiaoJi.SetActive(true);
                }
                // Marker placement here uses the framework's last-selected object found by name
                // rather than the prism itself.
                FindObj = GameObject.Find(Lab3D.lastSelectedGmeObjName);
                FanDaBiaoJi.transform.position = new Vector3(FindObj.transform.position.x, 0.076f, -0.0936f);
                FanDaBiaoJi.transform.SetParent(FindObj.transform);
                SetBiaoJiCam = true;
            }
        }
        else if (YiZiBan.layer == OpticsLayer)
        {
            //Y字板监听
            if (!SetBiaoJiCam)
            {
                if (!FanDaBiaoJi.activeSelf)
                {
                    FanDaBiaoJi.SetActive(true);
                }
                FindObj = GameObject.Find(Lab3D.lastSelectedGmeObjName);
                FanDaBiaoJi.transform.position = new Vector3(FindObj.transform.position.x, 0.076f, -0.0936f);
                FanDaBiaoJi.transform.SetParent(FindObj.transform);
                SetBiaoJiCam = true;
            }
        }
        else if (ZhaiFengBan.layer == OpticsLayer)
        {
            //窄缝板监听
            if (!SetBiaoJiCam)
            {
                if (!FanDaBiaoJi.activeSelf)
                {
                    FanDaBiaoJi.SetActive(true);
                }
                FindObj = GameObject.Find(Lab3D.lastSelectedGmeObjName);
                FanDaBiaoJi.transform.position = new Vector3(FindObj.transform.position.x, 0.076f, -0.0936f);
                FanDaBiaoJi.transform.SetParent(FindObj.transform);
                SetBiaoJiCam = true;
            }
        }
        else if (MoShaBoLi.layer == OpticsLayer)
        {
            //磨砂玻璃监听
            if (!SetBiaoJiCam)
            {
                SelectedObj = MoShaBoLi;
                if (!WeiTiao.activeSelf)
                {
                    WeiTiao.SetActive(true);
                }
                WeiTiao.transform.position = new Vector3(MoShaBoLi.transform.position.x, 0.156f, -0.075f);
                WeiTiao.transform.SetParent(MoShaBoLi.transform);
                if (!FanDaBiaoJi.activeSelf)
                {
                    FanDaBiaoJi.SetActive(true);
                }
                FindObj = GameObject.Find(Lab3D.lastSelectedGmeObjName);
                FanDaBiaoJi.transform.position = new Vector3(FindObj.transform.position.x, 0.076f, -0.0936f);
                FanDaBiaoJi.transform.SetParent(MoShaBoLi.transform);
                SetBiaoJiCam = true;
            }
        }
        else if (GuangPing.layer == OpticsLayer || GuangPingZuo.layer == OpticsLayer)
        {
            //光屏监听
            if (!SetBiaoJiCam)
            {
                SelectedObj = GuangPing;
                if (!WeiTiao.activeSelf)
                {
                    WeiTiao.SetActive(true);
                }
                WeiTiao.transform.position = new Vector3(GuangPing.transform.position.x, 0.156f, -0.075f);
                WeiTiao.transform.SetParent(GuangPing.transform);
                if (!FanDaBiaoJi.activeSelf)
                {
                    FanDaBiaoJi.SetActive(true);
                }
                FanDaBiaoJi.transform.position = new Vector3(GuangPing.transform.position.x, 0.076f, -0.0936f);
                FanDaBiaoJi.transform.SetParent(GuangPing.transform);
                SetBiaoJiCam = true;
            }
            // Moving the screen updates the lens image when the lens path is active; otherwise it
            // falls back to the prism path if the source and prism are active.
            if (Input.GetAxis("Mouse X") != 0 || Input.GetAxis("Mouse Y") != 0)
            {
                if (TuTouJing.activeSelf && (GuangPing.activeSelf || MoShaBoLi.activeSelf))
                {
                    SettingGuangPing();
                }
                else if (GuangYuan.activeSelf && SanLengJing.activeSelf)
                {
                    SettingDeng();
                }
            }
        }
        else if (TuTouJing.layer == OpticsLayer || TuTouJingZuo.layer == OpticsLayer)
        {
            //凸透镜监听
            if (!SetBiaoJiCam)
            {
                SelectedObj = TuTouJing;
                if (!WeiTiao.activeSelf)
                {
                    WeiTiao.SetActive(true);
                }
                WeiTiao.transform.position = new Vector3(TuTouJing.transform.position.x, 0.156f, -0.075f);
                WeiTiao.transform.SetParent(TuTouJing.transform);
                if (!FanDaBiaoJi.activeSelf)
                {
                    FanDaBiaoJi.SetActive(true);
                }
                FanDaBiaoJi.transform.position = new Vector3(TuTouJing.transform.position.x, 0.076f, -0.0936f);
                FanDaBiaoJi.transform.SetParent(TuTouJing.transform);
                SetBiaoJiCam = true;
            }
            if (LaZhu.activeSelf && (GuangPing.activeSelf || MoShaBoLi.activeSelf))
            {
                if (Input.GetAxis("Mouse X") != 0 || Input.GetAxis("Mouse Y") != 0)
                {
                    SettingGuangPing();
                }
            }
        }
        else if (AoTouJing.layer == OpticsLayer)
        {
            //凹透镜监听
            if (!SetBiaoJiCam)
            {
                if (!FanDaBiaoJi.activeSelf)
                {
                    FanDaBiaoJi.SetActive(true);
                }
                FindObj = GameObject.Find(Lab3D.lastSelectedGmeObjName);
                FanDaBiaoJi.transform.position = new Vector3(FindObj.transform.position.x, 0.076f, -0.0936f);
                FanDaBiaoJi.transform.SetParent(FindObj.transform);
                SetBiaoJiCam = true;
            }
        }

        //松开鼠标后允许重新定位标记盒
        if (Lab3D.lastSelectedGmeObjName != null && Input.GetMouseButtonUp(0) && SetBiaoJiCam)
        {
            SetBiaoJiCam = false;
        }

        //微调按钮
        if (Input.GetMouseButtonDown(0))
        {
            ClickRay = Camera.main.ScreenPointToRay(Input.mousePosition);
            if (Physics.Raycast(ClickRay, out ClickHit))
            {
                if (ClickHit.collider.name == "WeiTiao_Jia")
                {
                    SelectedObj.transform.Translate(0.001f, 0f, 0f, Space.Self);
                    SettingGuangPing();
                }
                else if (ClickHit.collider.name == "WeiTiao_Jian")
                {
                    SelectedObj.transform.Translate(-0.001f, 0f, 0f, Space.Self);
                    SettingGuangPing();
                }
            }
        }
    }

    /// <summary>
    /// Restores the working values from the stored defaults and writes them back to the transform.
    /// The scale is applied as (length, width, height), matching how Awake read x, y, z into
    /// length, width, height.
    /// </summary>
    public virtual void PreparObjDatasForRun()//取默认值的初始化
    {
        labObj.x = labObj.x0;
        labObj.y = labObj.y0;
        labObj.z = labObj.z0;
        labObj.rx = labObj.rx0;
        labObj.ry = labObj.ry0;
        labObj.rz = labObj.rz0;
        labObj.dLength = labObj.dLength0;
        labObj.dHeight = labObj.dHeight0;
        labObj.dWidth = labObj.dWidth0;
        gameObject.transform.position = new Vector3((float)labObj.x, (float)labObj.y, (float)labObj.z);
        gameObject.transform.eulerAngles = new Vector3((float)labObj.rx, (float)labObj.ry, (float)labObj.rz);
        gameObject.transform.localScale = new Vector3((float)labObj.dLength, (float)labObj.dWidth, (float)labObj.dHeight);
    }

    /// <summary>
    /// The reverse of PreparObjDatasForRun: stores the live position and rotation as the new
    /// defaults, leaving scale untouched.
    /// </summary>
    public virtual void DealObjDatasInUpdate_RuningAndPause()
    {
        labObj.x0 = gameObject.transform.position.x;
        labObj.y0 = gameObject.transform.position.y;
        labObj.z0 = gameObject.transform.position.z;
        labObj.rx0 = gameObject.transform.eulerAngles.x;
        labObj.ry0 = gameObject.transform.eulerAngles.y;
        labObj.rz0 = gameObject.transform.eulerAngles.z;
    }

    void SetPropertyPanel()
    {
        // Builds the panel list in a fixed order; ApplyPropertyPanel reads it back by index, so
        // any entry added, removed or reordered here must be mirrored there.
        Lab3D.propertySets.Clear();
        Lab3D.rectPropertyRect = new Rect(0, 0, 450, 356);
        Lab3D.PropertyContentHeight = 300;
        Lab3D.isPropertySetsFormHasInitButton = false;
        Lab3D.isPropertySetsFormHasBLButton = false;
        PropertySet propertySet;

        propertySet = new PropertySet();
        propertySet.strName = "";
        propertySet.strCenter = "基本属性";
        propertySet.strType = "title";
        Lab3D.propertySets.Add(propertySet);

        propertySet = new PropertySet();
        propertySet.strName = "名称";
        propertySet.strEnd = "";
        propertySet.strType = "string";
        propertySet.strPlaceholder = "";
        propertySet.strProperty = labObj.showName;
        propertySet.isStrCannotEmpty = true;
        propertySet.isNameOrder = true;
        Lab3D.propertySets.Add(propertySet);

        propertySet = new PropertySet();
        propertySet.strType = "line";
        Lab3D.propertySets.Add(propertySet);

        propertySet = new PropertySet();
        propertySet.strName = "";
        propertySet.strCenter = "位置";
        propertySet.strType = "title";
        Lab3D.propertySets.Add(propertySet);

        propertySet = new PropertySet();
        propertySet.strName = "x坐标";
        propertySet.strPlaceholder = "";
        // Each value is formatted with Lab3D.strNumberRule and parsed back, so the panel shows the
        // rounded form of the stored default.
        propertySet.dProperty = double.Parse(labObj.x0.ToString(Lab3D.strNumberRule));
        propertySet.strType = "double";
        // x is bounded to [−1, 1] inclusive, y to [0, 1], z to [−0.75, 0.75], and each rotation to
        // [−360, 360].
        propertySet.dmax = 1;
        propertySet.isdmaxInclude = true;
        propertySet.dmin = -1;
        propertySet.isdminInclude = true;
        propertySet.isdMinMax = true;
        propertySet.strEnd = "元";
        propertySet.isStrCannotEmpty = true;
        Lab3D.propertySets.Add(propertySet);

        propertySet = new PropertySet();
        propertySet.strName = "y坐标";
        propertySet.strPlaceholder = "";
        propertySet.dProperty = double.Parse(labObj.y0.ToString(Lab3D.strNumberRule));
        propertySet.strType = "double";
        propertySet.dmax = 1;
        propertySet.isdmaxInclude = true;
        propertySet.dmin = 0;
        propertySet.isdminInclude = true;
        propertySet.isdMinMax = true;
        propertySet.strEnd = "元";
        propertySet.isStrCannotEmpty = true;
        Lab3D.propertySets.Add(propertySet);

        propertySet = new PropertySet();
        propertySet.strName = "z坐标";
        propertySet.strPlaceholder = "";
        propertySet.dProperty = double.Parse(labObj.z0.ToString(Lab3D.strNumberRule));
        propertySet.strType = "double";
        propertySet.dmax = 0.75;
        propertySet.isdmaxInclude = true;
        propertySet.dmin = -0.75;
        propertySet.isdminInclude = true;
        propertySet.isdMinMax = true;
        propertySet.strEnd = "元";
        propertySet.isStrCannotEmpty = true;
        Lab3D.propertySets.Add(propertySet);

        propertySet = new PropertySet();
        propertySet.strName = "";
        propertySet.strCenter = "旋转";
        propertySet.strType = "title";
        Lab3D.propertySets.Add(propertySet);

        propertySet = new PropertySet();
        propertySet.strName = "x轴旋转角度";
        propertySet.strPlaceholder = "";
        propertySet.dProperty = double.Parse(labObj.rx0.ToString(Lab3D.strNumberRule));
        propertySet.strType = "double";
        propertySet.dmax = 360;
        propertySet.isdmaxInclude = true;
        propertySet.dmin = -360;
        propertySet.isdminInclude = true;
        propertySet.isdMinMax = true;
        propertySet.strEnd = "度";
        propertySet.isStrCannotEmpty = true;
        Lab3D.propertySets.Add(propertySet);

        propertySet = new PropertySet();
        propertySet.strName = "y轴旋转角度";
        propertySet.strPlaceholder = "";
        propertySet.dProperty = double.Parse(labObj.ry0.ToString(Lab3D.strNumberRule));
        propertySet.strType = "double";
        propertySet.dmax = 360;
        propertySet.isdmaxInclude = true;
        propertySet.dmin = -360;
        propertySet.isdminInclude = true;
        propertySet.isdMinMax = true;
        propertySet.strEnd = "度";
        propertySet.isStrCannotEmpty = true;
        Lab3D.propertySets.Add(propertySet);

        propertySet = new PropertySet();
        propertySet.strName = "z轴旋转角度";
        propertySet.strPlaceholder = "";
        propertySet.dProperty = double.Parse(labObj.rz0.ToString(Lab3D.strNumberRule));
        propertySet.strType = "double";
        propertySet.dmax = 360;
        propertySet.isdmaxInclude = true;
        propertySet.dmin = -360;
        propertySet.isdminInclude = true;
        propertySet.isdMinMax = true;
        propertySet.strEnd = "度";
        propertySet.isStrCannotEmpty = true;
        Lab3D.propertySets.Add(propertySet);
    }

    /// <summary>
    /// Walks the list built by SetPropertyPanel by index: 0 title, 1 name, 2 line, 3 title, 4–6
    /// x/y/z, 7 title, 8–10 rotations; the bare increments skip the title and line rows.
    /// </summary>
    void ApplyPropertyPanel()
    {
        int iNo = 0;
        iNo++;
        labObj.showName = Lab3D.propertySets[iNo++].strProperty;
        iNo++;
        iNo++;
        labObj.x0 = Lab3D.propertySets[iNo++].dProperty;
        labObj.y0 = Lab3D.propertySets[iNo++].dProperty;
        labObj.z0 = Lab3D.propertySets[iNo++].dProperty;
        iNo++;
        labObj.rx0 = Lab3D.propertySets[iNo++].dProperty;
        labObj.ry0 = Lab3D.propertySets[iNo++].dProperty;
        labObj.rz0 = Lab3D.propertySets[iNo++].dProperty;

        // Writes the new defaults straight to the transform.
        PreparObjDatasForRun();
    }

    //光源经三棱镜色散
    public void SettingDeng()
    {
        // Needs the source, prism and screen all active; the cast starts at ZhaiFenTou along its
        // forward axis.
        if (GuangYuan.activeSelf && SanLengJing.activeSelf && GuangPing.activeSelf)
        {
            Deng_ray = new Ray(ZhaiFenTou.transform.position, ZhaiFenTou.transform.forward);
            Debug.DrawRay(ZhaiFenTou.transform.position, ZhaiFenTou.transform.forward * 100, Color.blue);
            if (Physics.Raycast(Deng_ray, out Deng_hit))
            {
                // Only a hit whose parent is named "G_12_5" continues; any other hit leaves the
                // coloured rays where they were.
                if (Deng_hit.collider.gameObject.transform.parent.name == "G_12_5")
                {
                    HitPoint = Deng_hit.point;
                    // Each colour uses its own index, from 1.28 to 1.34 in 0.01 steps; a larger
                    // index bends the ray more at entry, so the seven landing points spread apart.
                    Guang_red.transform.position = CountZheSheLv(HitPoint, 1.28f);
                    Guang_orange.transform.position = CountZheSheLv(HitPoint, 1.29f);
                    // The width update is skipped when either red or orange has that exact local
                    // x.
                    if (Guang_red.transform.localPosition.x != -6813.011f && Guang_orange.transform.localPosition.x != -6813.011f)
                    {
                        // Red and orange are each scaled on x to half their spacing; e.g. a
                        // spacing of 0.02 gives an x scale of 0.01 to both.
                        Dis = Vector3.Distance(Guang_red.transform.position, Guang_orange.transform.position);
                        Guang_red.transform.localScale = new Vector3(Dis / 2, Guang_red.transform.localScale.y, Guang_red.transform.localScale.z);
                        Guang_orange.transform.localScale = new Vector3(Dis / 2, Guang_orange.transform.localScale.y, Guang_orange.transform.localScale.z);
                    }
                    Guang_yellow.transform.position = CountZheSheLv(HitPoint, 1.3f);
                    Guang_green.transform.position = CountZheSheLv(HitPoint, 1.31f);
                    Guang_cyne.transform.position = CountZheSheLv(HitPoint, 1.32f);
                    Guang_blue.transform.position = CountZheSheLv(HitPoint, 1.33f);
                    Guang_purple.transform.position = CountZheSheLv(HitPoint, 1.34f);
                }
            }
        }
    }
    //设置激光（手动拨动拉珠产生平行光）
    public void SettingLaZhu()
    {
        if (LaZhu.activeSelf && TuTouJing.activeSelf && GuangPing.activeSelf)
        {
            // Casts to the right when the stored distance is negative and to the left when
            // positive; at exactly zero the previous ray is reused.
            if (LaZhu_TuTouJing < 0)
            {
                LaZhu_ray = new Ray(ZhuFire.transform.position, ZhuFire.transform.right);
            }
            else if (LaZhu_TuTouJing > 0)
            {
                LaZhu_ray = new Ray(ZhuFire.transform.position, -ZhuFire.transform.right);
            }

            if (Physics.Raycast(LaZhu_ray, out LaZhu_hit))
            {
                // FindTuTouJing is true only when the first collider hit is named "G_14"; a miss
                // or any other collider clears it.
                FindTuTouJing = LaZhu_hit.collider.name == "G_14";
            }
            else
            {
                FindTuTouJing = false;
            }
        }
    }

    public void SettingTuTouJing()
    {
        // Runs only after SettingLaZhu has found "G_14"; the sign of TuTouJing_GuangPing picks up
        // or down along JingPian's axis.
        if (FindTuTouJing)
        {
            if (TuTouJing_GuangPing > 0)
            {
                TuTouJing_ray = new Ray(JingPian.transform.position, JingPian.transform.up);
            }
            else if (TuTouJing_GuangPing < 0)
            {
                TuTouJing_ray = new Ray(JingPian.transform.position, -JingPian.transform.up);
            }

            if (Physics.Raycast(TuTouJing_ray, out TuTouJing_hit))
            {
                // FindGuangPing is true only when the lens ray first hits "S_0".
                FindGuangPing = TuTouJing_hit.collider.name == "S_0";
            }
            else
            {
                FindGuangPing = false;
            }
        }
    }

    //凸透镜在光屏上成像
    public void SettingGuangPing()
    {
        // Starting with a bound of 1 and growing it each pass makes this loop run until either S_1
        // list has null at the current index; S1_S2_Z keeps the average y of the last non-null
        // pair.
        XungHuanNum = 1;
        int iNo = 0;
        while (iNo < XungHuanNum)
        {
            if (S1_.GetComponent<S_1>().S1_[iNo] == null || S2_.GetComponent<S_1>().S1_[iNo] == null)
            {
                break;
            }
            S1_S2_Z = (S1_.GetComponent<S_1>().S1_[iNo].transform.position.y + S2_.GetComponent<S_1>().S1_[iNo].transform.position.y) / 2;
            XungHuanNum++;
            iNo++;
        }

        //拉珠、凸透镜、光屏需按顺序摆放
        bool ShunXu = (LaZhu.transform.localPosition.x < TuTouJing.transform.localPosition.x && TuTouJing.transform.localPosition.x < GuangPing.transform.localPosition.x)
            || (LaZhu.transform.localPosition.x > TuTouJing.transform.localPosition.x && TuTouJing.transform.localPosition.x > GuangPing.transform.localPosition.x);
        if (!ShunXu)
        {
            return;
        }

        // Object distance is the spacing minus 0.0015; e.g. spacing 0.2 gives 0.1985 and a WuJu of
        // 19.85.
        LaZhu_TuTouJing = Vector3.Distance(LaZhu.transform.localPosition, TuTouJing.transform.localPosition) - 0.0015f;
        TuTouJing_GuangPing = Vector3.Distance(TuTouJing.transform.localPosition, GuangPing.transform.localPosition) * 100;

        float WuJu = LaZhu_TuTouJing * 100;//物距
        // At or below 10.7 the flame is hidden and the method ends; above it, the flame is shown
        // at the S_1 average height.
        if (WuJu <= 10.7f)
        {
            //物体在焦点以内不成实像
            HuoMiao.SetActive(false);
        }
        else if (WuJu > 10.7f)
        {
            HuoMiao.SetActive(true);
            HuoMiao.transform.position = new Vector3(HuoMiao.transform.position.x, S1_S2_Z, HuoMiao.transform.position.z);
            HuoMiao.transform.localEulerAngles = new Vector3(0, 180, 90);
            // Thin-lens form v = f·u/(u−f) with 10.5 as f; e.g. WuJu 19.85 gives 10.5·19.85/9.35 ≈
            // 22.29, and WuJu 21 gives 21.
            float XiangJu = 10.5f * WuJu / (WuJu - 10.5f);//像距
            float Dis_0 = Mathf.Abs(GuangPingZuo.transform.position.x - JiaoDianSphere_0.transform.position.x);
            float Dis_1 = Mathf.Abs(GuangPingZuo.transform.position.x - JiaoDianSphere_1.transform.position.x);
            if (Dis_0 > Dis_1)
            {
                Ping_JD_Dis = Dis_1;
            }
            else if (Dis_1 > Dis_0)
            {
                Ping_JD_Dis = Dis_0;
            }
            // Flame size follows the screen seat's distance to the nearer sphere; e.g. distances
            // 0.05 and 0.03 give a scale of 0.3 on x and z.
            HuoMiao.transform.localScale = new Vector3(Ping_JD_Dis * 10, 1, Ping_JD_Dis * 10);

            // Cha is how far the screen sits past (positive) or short of (negative) the image
            // distance; zero gives the strongest flame alpha, 30/255.
            float Cha = TuTouJing_GuangPing - XiangJu;
            // Near range: with Cha 2 the flame alpha is (30−10)/255 = 20/255 and each disc gets
            // 2·28/20/255 = 2.8/255, so the flame fades and the discs brighten as the screen moves
            // off focus.
            if (WuJu <= 21.2f)
            {
                if (Cha > 0)
                {
                    FireCloneMat.SetColor("_Color", new Color(1, 1, 1, (30 - Cha * 5) / 255));
                    FireCloneMatYuanPian.SetColor("_Color", new Color(1, 1, 1, Cha * (30 - Cha) / 20 / 255));
                    FireCloneMatYuanPian_.SetColor("_Color", new Color(1, 1, 1, Cha * (30 - Cha) / 20 / 255));
                }
                else
                {
                    // Screen short of the image: the flame uses |Cha| the same way, and the discs
                    // use XiangJu minus the screen distance, which equals −Cha, divided by 5.
                    FireCloneMat.SetColor("_Color", new Color(1, 1, 1, (30 - Mathf.Abs(Cha) * 5) / 255));
                    FireCloneMatYuanPian.SetColor("_Color", new Color(1, 1, 1, (XiangJu - TuTouJing_GuangPing) * (30 - Mathf.Abs(Cha)) / 5 / 255));
                    FireCloneMatYuanPian_.SetColor("_Color", new Color(1, 1, 1, (XiangJu - TuTouJing_GuangPing) * (30 - Mathf.Abs(Cha)) / 5 / 255));
                }
            }
            else
            {
                // Far range: a positive Cha fades the flame more slowly (1.5 per unit instead of
                // 5); e.g. Cha 4 gives (30−6)/255 = 24/255, and the near-lens disc alpha uses
                // 1.5·Cha while the other keeps the near-range formula.
                if (Cha > 0)
                {
                    FireCloneMat.SetColor("_Color", new Color(1, 1, 1, (30 - Cha * 1.5f) / 255));
                    FireCloneMatYuanPian.SetColor("_Color", new Color(1, 1, 1, Cha * (30 - Cha * 1.5f) / 20 / 255));
                    FireCloneMatYuanPian_.SetColor("_Color", new Color(1, 1, 1, Cha * (30 - Cha) / 20 / 255));
                }
                else
                {
                    FireCloneMat.SetColor("_Color", new Color(1, 1, 1, (30 - Mathf.Abs(Cha) * 5) / 255));
                    FireCloneMatYuanPian.SetColor("_Color", new Color(1, 1, 1, (XiangJu - TuTouJing_GuangPing) * (30 - Mathf.Abs(Cha)) / 5 / 255));
                    FireCloneMatYuanPian_.SetColor("_Color", new Color(1, 1, 1, (XiangJu - TuTouJing_GuangPing) * (30 - Mathf.Abs(Cha)) / 5 / 255));
                }
            }
        }
    }

    //计算光线经三棱镜两次折射后在光屏上的落点
    public Vector3 CountZheSheLv(Vector3 Point, float N)
    {
        // Traces one coloured ray by Snell's law through the prism; pass 0 refracts in at Point,
        // pass 1 either refracts out at "G_14_MoShaMian" or lands on "S_0", and pass 2 looks for
        // "S_0" after the exit; any miss or other collider returns (1000, 1000, 1000).
        float ZheSheLv, RotateAngle;
        Vector3 rayDirection, M;

        for (int iCount = 0; iCount < 3; iCount++)
        {
            if (iCount == 0)
            {
                //射入三棱镜
                Vector3 N1 = ZhaiFenTou.transform.position - Point;
                // N1 points from Point back to the source, so its angle to the hit normal is the
                // angle of incidence; the refracted angle is asin(sin θ / N), e.g. θ 30° with N
                // 1.3 gives about 22.62°, and the ray turns by the 7.38° difference.
                ZheSheLv = Mathf.Asin(Mathf.Sin(Vector3.Angle(N1, Deng_hit.normal) * Mathf.Deg2Rad) / N) * Mathf.Rad2Deg;
                RotateAngle = Vector3.Angle(N1, Deng_hit.normal) - ZheSheLv;
                // Starts from the incoming direction and rotates toward the inward normal by that
                // difference.
                rayDirection = Vector3.RotateTowards(-N1, -Deng_hit.normal, RotateAngle * Mathf.Deg2Rad, 0);
                // The new origin sits 0.0001 past the entry point along the incoming ray so the
                // next cast does not hit the entry face again.
                M = Deng_ray.GetPoint(Vector3.Distance(ZhaiFenTou.transform.position, Point) + 0.0001f);
                ray = new Ray(M, rayDirection);
                Debug.DrawRay(M, rayDirection * 100, Color.yellow);
            }
            else
            {
                if (!Physics.Raycast(ray, out hit))
                {
                    return new Vector3(1000, 1000, 1000);
                }
                if (hit.collider.name == "G_14_MoShaMian")
                {
                    //从三棱镜射出
                    Vector3 M1 = Point - hit.point;
                    // M1 points from the exit point back to the entry point; leaving glass, the
                    // exit angle is asin(sin θ · N) and the ray rotates away by exit angle minus
                    // incidence, toward the outward normal.
                    RotateAngle = Mathf.Asin(Mathf.Sin(Vector3.Angle(M1, hit.normal) * Mathf.Deg2Rad) * N) * Mathf.Rad2Deg - Vector3.Angle(M1, hit.normal);
                    rayDirection = Vector3.RotateTowards(-M1, hit.normal, RotateAngle * Mathf.Deg2Rad, 0);
                    // Starting a hair past the exit point keeps the next cast from hitting the
                    // exit face.
                    M = ray.GetPoint(Vector3.Distance(Point, hit.point) + 0.0001f);
                    ray = new Ray(M, rayDirection);
                    Debug.DrawRay(M, rayDirection * 100, Color.red);
                }
                else if (hit.collider.name == "S_0")
                {
                    // The screen hit point becomes the coloured ray's world position in
                    // SettingDeng.
                    return hit.point;
                }
                else
                {
                    return new Vector3(1000, 1000, 1000);
                }
            }
        }

        return new Vector3(1000, 1000, 1000);
    }

    public void LightChange()
    {
        // Light on sets all seven rays to alpha 15/255 and light off sets them to 60/255; colour
        // channels stay white.
        if (light_)
        {
            Guang_red.GetComponent<MeshRenderer>().material.SetColor("_Color", new Color(1, 1, 1, 15f / 255f));
            Guang_orange.GetComponent<MeshRenderer>().material.SetColor("_Color", new Color(1, 1, 1, 15f / 255f));
            Guang_yellow.GetComponent<MeshRenderer>().material.SetColor("_Color", new Color(1, 1, 1, 15f / 255f));
            Guang_green.GetComponent<MeshRenderer>().material.SetColor("_Color", new Color(1, 1, 1, 15f / 255f));
            Guang_cyne.GetComponent<MeshRenderer>().material.SetColor("_Color", new Color(1, 1, 1, 15f / 255f));
            Guang_blue.GetComponent<MeshRenderer>().material.SetColor("_Color", new Color(1, 1, 1, 15f / 255f));
            Guang_purple.GetComponent<MeshRenderer>().material.SetColor("_Color", new Color(1, 1, 1, 15f / 255f));
        }
        else
        {
            Guang_red.GetComponent<MeshRenderer>().material.SetColor("_Color", new Color(1, 1, 1, 60f / 255f));
            Guang_orange.GetComponent<MeshRenderer>().material.SetColor("_Color", new Color(1, 1, 1, 60f / 255f));
            Guang_yellow.GetComponent<MeshRenderer>().material.SetColor("_Color", new Color(1, 1, 1, 60f / 255f));
            Guang_green.GetComponent<MeshRenderer>().material.SetColor("_Color", new Color(1, 1, 1, 60f / 255f));
            Guang_cyne.GetComponent<MeshRenderer>().material.SetColor("_Color", new Color(1, 1, 1, 60f / 255f));
            Guang_blue.GetComponent<MeshRenderer>().material.SetColor("_Color", new Color(1, 1, 1, 60f / 255f));
            Guang_purple.GetComponent<MeshRenderer>().material.SetColor("_Color", new Color(1, 1, 1, 60f / 255f));
        }
    }
    /// <summary>
    /// Each toggle flips the part's active state; the activeSelf checks in LateUpdate, SettingDeng
    /// and SettingGuangPing then include or skip it.
    /// </summary>
    public void GuangYuan_ON()
    {
        GuangYuan.SetActive(!GuangYuan.activeSelf);
    }
    public void LaZhu_ON()
    {
        LaZhu.SetActive(!LaZhu.activeSelf);
    }
    public void SanLengJing_ON()
    {
        SanLengJing.SetActive(!SanLengJing.activeSelf);
    }
    public void YiZiBan_ON()
    {
        YiZiBan.SetActive(!YiZiBan.activeSelf);
    }
    public void ZhaiFengBan_ON()
    {
        ZhaiFengBan.SetActive(!ZhaiFengBan.activeSelf);
    }
    public void MoShaBoLi_ON()
    {
        MoShaBoLi.SetActive(!MoShaBoLi.activeSelf);
    }
    public void GuangPing_ON()
    {
        GuangPing.SetActive(!GuangPing.activeSelf);
    }
    public void TuTouJing_ON()
    {
        TuTouJing.SetActive(!TuTouJing.activeSelf);
    }
    public void AoTouJing_ON()
    {
        AoTouJing.SetActive(!AoTouJing.activeSelf);
    }
}
