/*
 * Registers a pinhole-board lab object in the shared Lab3D registry and, each frame, projects a
 * light spot from the static LaZhuFirePos object through the Kong hole onto a screen. Awake builds
 * the LabObjectOptics record, gives it a unique display name and movement limits, and adds it to
 * Lab3D.labObjs. Start restores the transform from the saved pose and publishes six pose variables
 * to LabProgram. Update copies the live transform back into the saved pose and switches limits
 * when the camera mode changes. LateUpdate raycasts along the flame-to-hole line to place and size
 * the spot. SetPropertyPanel and ApplyPropertyPanel share Lab3D.propertySets, and both depend on
 * the entries staying in the same index order.
 */
using UnityEngine;

public class _XiaoKongBan_S : MonoBehaviour
{
    //小孔成像和成像屏图片
    public static GameObject LaZhuFirePos ;
    /// <summary>
    /// Plane_R and Plane_L are children of the screen that was hit; they are looked up on the first
    /// screen hit and then cached.
    /// </summary>
    GameObject Kong, Plane_R , Plane_L , FuZhu_0 , FuZhu_1 , MaoBoLi , Pos_0 , Pos_1;
   
    Vector3 Vec_L, Vec_R;
    /// <summary>
    /// Its sign picks the visible image plane: zero or below shows Plane_L, above zero shows
    /// Plane_R.
    /// </summary>
    float DotDir;
    /// <summary>
    /// The material and render texture are per-instance copies made in Awake.
    /// </summary>
    Material PlaneMat;
    RenderTexture PlaneTexture;
    string LabObjNam;
 
    //射线
    Ray Ray, Ray_R;
    RaycastHit Hit, Hit_R;
    LayerMask mask;
 
    /// <summary>
    /// Fire_Kong is the flame-to-hole distance and Kong_Ping the screen-to-hole distance;
    /// LateUpdate recomputes both each frame for the spot offset and size.
    /// </summary>
    float Fire_Kong, Kong_Ping;
    /// <summary>
    /// These flags record which set of limit types is applied, so Update rewrites the limits only
    /// when the camera mode actually changes.
    /// </summary>
    bool Is2D, Is3D, IsBanDing;



