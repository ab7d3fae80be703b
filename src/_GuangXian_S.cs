/*
 * Holds the shared state for a light-ray object: Inspector settings, fixed 100-slot arrays of
 * spawned line, arrow and label objects, and scratch values for ray and geometry calculations.
 * Awake registers the object by giving it a numbered name from the Lab3D.ObjNameNO counter,
 * storing it in JiGuangClone and caching its tint color and the main camera position. Start, which
 * Unity runs after every Awake, finds the parent and creates a hidden arrow under it, using the
 * name Awake assigned. Update then calls RayDetection every frame.
 */
using System.Collections.Generic;
using UnityEngine;

public partial class _GuangXian_S : MonoBehaviour
{
    [SerializeField]
    public Material FuSeMat;               //FuSe图层
    public bool IsFuSe;                    //父图层的类型
    public bool IsAnHe;                    //是否是这个幕板

    #region 为字典匹配数据
    /// <summary>
    /// HideInInspector covers only JGColor, so JTColor through Value_ still appear in the
    /// Inspector; JGColor is overwritten in Awake anyway.
    /// </summary>
    [HideInInspector]
    public Color JGColor;                   //光线颜色
    public Color JTColor;                   //箭头颜色
    public float scale; //指针大小
    public float Scale_JT; //箭头的大小
    public float FanXiangLength; //设定反向延长距离
    public float Value_;           //偏振片的角度
    #endregion

    #region 父类物体
    protected GameObject ParentGamobj, ForMesh_Parent;
    #endregion


    #region 判断光线碰撞调用的脚本物体
    private Vector3 Obj_End;
    private Vector3 Hit_End;
    private float Dot;
    #endregion

    #region 箭头
    /// <summary>
    /// Each of these arrays has exactly 100 slots, so any index used with them, such as
    /// JiGuangNumber or HJPointNum, must stay within 0 to 99 or the access throws
    /// IndexOutOfRangeException.
    /// </summary>
    protected GameObject[] JianTou = new GameObject[100];          //创建的箭头
    #endregion
    #region 光线数组
    protected GameObject[] JiGuangClone = new GameObject[100];     //光线复制一份
    private GameObject[] FanSheObj = new GameObject[100];        //反射出的光线
    protected GameObject[] JiGuangFanXiang = new GameObject[100];  //反向延长
    protected GameObject[] HuanJingPoint = new GameObject[100];    //环境交点物体
    private GameObject[] NewObj = new GameObject[100];
    #endregion
    #region 设置的参数
    private Vector3 EndStarPos;
    private Vector3 CamPos;                //摄像机坐标
    protected Vector3 Hit_Point;             //碰到的点
    private Vector3 FirstHitPoint;         //第一次碰撞的点
    protected Vector3 Ray_star;              //射线的碰撞点
    protected Vector3 inDirection;           //入射角度的向量
    protected Vector3 FSIndirection;         //反射角度的向量
    protected float GuangXianTMD;            //光线长度
    private float TMDLength_Z;             //折射长度
    private float TMDLength_F;             //反射长度
    private bool CreatFS;                  //发射一次
    #endregion
    #region 光线长度和箭头角度
    protected float length;                  //光线长度
    protected float angle;                   //箭头角度
    protected float Angle_R;                 //偏振光的弧度值
    protected float Angle_Z;                 //箭头的弧度值
    protected float N, N_Pie;                 //折射率
    #endregion
    #region 板长
    public float BoChang;                  //板子的长度,用于判断是否是穿过厚度还是宽度
    #endregion
    #region 光线的反射次数
    public int nReflections;               //光线的反射次数
    public int JiGuangNumber;              //区分多个板的光线编号
    public int YCXNumber;                   //区分多个偏振片的编号
    protected int FZXNumber;                       //分振幅的编号
    protected int HJPointNum;                //创建环境入射点的编号
    private int FSJiGuangNum;              //控制光线复原的反射光线
    private int JiGuangNumberEnd;          //循环区分多个板的光线编号
    private int YCXNumberEnd;              //循环区分多个运常的编号
    private int FZXNumberEnd;              //循环区分fzx的编号
    private int HJPointNumEnd;             //循环控制交点物体
    private int FSJiGuangend;              //控制反射光线复原的循环
    protected string Hit_name;               //碰撞的物体
    protected string Hit_father;             //碰撞物体的父物体
    #endregion

