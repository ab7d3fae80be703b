using UnityEngine;
using UnityEngine.UI;

public partial class _FanSheGuangXian_S : MonoBehaviour
{
    public Color JGColor;
    public Color JTColor;
    public float scale;
    public float Scale_JT;
    public float FanXiangLength;
    public float Value_;
    private GameObject ParentGamobj;
    private GameObject[] JianTou = new GameObject[100];
    private GameObject[] JiGuangClone = new GameObject[100];
    private GameObject[] FanSheJiGuang;
    private GameObject[] JiGuangFanXiang;
    private GameObject[] HuanJingPoint = new GameObject[100];
    public Vector3 EndStarpos;
    private Vector3 Hit_Point;
    private Vector3 Ray_star;
    private Vector3 inDirection;
    private Vector3 FSIndirection;
    public float GuangXianTMD;
    private float TMDLength_Z;
    private float TMDLength_F;
    private float length;
    private float angle;
    private float Angle_R;
    private float Angle_Z;
    private float N;
    private float N_Pie;
    public float BoChang;
    public int nReflections;
    public int JiGuangNumber;
    public int YCXNumber;
    private int FZXNumber;
    private int HJPointNum;
    private int JiGuangNumberEnd;
    private int YCXNumberEnd;
    private int FZXNumberEnd;
    private int HJPointNumEnd;
    private string Hit_name;
    private string Hit_father;
    private Vector3 Normal;
    private Vector3 EqualLine;
    private Vector3 HitPoint;
    private string QuMianFather;
    private float r;
    private float X_0, Y_0, Z_0,X1,X2,Y1,Y2,Z1,Z2,a,b,c,m,n,p,t_1,t_2;
    private float B_2A, C_A, Dis_1, Dis_2;
    public bool JTBool;
    public bool FZXBool;
    public bool AngBool;
    public bool YCXSetBool;
    public float YCXInt;
    public bool ShuaiJian;
    public bool ZheShe_FanShe;
    private bool IsQuanFanShe;
    private Color Color_R;
    private Color Color_F;
    private Color Color_Z;
    public Vector3[] controlPoints_R;
    public Vector3[] controlPoints_F;
    private Ray Normal_Ray;
    private Ray R_Half_Ray;
    private Ray R_Ray;
    private Ray F_Half_Ray;
    private Ray F_Ray;
    private int LineSize;
    private Vector3 AngleRay_R;
    private Vector3 AngleRay_F;
    private Vector3 Pos0_R;
    private Vector3 Pos1_R;
    private Vector3 Pos2_R;
    private Vector3 Pos0_F;
    private Vector3 Pos1_F;
    private Vector3 Pos2_F;
    private GameObject[] AngleLine_R;
    private GameObject[] AngleLine_F;
    private GameObject[] NormalLine;
    private GameObject[] R_Text;
    private GameObject[] F_Text;
    private TextMesh[] R_text;
    private TextMesh[] F_text;
    private LineRenderer[] AngleLineRenderer_R;
    private LineRenderer[] AngleLineRenderer_F;
    private string text;
    public bool LaZhu_Bool;
    public string[] LaZhu_HitName;
    public Vector3[] LaZhu_LinePoint;
    public Vector3[] LaZhu_LineXiangLiang;
    Ray ray;
    Ray FanXiangRay;
    RaycastHit hit;
    LayerMask Mask;
    Vector3 OldNomal;
    Ray HuanJing_Ray;
    RaycastHit HuanJing_Hit;
    LayerMask HuanJing_Mask;
    GameObject EndPoint;
    int CollidNum;
    GameObject JiaoDianSphere;
    private Vector3 FaXian;
    private GameObject HitParent;
    private GameObject gmeObjMain;
    
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
public void VelverioShiHua(GameObject ParetObj)
    {
        ParentGamobj = ParetObj;
        gmeObjMain = gameObject;
        // Appends Lab3D.ObjNameNO to the name, so a second call on the same object appends it
        // again. The arrow name below is built from this tagged name.
        gmeObjMain.name = gmeObjMain.name + Lab3D.ObjNameNO;
        // JiGuangNumber is only read as the slot index; it is never advanced here, so the same
        // slot is overwritten unless the caller moves it on.
        JiGuangClone[JiGuangNumber] = gmeObjMain;
        // The beam colour is the material's emission colour, read from the renderer's own material
        // instance.
        JGColor = gameObject.GetComponent<MeshRenderer>().material.GetColor("_EmissionColor");
        // Stored under HJPointNum, a separate counter from JiGuangNumber, so the two arrays can
        // fall out of step.
        HuanJingPoint[HJPointNum] = Lab3D.GetChildGameObjectStartsWith(gameObject, "HuanJing");
        // Needs a prefab called "JianTou" under a Resources folder; without it the cast yields
        // null and the next line throws.
        JianTou[JiGuangNumber] = Instantiate(Resources.Load("JianTou")) as GameObject;
        JianTou[JiGuangNumber].name = gmeObjMain.name + "JianTou" + JiGuangNumber;
        JianTou[JiGuangNumber].transform.SetParent(ParentGamobj.transform);
        // The arrow starts hidden, under the beam's parent rather than the beam.
        JianTou[JiGuangNumber].SetActive(false);

    }

}