    LabObjectOptics labObj;
 
 
/// <summary>
/// Awake builds labObj before Start and Update use it, so it must complete before either of them
/// runs.
/// </summary>
void Awake()
    {
        // Helper children are found by name prefix and hidden straight away.
        FuZhu_0 = Lab3D.GetChildGameObjectStartsWith(this.gameObject, "Light");
        FuZhu_1 = Lab3D.GetChildGameObjectStartsWith(this.gameObject, "HTML");
        Kong = Lab3D.GetChildGameObjectStartsWith(this.gameObject, "Kong");
      
        // Instantiating the loaded material means that assigning mainTexture changes only this
        // object's copy, not the shared asset.
        PlaneMat = (Material)Instantiate(Resources.Load("Prefabs/200Future/@t1/LKB/YC_GangQi"));
        
       
        PlaneTexture = (RenderTexture)Instantiate(Resources.Load("Textures/200Future/@t1/Dark_Renvider"));
        PlaneMat.mainTexture = PlaneTexture;

        FuZhu_0.SetActive(false);
        FuZhu_1.SetActive(false);
        
        //脚本有了第一时间赋值********
        labObj = new LabObjectOptics();
        labObj.gmeObj = gameObject;
        // ObjNameNO is post-incremented, so each instance gets a distinct object name, and the
        // showName search below starts from the already-incremented counter.
        gameObject.name = "XiaoKongBan_S" + Lab3D.ObjNameNO++;
        labObj.name = gameObject.name;


        //********************进程刚开始运行的时候的属性
        int iNo = 0;
        // Tries "科技馆_" plus ObjNameNO+iNo and raises iNo until no other registered object has that
        // showName; for example, with ObjNameNO at 5 and "科技馆_5" taken, the next try is "科技馆_6".
        bool isRepeat = true;
        while (isRepeat)
        {
            labObj.showName = "科技馆_" + (Lab3D.ObjNameNO + iNo);
            isRepeat = false;
            for (int i = 0; i < Lab3D.labObjs.Count; i++)
            {
                if (Lab3D.labObjs[i] == labObj) continue;
                if (labObj.showName == Lab3D.labObjs[i].showName)
                {
                    iNo++;
                    isRepeat = true;
                    break;
                }

            }
        }

        labObj.parentName = "";
        labObj.prefabName = "@t1/LKB/XiaoKongBan_S";
        labObj.type = "202";


        //样件进程第二个序号**********************************
        labObj.iSelectOrder = 1;
        ///*************************************************
 
        labObj.position0 = transform.position;
        labObj.eulerAngles0 = transform.eulerAngles;
        labObj.scale0 = transform.localScale;
        labObj.isCastShadows = true;
        labObj.isRigidbody = false;

        // Orthographic view gets limit type 0 and sets Is3D; perspective view gets type 2 and sets
        // Is2D. Update keeps these pairs in step afterwards.
        if (Camera.main.orthographic)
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
        // The allowed box is inset from the desktop bounds: x by 1 on each side, y by 2 at the
        // bottom and 1 at the top, z by 1.25 on each side; for example, desktopMin.x = -5 gives a
        // minimum x of -4.
        labObj.limitMinPosition = new Vector3(Lab3D.labScene.desktopMin.x + 1f, Lab3D.labScene.desktopMin.y + 2f, Lab3D.labScene.desktopMin.z + 1.25f);
        labObj.limitMaxPosition = new Vector3(Lab3D.labScene.desktopMax.x - 1f, Lab3D.labScene.desktopMax.y - 1f, Lab3D.labScene.desktopMax.z - 1.25f);
        labObj.limitEXType = 0;
        labObj.limitEYType = 0;
        labObj.limitEZType = 0;
 
        labObj.x0 = gameObject.transform.position.x;
        labObj.y0 = gameObject.transform.position.y;
        labObj.z0 = gameObject.transform.position.z;
 
        labObj.rx0 = gameObject.transform.eulerAngles.x;
        labObj.ry0 = gameObject.transform.eulerAngles.y;
        labObj.rz0 = gameObject.transform.eulerAngles.z;
        // Local scale x, y and z are saved as length, width and height in that order.
        labObj.dLength0 = gameObject.transform.localScale.x;
        labObj.dWidth0 = gameObject.transform.localScale.y;
        labObj.dHeight0 = gameObject.transform.localScale.z;
 
        labObj.isMenuEnable = true;
        labObj.labMenu = new LabMenu();
        labObj.labMenu.menuPosition = new Vector3(0, 0, 0);
        // iCount has to match the lengths of both menu arrays, which hold two entries each.
        labObj.labMenu.iCount = 2;
        labObj.labMenu.strMenu = new string[2];
        labObj.labMenu.iMenuState = new int[2];
        labObj.labMenu.isShowing = false;
 
        labObj.labMenu.strMenu[0] = "复原";
        labObj.labMenu.iMenuState[0] = 2;
        labObj.labMenu.strMenu[1] = "状态";
        labObj.labMenu.iMenuState[1] = 2;
 
        labObj.settingDialogName = "Prefabs/LabSetDialog/_100LabSetDialog_S";

        //进程第一个序号**********************************
        Lab3D.labObjs.Add(labObj);
        ///*************************************************
 
    }
    void Start()   //设置属性面板（属性）
    {
        // Runs first so that labObj.x…rz are filled from the saved pose before their strings
        // become the variables' initial values.
        PreparObjDatasForRun();

        LabProgram.BL BLi ;
        BLi = new LabProgram.BL();
        // Each variable name is showName plus a suffix, built once here from whatever showName the
        // object has when Start runs.
        BLi.name = labObj.showName + ".x";
        BLi.strType = "";
        BLi.strNote = "物体x坐标，取值1位整数+2位小数（米m），范围 -10 ～ 10";
        BLi.strInitValue = labObj.x.ToString();
        BLi.strValue = BLi.strInitValue;
        LabProgram.BLs.Add(BLi);
 
        BLi = new LabProgram.BL();
        BLi.name = labObj.showName + ".y";
        BLi.strType = "";
        BLi.strNote = "物体y坐标，取值1位整数+2位小数（米m），范围 -10 ～ 10";
        BLi.strInitValue = labObj.y.ToString();
        BLi.strValue = BLi.strInitValue;
        LabProgram.BLs.Add(BLi);
 
        BLi = new LabProgram.BL();
        BLi.name = labObj.showName + ".z";
        BLi.strType = "";
        BLi.strNote = "物体z坐标，取值1位整数+2位小数（米m），范围 -10 ～ 10";
        BLi.strInitValue = labObj.z.ToString();
        BLi.strValue = BLi.strInitValue;
        LabProgram.BLs.Add(BLi);
 
        BLi = new LabProgram.BL();
        BLi.name = labObj.showName + ".rx";
        BLi.strType = "";
        BLi.strNote = "物体绕x轴旋转度数，取值1位整数+2位小数（度°），范围 -360 ～ 360";
        BLi.strInitValue = labObj.rx.ToString();
        BLi.strValue = BLi.strInitValue;
        LabProgram.BLs.Add(BLi);
 
        BLi = new LabProgram.BL();
        BLi.name = labObj.showName + ".ry";
        BLi.strType = "";
        BLi.strNote = "物体绕y轴旋转度数，取值1位整数+2位小数（度°），范围 -360 ～ 360";
        BLi.strInitValue = labObj.ry.ToString();
        BLi.strValue = BLi.strInitValue;
        LabProgram.BLs.Add(BLi);
 
        BLi = new LabProgram.BL();
        BLi.name = labObj.showName + ".rz";
        BLi.strType = "";
        BLi.strNote = "物体绕z轴旋转度数，取值1位整数+2位小数（度°），范围 -360 ～ 360";
        BLi.strInitValue = labObj.rz.ToString();
        BLi.strValue = BLi.strInitValue;
        LabProgram.BLs.Add(BLi);
 
    }
 
 
    void Update()
    {
        // Copying the transform into the saved pose first means the limit and fix calls below work
        // with this frame's dragged position.
        DealObjDatasInUpdate_RuningAndPause();
 
        #region 限制运动区
        // Awake sets Is2D or Is3D to match the starting camera mode, so these branches change the
        // limits whenever the camera mode switches.
        if (Camera.main.orthographic == false)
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
        else
        {
            if (Is2D)
            {
                labObj.limitPXType = 0;
                labObj.limitPYType = 0;
                labObj.limitPZType = 0;
                Is3D = true;
                Is2D = false;
            }
        }
        #endregion
 
        // The position and velocity fixes come after the limit types have been updated in the same
        // frame.
        Lab3D.FixPosition(labObj);
        Lab3D.FixVelocity(labObj);
    }
    //**************小孔呈像射线实现*******************************小孔呈像射线实现*****************小孔呈像射线实现************小孔呈像射线实现
    void LateUpdate()
    {
        if (LaZhuFirePos != null)
        {
            // Only colliders on the ChangJingLayer layer can stop the ray.
            mask = 1 << LayerMask.NameToLayer("ChangJingLayer");
            // Vec_L points from the hole to the flame, so the ray starts at the hole and runs away
            // from the flame along the same line, as light does through a pinhole; its reach is
            // 1000 units.
            Vec_L = LaZhuFirePos.transform.position - Kong.transform.position;
            Ray = new Ray(Kong.transform.position, -Vec_L);
 
            if (Physics.Raycast(Ray, out Hit, 1000, mask))
            {
                // Only a collider named "MaoBo1_L" counts as the screen; hitting anything else, or
                // hitting nothing, hides both image planes.
                if (Hit.collider.name == "MaoBo1_L")
                {
                    MaoBoLi = Hit.collider.gameObject;
                    // The planes are found only on the first screen hit, so later hits on any
                    // other "MaoBo1_L" object still move the cached planes.
                    if (Plane_R == null)
                    {
                        Plane_R = Lab3D.GetChildGameObjectStartsWith(MaoBoLi, "Plane_R");
                    }
                    if (Plane_L == null)
                    {
                        Plane_L = Lab3D.GetChildGameObjectStartsWith(MaoBoLi, "Plane_L");
                    }
 
                    // The activeSelf checks call SetActive only when the state must change.
                    if (DotDir <= 0)
                    {
                        if (!Plane_L.activeSelf)
                        {
                            Plane_L.SetActive(true);
                        }
                        if (Plane_R.activeSelf)
                        {
                            Plane_R.SetActive(false);
                        }
                        GameObject Point = Lab3D.GetChildGameObjectStartsWith(Plane_L, "Point_Mark");
                        Fire_Kong = Vector3.Distance(LaZhuFirePos.transform.position, Kong.transform.position);
                        // Kong_Ping uses the screen object's own position, not the hit point, so
                        // it stays the same wherever on the screen the ray lands.
                        Kong_Ping = Vector3.Distance(Hit.collider.gameObject.transform.position, Kong.transform.position);
                        //反射位置
                        Plane_L.transform.position = new Vector3(Hit.point.x, Hit.point.y + 0.001f / Fire_Kong, Hit.point.z);
 
                        // The plane is lifted by 0.001/Fire_Kong above the hit point, so a nearer
                        // flame lifts it more (Fire_Kong 0.5 gives 0.002). The spot is shrunk to
                        // size zero when the plane is more than 0.08 above or below the screen's
                        // centre.
                        if (Plane_L.transform.position.y > MaoBoLi.transform.position.y + 0.08f)
                        {
                            Point.GetComponent<ParticleSystem>().startSize = 0.00f;
                        }
                        else if (Plane_L.transform.position.y < MaoBoLi.transform.position.y - 0.08f)
                        {
                            Point.GetComponent<ParticleSystem>().startSize = 0.00f;
                        }
                        else
                        {
                            // The size grows with screen distance and shrinks with flame distance,
                            // like pinhole magnification: Kong_Ping 0.9 and Fire_Kong 0.5 give
                            // 0.04·0.9/0.9 = 0.04.
                            Point.GetComponent<ParticleSystem>().startSize = 0.04f * Kong_Ping / (1.8f * Fire_Kong);
                        }
                    }
                    else
                    {
                        if (Plane_L.activeSelf)
                        {
                            Plane_L.SetActive(false);
                        }
                        if (!Plane_R.activeSelf)
                        {
                            Plane_R.SetActive(true);
                        }
                        GameObject Point = Lab3D.GetChildGameObjectStartsWith(Plane_R, "Point_Mark");
                        Fire_Kong = Vector3.Distance(LaZhuFirePos.transform.position, Kong.transform.position);
                        Kong_Ping = Vector3.Distance(Hit.collider.gameObject.transform.position, Kong.transform.position);
                        // Mirrors the Plane_L branch: the same offset, the same band test and the
                        // same size formula, applied to Plane_R's spot.
                        Plane_R.transform.position = new Vector3(Hit.point.x, Hit.point.y + 0.001f / Fire_Kong, Hit.point.z);
 
                        if (Plane_L.transform.position.y > MaoBoLi.transform.position.y + 0.08f)
                        {
                            Point.GetComponent<ParticleSystem>().startSize = 0.00f;
                        }
                        else if (Plane_L.transform.position.y < MaoBoLi.transform.position.y - 0.08f)
                        {
                            Point.GetComponent<ParticleSystem>().startSize = 0.00f;
                        }
                        else
                        {
                            Point.GetComponent<ParticleSystem>().startSize = 0.04f * Kong_Ping / (1.8f * Fire_Kong);
                        }
                    }
                }
                else
                {
                    // The null checks are needed because the planes stay unset until some ray has
                    // hit the screen.
                    if (Plane_L != null && Plane_L.activeSelf)
                    {
                        Plane_L.SetActive(false);
                    }
                    if (Plane_R != null && Plane_R.activeSelf)
                    {
                        Plane_R.SetActive(false);
                    }
                }
            }
            else
            {
                // No hit on that layer within range also clears any image left over from an
                // earlier frame.
                if (Plane_L != null && Plane_L.activeSelf)
                {
                    Plane_L.SetActive(false);
                }
                if (Plane_R != null && Plane_R.activeSelf)
                {
                    Plane_R.SetActive(false);
                }
            }
        }
    }
 
 
    #region 逻辑相关
 
