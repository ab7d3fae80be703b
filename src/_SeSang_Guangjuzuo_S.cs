/*
 * Sets up one instance of a light-path bench when it wakes. Awake finds the bench's child objects,
 * either by name prefix or through FindUnderSelf by path. It then fills a LabObjectOptics record
 * with unique names, prefab path, type, starting transform, position limits and a two-entry menu,
 * and adds it to Lab3D.labObjs. Finally it registers six TranslateControl entries with per-axis
 * bounds in Lab3D.tranCtrls. The instance shares the static Lab3D.ObjNameNO counter and object
 * lists with every other bench. The child lookups must run before the control blocks, which store
 * those objects.
 */
using UnityEngine;

public partial class _SeSang_Guangjuzuo_S : MonoBehaviour
{
    bool light_=true;
    Transform Ray_L;
    Transform Ray_R;
    /// <summary>
    /// Besides PinXingLight there are fourteen mesh fields, paired as one L-side and one R-side
    /// field for each of seven colours; Awake fills every pair through FindUnderSelf.
    /// </summary>
    GameObject PinXingLight, RedMesh,RedMesh_, OrangeMesh,OrangeMesh_, YellowMesh,YellowMesh_, GreenMesh,GreenMesh_, CyanMesh,CyanMesh_, BlueMesh,BlueMesh_, PurpleMesh,PurpleMesh_;
    GameObject GuangYuan, DengJia,Xin,SLJ_Huakuai, SanLengJing,GuangPing, GP_Huakuai;
    Ray ray_L,ray_L_Red,ray_L_Orange,ray_L_Yellow,ray_L_Green,ray_L_Cyan,ray_L_Blue,ray_L_Purple;
    Ray ray_R, ray_R_Red, ray_R_Orange, ray_R_Yellow, ray_R_Green, ray_R_Cyan, ray_R_Blue, ray_R_Purple;
    RaycastHit hit_L,hit_L_Red,                                hit_L_Orange,hit_L_Yellow,hit_L_Green,hit_L_Cyan,hit_L_Blue,hit_L_Purple;
    RaycastHit hit_R,hit_R_Red,                                hit_R_Orange,hit_R_Yellow,hit_R_Green,hit_R_Cyan,hit_R_Blue,hit_R_Purple;


    //射线点
    Vector3 rainPoint_L, rainPoint_L_Red01, rainPoint_L_Red02, rainPoint_L_Red03, rainPoint_L_Orange01, rainPoint_L_Orange02, rainPoint_L_Orange03;
    Vector3 rainPoint_L_Yellow01, rainPoint_L_Yellow02, rainPoint_L_Yellow03, rainPoint_L_Green01, rainPoint_L_Green02, rainPoint_L_Green03;
    Vector3 rainPoint_L_Cyan01, rainPoint_L_Cyan02, rainPoint_L_Cyan03, rainPoint_L_Blue01, rainPoint_L_Blue02, rainPoint_L_Blue03;
    Vector3 rainPoint_L_Purple01, rainPoint_L_Purple02, rainPoint_L_Purple03, rainPoint_L_End01, rainPoint_L_End02,rainPoint_L_End03;

    /// <summary>
    /// The R-side points mirror the L-side set above: one base point, three points for each of the
    /// seven colours, and three End points.
    /// </summary>
    Vector3 rainPoint_R, rainPoint_R_Red01, rainPoint_R_Red02, rainPoint_R_Red03, rainPoint_R_Orange01, rainPoint_R_Orange02, rainPoint_R_Orange03;
    Vector3 rainPoint_R_Yellow01, rainPoint_R_Yellow02, rainPoint_R_Yellow03, rainPoint_R_Green01, rainPoint_R_Green02, rainPoint_R_Green03;
    Vector3 rainPoint_R_Cyan01, rainPoint_R_Cyan02, rainPoint_R_Cyan03, rainPoint_R_Blue01, rainPoint_R_Blue02, rainPoint_R_Blue03;
    Vector3 rainPoint_R_Purple01, rainPoint_R_Purple02, rainPoint_R_Purple03, rainPoint_R_End01, rainPoint_R_End02, rainPoint_R_End03;