    #region 其他判断参考
    protected Vector3 Normal;                //法线
    protected Vector3 EqualLine;      //分界的等倾线
    protected Vector3 HitPoint;              //碰撞的点
    protected string QuMianFather;           //分界面父物体
    #endregion

    #region 几何求射线与平面圆的交点
    protected float r = 0;
    protected float X_0, Y_0, Z_0;
    protected float X1, X2, Y1, Y2, Z1, Z2;
    protected float a, b, c, m, n, p, t_1, t_2;
    protected float B_2A, C_A;
    protected float Dis_1, Dis_2;
    #endregion

    #region 调整范围、调整参数
    /// <summary>
    /// Each HideInInspector attribute hides only the one field that follows it, which is why it is
    /// repeated before every field in this group.
    /// </summary>
    [HideInInspector]
    public bool JTBool;
    [HideInInspector]
    public bool FZXBool;                              //FZX
    [HideInInspector]
    public bool AngBool;                              //全反射控制光线角度方向

    [HideInInspector]
    public bool YCXSetBool;                         //运常箭头显示设置
    [HideInInspector]
    public bool ShuaiJian;                         //开启和关闭衰减
    [HideInInspector]
    public bool ZheShe_FanShe;                    //决定是否再折射
    [HideInInspector]
    public float YCXInt;                         //偏振片设置的黑暗空间范围
    protected bool IsQuanFanShe=false;                      //是否为全反射
    #endregion

    //OO是光线碰撞点
    //OM，折射光线方向
    //ON，法线方向

    //HO,箭头距离光线碰撞点的长度
    //QO,光线箭头角度

    #region 纯颜色
    Color Color_R;                        //偏振光蓝色的光
    protected Color Color_F;                        //偏振光红色的光
    protected Color Color_Z;                        //偏振光没有区分后的光
    #endregion

    #region 偏振光的控制点
    public Vector3[] controlPoints_R;         //偏振光的控制点
    public Vector3[] controlPoints_F;
    #endregion

    #region 光线和点
    protected Ray Normal_Ray;               //法线方向射线    
    protected Ray R_Half_Ray;               //蓝色偏振光射线
    protected Ray R_Ray;             //偏振光蓝射线的方向
    protected Ray F_Half_Ray;               //红色偏振光射线
    protected Ray F_Ray;             //红色偏振光方向

    private int LineSize;                        //光的密集度
    protected Vector3 AngleRay_R;           //偏振光蓝色光的方向   
    protected Vector3 AngleRay_F;           //偏振光红色光的方向
    protected Vector3 Pos0_R;                      //红色偏振光被展鱼端点
    protected Vector3 Pos1_R;               //红色偏振光的位置 
    protected Vector3 Pos2_R;               //红色偏振光的位置+偏振光的方向
    protected Vector3 Pos0_F;                      //蓝色偏振光被展鱼端点
    protected Vector3 Pos1_F;               //蓝色偏振光的位置
    protected Vector3 Pos2_F;               //偏振光蓝色的射线的方向
    #endregion





    /// <summary>
    /// Same 100-slot limit as the arrays above; the R and F arrays are meant to be used in parallel
    /// at the same index.
    /// </summary>
    protected GameObject[] AngleLine_R = new GameObject[100];     //蓝色偏振光线
    protected GameObject[] AngleLine_F = new GameObject[100];     //红色偏振光线
    protected GameObject[] NormalLine = new GameObject[100];      //法线粉色
    protected GameObject[] R_Text = new GameObject[100];          //数字R
    protected GameObject[] F_Text = new GameObject[100];          //数字F
    protected TextMesh[] R_text = new TextMesh[100];           //数字R1
    protected TextMesh[] F_text = new TextMesh[100];           //数字F1
    protected LineRenderer[] AngleLineRenderer_R = new LineRenderer[100];  //红色偏振光的长度等
    protected LineRenderer[] AngleLineRenderer_F = new LineRenderer[100];  //蓝色偏振光的长度
    protected string text;                                       //文字