    #region 37-1BL的准备和应用
    //逻辑块
 
    //运行前的准备
    //function 逻辑块的准备
    public virtual void PreparObjDatasForRun()
    {
 
 
        #region  准备逻辑块属性
        // Copies the saved pose into the working fields and then onto the transform; Start calls
        // it, and so does ApplyPropertyPanel after an edit.
        labObj.x = labObj.x0;
        labObj.y = labObj.y0;
        labObj.z = labObj.z0;
 
        labObj.rx = labObj.rx0;
        labObj.ry = labObj.ry0;
        labObj.rz = labObj.rz0;
 
        labObj.dLength = labObj.dLength0;
        labObj.dWidth = labObj.dWidth0;
        labObj.dHeight = labObj.dHeight0;
        #endregion
 
 
        #region  更新样件位置数据
        this.gameObject.transform.position = new Vector3((float)labObj.x,
              (float)labObj.y,
               (float)labObj.z);
 
        this.gameObject.transform.eulerAngles = new Vector3((float)labObj.rx,
             (float)labObj.ry,
             (float)labObj.rz);
 
        // The scale is built from length, width and height in that order, matching how Awake
        // stores y into dWidth0 and z into dHeight0.
        this.gameObject.transform.localScale = new Vector3((float)labObj.dLength,
                (float)labObj.dWidth, (float)labObj.dHeight);
        #endregion
    }
 
 
    //function 逻辑块
    public virtual void DealObjDatasInUpdate_RuningAndPause()
    {
        // Only position and rotation are saved back each frame; the saved scale keeps its Awake
        // value.
        labObj.x0 = gameObject.transform.position.x;
        labObj.y0 = gameObject.transform.position.y;
        labObj.z0 = gameObject.transform.position.z;
 
        labObj.rx0 = gameObject.transform.eulerAngles.x;
        labObj.ry0 = gameObject.transform.eulerAngles.y;
        labObj.rz0 = gameObject.transform.eulerAngles.z;
 
    }
 