    float angle;    
    string  Hit_L_name, Hit_R_name;
    bool RedRain, OrangeRain, YellowRain, GreenRain, CyanRain, BlueRain, PurpleRain;
    bool Is2D,Is3D;
    Vector3 Ray_L_star, Ray_R_star, Hit_L_Point, Hit_R_Point, inDirection_L_Red, inDirection_L_Orange, inDirection_L_Yellow, inDirection_L_Green;
    Vector3 inDirection_L_Cyan, inDirection_L_Blue, inDirection_L_Purple;
    Vector3 inDirection_R_Red, inDirection_R_Orange, inDirection_R_Yellow, inDirection_R_Green, inDirection_R_Cyan, inDirection_R_Blue, inDirection_R_Purple;
    LayerMask mask;

    LabObjectOptics labObj;
    TCControler TC;

    /// <summary>
    /// Walks this object and its active descendants in the order GetComponentsInChildren returns
    /// them, and tries the relative path under each one. The first transform that holds the full
    /// path wins. Null comes back when no transform under this bench matches.
    /// </summary>
    private GameObject FindUnderSelf(string path)
    {
        foreach (Transform t in GetComponentsInChildren<Transform>())
        {
            Transform found = t.Find(path);
            if (found != null) return found.gameObject;
        }
        return null;
    }