    //激光帚

    public bool LaZhu_Bool;          //有无激光帚 
    public string[] LaZhu_HitName;    //激光帚碰撞到的细线的索引1


    public Vector3[] LaZhu_LinePoint;   //激光帚碰撞到的细线的索引2
    public Vector3[] LaZhu_LineXiangLiang;        //激光帚碰撞到的细线的索引3
    //激光帚


    #region 半圆标识板的功能
    private bool IsBanYuanBoLi = false;
    #endregion

    #region 一些射线光线定义
    protected Ray ray;                                      //射线
    protected Ray FanXiangRay;                              //反向延长的射线
    protected RaycastHit hit;                              //碰撞检测
    protected LayerMask Mask;                             //射线的碰撞层级
    protected Vector3 OldNomal;                         //红色新的方向             //法线方向
    #endregion

    #region 获取环境到板的射线
    private Ray HuanJing_Ray;
    private RaycastHit HuanJing_Hit;
    private LayerMask HuanJing_Mask;
    #endregion

    protected int CollidNum = 0;   //碰撞垂直交点的函数碰撞次数
    protected GameObject JiaoDianSphere; //交点的物体
    protected Vector3 FaXian;                          //用来控制端点发现
    private GameObject HitParent;                //光线父物体
    List<Vector3> HitPointList;                  //几何碰撞点
  

    protected GameObject gmeObjMain;

    void Awake()
    {
        // Camera.main must exist when Awake runs, otherwise this throws; the position is read
        // once, so later camera moves are not reflected in CamPos.
        CamPos = Camera.main.transform.position;
        // Runs on every Awake and replaces any value set in the Inspector.
        nReflections = 1;
        gmeObjMain = gameObject;
        // The counter is post-incremented, so with ObjNameNO at 3 the object gets the suffix 3 and
        // the counter becomes 4; objects awakened one after another therefore get different
        // suffixes.
        gmeObjMain.name = gameObject.name + Lab3D.ObjNameNO++;
        // The slot is chosen by JiGuangNumber as it stands at Awake, so that field must already
        // hold its intended value.
        JiGuangClone[JiGuangNumber] = gmeObjMain;
        // Reading .material gives this renderer its own material instance, so the read here and
        // the change below affect only this object; JGColor is captured before the IsAnHe branch
        // alters the color.
        JGColor = gameObject.GetComponent<MeshRenderer>().material.GetColor("_TintColor");
        if (IsAnHe)
        {
            // Transparent black hides this object's mesh when IsAnHe is set.
            GetComponent<MeshRenderer>().material.color = new Color(0, 0, 0, 0);
        }
    }

    void Start()
    {
        // Requires a parent; on a top-level object transform.parent is null and this line throws
        // NullReferenceException.
        ParentGamobj = gameObject.transform.parent.gameObject;
        // Looks for a child of the parent whose name starts with the given prefix and stores it in
        // slot HJPointNum.
        HuanJingPoint[HJPointNum] = Lab3D.GetChildGameObjectStartsWith(ParentGamobj, "JiaoDianSphere");
        // Loads the prefab from a Resources folder; if no prefab with this name exists,
        // Instantiate receives null and throws.
        JianTou[JiGuangNumber] = Instantiate(Resources.Load("Shift")) as GameObject;
        // Builds on the name set in Awake, giving a name of the form <object
        // name>jian-<JiGuangNumber>, so Awake must already have run, which Unity guarantees.
        JianTou[JiGuangNumber].name = gmeObjMain.name + "jian-" + JiGuangNumber;
        JianTou[JiGuangNumber].transform.SetParent(ParentGamobj.transform);
        // The arrow starts hidden and must be activated before it shows.
        JianTou[JiGuangNumber].SetActive(false);
    }



    void Update()
    {
        // Runs once per rendered frame, so any ray updates follow the frame rate.
        RayDetection();
    }


}