    #endregion
 
    #region 属性面板逻辑应用
    //属性面板的应用
    //function 属性面板逻辑应用
    void SetPropertyPanel()
    {
        {
            // The list is rebuilt from scratch, and its order is the contract ApplyPropertyPanel
            // reads by index.
            Lab3D.propertySets.Clear();
            Lab3D.rectPropertyRect = new Rect(0, 0, 450, 256);
            Lab3D.PropertyContentHeight = 200f;
 
            #region 属性标题栏
 
            Lab3D.isPropertySetsFormHasInitButton = false;
            Lab3D.isPropertySetsFormHasBLButton = false;
 
            #endregion
 
            PropertySet ps;
            ps = new PropertySet();
            ps.strName = "";
            ps.strCenter = "小孔板";
            ps.strType = "Title";
            Lab3D.propertySets.Add(ps);
 
            ps = new PropertySet();
            ps.strName = "名称";
            ps.strEnd = "";
            ps.strType = "String";
            ps.strPlaceholder = "";
            ps.strProperty = labObj.showName;
            ps.isStrCannotEmpty = true;
            ps.isNameOrder = true;
            Lab3D.propertySets.Add(ps);
 
            // These six "Line" entries fill indices 2 to 7, and ApplyPropertyPanel steps over
            // them.
            for (int i = 0; i < 6; i++)
            {
                ps = new PropertySet();
                ps.strType = "Line";
                Lab3D.propertySets.Add(ps);
            }
 
            ps = new PropertySet(); //1
            ps.strName = "";
            ps.strCenter = "中心XYZ坐标(米m)";
            ps.strType = "Title";
            Lab3D.propertySets.Add(ps);
 
            ps = new PropertySet(); //1.1
            ps.strName = "ox.轴坐标";
            ps.strEnd = "  米";
            ps.strType = "Number";
            ps.strPlaceholder = "";
            // The value is formatted with Lab3D.strNumberRule and parsed back, so the panel shows
            // it rounded to that rule. x is limited to −1 to 1 inclusive, y to 0 to 1, and z to
            // −0.75 to 0.75.
            ps.dProperty = double.Parse(labObj.x0.ToString(Lab3D.strNumberRule));
            ps.isStrCannotEmpty = true;
            ps.isdMinMax = true;
            ps.dmin = -1;
            ps.isdminInclude = true;
            ps.dmax = 1;
            ps.isdmaxInclude = true;
            Lab3D.propertySets.Add(ps);
 
            ps = new PropertySet(); //1.2
            ps.strName = "oy.轴坐标";
            ps.strEnd = "  米";
            ps.strType = "Number";
            ps.strPlaceholder = "";
            ps.dProperty = double.Parse(labObj.y0.ToString(Lab3D.strNumberRule));
            ps.isStrCannotEmpty = true;
            ps.isdMinMax = true;
            ps.dmin = 0;
            ps.isdminInclude = true;
            ps.dmax = 1;
            ps.isdmaxInclude = true;
            Lab3D.propertySets.Add(ps);
 
            ps = new PropertySet(); //1.3
            ps.strName = "oz.轴坐标";
            ps.strEnd = "  米";
            ps.strType = "Number";
            ps.strPlaceholder = "";
            ps.dProperty = double.Parse(labObj.z0.ToString(Lab3D.strNumberRule));
            ps.isStrCannotEmpty = true;
            ps.isdMinMax = true;
            ps.dmin = -0.75;
            ps.isdminInclude = true;
            ps.dmax = 0.75;
            ps.isdmaxInclude = true;
            Lab3D.propertySets.Add(ps);
 
            ps = new PropertySet(); //2
            ps.strName = "";
            ps.strCenter = "绕中心XYZ轴旋转度数(度°)";
            ps.strType = "Title";
            Lab3D.propertySets.Add(ps);
 
            ps = new PropertySet(); //2.1
            ps.strName = "ox.轴旋转度数";
            ps.strEnd = "  度";
            ps.strType = "Number";
            ps.strPlaceholder = "";
            ps.dProperty = double.Parse(labObj.rx0.ToString(Lab3D.strNumberRule));
            ps.isStrCannotEmpty = true;
            ps.isdMinMax = true;
            // Each rotation field accepts −360 to 360 degrees, both ends included.
            ps.dmin = -360;
            ps.isdminInclude = true;
            ps.dmax = 360;
            ps.isdmaxInclude = true;
            Lab3D.propertySets.Add(ps);
 
            ps = new PropertySet(); //2.2
            ps.strName = "oy.轴旋转度数";
            ps.strEnd = "  度";
            ps.strType = "Number";
            ps.strPlaceholder = "";
            ps.dProperty = double.Parse(labObj.ry0.ToString(Lab3D.strNumberRule));
            ps.isStrCannotEmpty = true;
            ps.isdMinMax = true;
            ps.dmin = -360;
            ps.isdminInclude = true;
            ps.dmax = 360;
            ps.isdmaxInclude = true;
            Lab3D.propertySets.Add(ps);
 
            ps = new PropertySet(); //2.3
            ps.strName = "oz.轴旋转度数";
            ps.strEnd = "  度";
            ps.strType = "Number";
            ps.strPlaceholder = "";
            ps.dProperty = double.Parse(labObj.rz0.ToString(Lab3D.strNumberRule));
            ps.isStrCannotEmpty = true;
            ps.isdMinMax = true;
            ps.dmin = -360;
            ps.isdminInclude = true;
            ps.dmax = 360;
            ps.isdmaxInclude = true;
            Lab3D.propertySets.Add(ps);
 
        }
 
    }
    //属性面板（确认属性后应用）
    void ApplyPropertyPanel()
    {
        // Walks the fixed layout: 0 is the title, 1 the name, 2–7 the lines, 8 a title, 9–11
        // x/y/z, 12 a title, 13–15 the rotations. Tracing it, i reaches 1, reads [1], and ends at
        // 8 after the six skips. It then steps to 9, reads 9–11, steps to 13 and reads 13–15.
        int i = 0;
 
        #region  名称
        i++;
        labObj.showName = Lab3D.propertySets[i++].strProperty;
        i++;
        i++;
        i++;
        i++;
        i++;
        i++;
        #endregion
 
        #region  中心XYZ坐标(米m)
        i++;
        labObj.x0 = Lab3D.propertySets[i++].dProperty;
        labObj.y0 = Lab3D.propertySets[i++].dProperty;
        labObj.z0 = Lab3D.propertySets[i++].dProperty;
        #endregion
 
        #region  绕中心XYZ轴旋转度数(度°)
        i++;
        labObj.rx0 = Lab3D.propertySets[i++].dProperty;
        labObj.ry0 = Lab3D.propertySets[i++].dProperty;
        labObj.rz0 = Lab3D.propertySets[i++].dProperty;
        #endregion
 
        // Applies the edited pose to the transform at once; the next Update then copies it back
        // unchanged.
        PreparObjDatasForRun();
    }
 
    #endregion
 
    #endregion
 
}