    void Awake()
    {
        Ray_L = Lab3D.GetChildGameObjectStartsWith(gameObject, "射线-L").transform;
        Ray_R = Lab3D.GetChildGameObjectStartsWith(gameObject, "射线-R").transform;

        PinXingLight = Lab3D.GetChildGameObjectStartsWith(gameObject, "平行光");

        // These are lookups by path under this bench only, so each bench finds its own meshes.
        // The L and R numbers are paired in a fixed, non-matching order, for example L8 with R4
        // for red.
        RedMesh = FindUnderSelf("射线-L8/Mesh");
        RedMesh_ = FindUnderSelf("射线-R4/Mesh");
        OrangeMesh = FindUnderSelf("射线-L7/Mesh");
        OrangeMesh_ = FindUnderSelf("射线-R3/Mesh");
        YellowMesh = FindUnderSelf("射线-L6/Mesh");
        YellowMesh_ = FindUnderSelf("射线-R2/Mesh");
        GreenMesh = FindUnderSelf("射线-L5/Mesh");
        GreenMesh_ = FindUnderSelf("射线-R1/Mesh");
        CyanMesh = FindUnderSelf("射线-L4/Mesh");
        CyanMesh_ = FindUnderSelf("射线-R5/Mesh");
        BlueMesh = FindUnderSelf("射线-L3/Mesh");
        BlueMesh_ = FindUnderSelf("射线-R6/Mesh");
        PurpleMesh = FindUnderSelf("射线-L2/Mesh");
        PurpleMesh_ = FindUnderSelf("射线-R7/Mesh");
        GuangYuan = Lab3D.GetChildGameObjectStartsWith(gameObject, "光源");
        Xin = Lab3D.GetChildGameObjectStartsWith(gameObject, "芯");
        DengJia = Lab3D.GetChildGameObjectStartsWith(gameObject, "灯架");
        SanLengJing = Lab3D.GetChildGameObjectStartsWith(gameObject, "光路-三棱镜");
        SLJ_Huakuai = Lab3D.GetChildGameObjectStartsWith(gameObject, "三棱镜画框");
        GuangPing = Lab3D.GetChildGameObjectStartsWith(gameObject, "光路-光屏");
        GP_Huakuai = Lab3D.GetChildGameObjectStartsWith(gameObject, "光屏画框");

        // Shift binds tighter than OR, so this is (1 << first layer) | (1 << second layer), a mask
        // with both layer bits set.
        mask = 1 << LayerMask.NameToLayer("LAYER_NAME_1") | 1 << LayerMask.NameToLayer("LAYER_NAME_2");

        labObj = new LabObjectOptics();
        labObj.gmeObj = gameObject;

        // Post-increment: when ObjNameNO is 5, the object is named "-5" and the counter becomes 6,
        // which the showName below then starts from.
        gameObject.name = "_SeSang_Guangjuzuo_S-" + Lab3D.ObjNameNO++;
        labObj.name = gameObject.name;

        int iNum = 0;
        labObj.showName = "光路组-S偏振片线栅偏转-" + (Lab3D.ObjNameNO + iNum);
        // Rescans the whole list until a full pass finds no other entry with the same showName.
        // For example, with ObjNameNO at 6 and entries "-6" and "-7" already present, the result
        // is "-8".
        for (int i = 0; i < Lab3D.labObjs.Count; i++)
        {
            if (Lab3D.labObjs[i] != labObj && labObj.showName == Lab3D.labObjs[i].showName)
            {
                iNum++;
                labObj.showName = "光路组-S偏振片线栅偏转-" + (Lab3D.ObjNameNO + iNum);
                // Setting i to -1 makes the loop's i++ restart it at 0, so names checked before
                // the bump are checked again against the new name.
                i = -1;
            }
        }

        labObj.parentName = "";
        labObj.prefabName = "Knowledges/Prefabs/Optics/实验组件_光路/探究实验_光路（汉字）/光路组/光路组-S偏振片线栅偏转.prefab";
        labObj.type = "PolarizationLightControlObj";
        labObj.iSelectOrder = 1;

        // Keeps the starting position, rotation and scale as vectors; the scalar x0 to dHeight0
        // copies below hold the same values split per axis.
        labObj.position0 = transform.position;
        labObj.eulerAngles0 = transform.eulerAngles;
        labObj.scale0 = transform.localScale;

        labObj.isCastShadows = true;
        labObj.isRigidbody = false;
        // An orthographic main camera sets all three position limit types to 0 and sets Is3D. Any
        // other camera sets them to 2 and sets Is2D.
        if (UnityEngine.Camera.main.orthographic)
        {
            labObj.limitPXType = 0;
            labObj.limitPYType = 0;
            labObj.limitPZType = 0;
            Is3D = true;
        }
        else
        {
            labObj.limitPXType = 2;
            labObj.limitPYType = 2;
            labObj.limitPZType = 2;
            Is2D = true;
        }
        // The allowed box is the desktop shrunk by 1 on x, 1.25 on z, and on y by 2 at the bottom
        // and 1 at the top. For example, a desktop y range of 0 to 10 gives 2 to 9.
        labObj.limitMinPosition = new Vector3(Lab3D.labScene.desktopMin.x + 1, Lab3D.labScene.desktopMin.y + 2, Lab3D.labScene.desktopMin.z + 1.25f);
        labObj.limitMaxPosition = new Vector3(Lab3D.labScene.desktopMax.x - 1, Lab3D.labScene.desktopMax.y - 1, Lab3D.labScene.desktopMax.z - 1.25f);

        labObj.limitEXType = 0;
        labObj.limitEYType = 0;
        labObj.limitEZType = 0;

        labObj.x0 = gameObject.transform.position.x;
        labObj.y0 = gameObject.transform.position.y;
        labObj.z0 = gameObject.transform.position.z;
        labObj.rx0 = gameObject.transform.eulerAngles.x;
        labObj.ry0 = gameObject.transform.eulerAngles.y;
        labObj.rz0 = gameObject.transform.eulerAngles.z;
        // Length, width and height are taken from local scale x, y and z in that order.
        labObj.dLength0 = gameObject.transform.localScale.x;
        labObj.dWidth0 = gameObject.transform.localScale.y;
        labObj.dHeight0 = gameObject.transform.localScale.z;

        labObj.isMenuEnable = true;
        labObj.labMenu = new LabMenu();
        labObj.labMenu.menuPosition = new Vector3(0, 0, 0);
        // iCount is the same 2 that sizes both arrays, so entries 0 and 1 each get a label and a
        // state of 2.
        labObj.labMenu.iCount = 2;
        labObj.labMenu.strMenu = new string[2];
        labObj.labMenu.iMenuState = new int[2];
        labObj.labMenu.isShowing = false;
        labObj.labMenu.strMenu[0] = "开";
        labObj.labMenu.iMenuState[0] = 2;
        labObj.labMenu.strMenu[1] = "关闭";
        labObj.labMenu.iMenuState[1] = 2;

        labObj.settingDialogName = "SETTING_DIALOG_NAME";

        // Added only after every field above is set, so the list never holds a half-filled record.
        Lab3D.labObjs.Add(labObj);

        //灯夹
        Lab3D.TranslateControl DJ_tc = new Lab3D.TranslateControl();
        DJ_tc.gameObject = DengJia;
        DJ_tc.type = 1;//1-直线移动，2-圆周转动
        DJ_tc.isCheckMinMax = true;
        DJ_tc.position = Vector3.zero;
        DJ_tc.rotate = new Vector3(90, 0, 0);
        // Bounds differ only on y, so the lamp holder can slide from -0.785 to 0.006 on that axis
        // while x and z stay at 0.
        DJ_tc.min = new Vector3(0,-0.785f,0);
        DJ_tc.max = new Vector3(0, 0.006f, 0);
        Lab3D.tranCtrls.Add(DJ_tc);

        //光源
        Lab3D.TranslateControl GY_tc = new Lab3D.TranslateControl();
        GY_tc.gameObject = GuangYuan;
        GY_tc.type = 1;//1-直线移动，2-圆周转动
        GY_tc.isCheckMinMax = true;
        GY_tc.position = Vector3.zero;
        GY_tc.rotate = new Vector3(0, 0, 0);
        // Only x varies, from -0.4329 to 0.4329, and y is fixed at 0.3186; the two frame controls
        // below use the same x span with their own fixed y.
        GY_tc.min = new Vector3(-0.4329f, 0.3186f, 0);
        GY_tc.max = new Vector3(0.4329f, 0.3186f, 0);
        Lab3D.tranCtrls.Add(GY_tc);

        //三棱镜
        Lab3D.TranslateControl SLJ_tc = new Lab3D.TranslateControl();
        SLJ_tc.gameObject = SanLengJing;
        SLJ_tc.type = 1;//1-直线移动，2-圆周转动
        SLJ_tc.isCheckMinMax = true;
        SLJ_tc.position = Vector3.zero;
        SLJ_tc.rotate = new Vector3(0, 0, 0);
        // Only z varies, over 0.7 in total, from -0.6 to 0.1.
        SLJ_tc.min = new Vector3(0, 0, -0.6f);
        SLJ_tc.max = new Vector3(0, 0, 0.1f);
        Lab3D.tranCtrls.Add(SLJ_tc);

        //画框   三棱镜
        Lab3D.TranslateControl SLJHK_tc = new Lab3D.TranslateControl();
        SLJHK_tc.gameObject = SLJ_Huakuai;
        SLJHK_tc.type = 1;//1-直线移动，2-圆周转动
        SLJHK_tc.isCheckMinMax = true;
        SLJHK_tc.position = Vector3.zero;
        SLJHK_tc.rotate = new Vector3(90, 0, 0);
        // Same x span as the light source, with y fixed at 0.2808 and rotate set to (90, 0, 0)
        // like the lamp holder.
        SLJHK_tc.min = new Vector3(-0.4329f, 0.2808f, 0);
        SLJHK_tc.max = new Vector3(0.4329f, 0.2808f, 0);
        Lab3D.tranCtrls.Add(SLJHK_tc);

        //光屏
        Lab3D.TranslateControl GP_tc = new Lab3D.TranslateControl();
        GP_tc.gameObject = GuangPing;
        GP_tc.type = 1;//1-直线移动，2-圆周转动
        GP_tc.isCheckMinMax = true;
        GP_tc.position = Vector3.zero;
        GP_tc.rotate = new Vector3(0, 0, 0);
        // Only z varies, from -0.67 to 0.01, a span slightly wider than the prism's.
        GP_tc.min = new Vector3(0, 0, -0.67f);
        GP_tc.max = new Vector3(0, 0, 0.01f);
        Lab3D.tranCtrls.Add(GP_tc);

        //画框  光屏
        Lab3D.TranslateControl GPHK_tc = new Lab3D.TranslateControl();
        GPHK_tc.gameObject = GP_Huakuai;
        GPHK_tc.type = 1;//1-直线移动，2-圆周转动
        GPHK_tc.isCheckMinMax = true;
        GPHK_tc.position = Vector3.zero;
        GPHK_tc.rotate = new Vector3(90, 0, 0);
        // Same x span again, with y fixed at 0.2889, between the prism frame's 0.2808 and the
        // light source's 0.3186.
        GPHK_tc.min = new Vector3(-0.4329f, 0.2889f, 0);
        GPHK_tc.max = new Vector3(0.4329f, 0.2889f, 0);
        Lab3D.tranCtrls.Add(GPHK_tc);
    }
}
