/*
 * Places a flashlight-like lab object that casts a colored spot beam, and traces that beam through
 * prism reflections every frame. Awake builds a LabObjectOptics record, gives it a display name no
 * other registered object uses, and adds it to Lab3D.labObjs. Start applies that record to the
 * transform and publishes six program variables. Each Update first copies the current pose back
 * into the record, adjusts the position limits when the camera mode changes, then raycasts from
 * dianTongRay and lets FanSheLit place one spot light per reflection, destroying lights beyond
 * this frame's count. SetPropertyPanel and ApplyPropertyPanel write and read Lab3D.propertySets at
 * fixed indices, so their orders must match.
 */
using UnityEngine;

public class _ShouDianTong_green_S : MonoBehaviour
{
    /// <summary>
    /// Source of the beam: the ray starts at its position and points along its negative local X
    /// axis.
    /// </summary>
    public GameObject dianTongRay;
    public Light beamLight;          //光线的光源

    public static bool HitBool = false;

    GameObject DengPao;
    GameObject GuangZhu;
    Ray ray;
    RaycastHit hit;
    LayerMask mask;
    /// <summary>
    /// Entry n is the scene object named gameObject.name + "_Lit" + n, so the 28 slots cap how many
    /// reflected segments can exist.
    /// </summary>
    private GameObject[] SportLit = new GameObject[28];//生成的数组
    /// <summary>
    /// Count of segments placed in the current frame; Update resets it to 0 before tracing.
    /// </summary>
    private int NamNumber = 0;                           //数组编号
    /// <summary>
    /// Largest segment count reached so far; Update destroys the entries from NamNumber up to this
    /// value.
    /// </summary>
    private int NamNymberEnd = 0;
    public int nReflections;             //光反射的次数
    private float angle;                 //光有入射角  法线
    private Vector3 inDirection;         //入射光方向
    private Vector3 Hit_Point;
    private Vector3 Ray_star;            //射线第二个点位置
    private float Distance;              //光的射线物体与镜子的距离
    private bool Is2D = false;
    private bool Is3D = false;

    #region//参数定义区

    private LabObjectOptics labObj;

    #endregion

    // Use this for initialization
    void Awake()    //MonoBehaviour 初始化
    {

        #region//参数定义区

        // Both children are found by name prefix, and PreparObjDatasForRun reads their
        // MeshRenderer, so they must exist before Start runs.
        DengPao = Lab3D.GetChildGameObjectStartsWith(gameObject, "dengPao");
        GuangZhu = Lab3D.GetChildGameObjectStartsWith(gameObject, "guangZhu");

        labObj = new LabObjectOptics();
        labObj.gmeObj = gameObject;

        // ObjNameNO is read and then incremented, so with ObjNameNO at 5 the object becomes
        // "LabScene_五棱镜_5" and the counter becomes 6; this unique name also prefixes the beam
        // light names.
        gameObject.name = "LabScene_五棱镜_" + Lab3D.ObjNameNO++;       //改变 gameObject 的名称
        labObj.name = gameObject.name;

        int nameNo = 0;
        // The display name starts from the already incremented counter, e.g. 五棱镜6; on a clash
        // nameNo grows and i = -1 restarts the scan, so the result is the first suffix no other
        // entry uses.
        labObj.showName = "五棱镜" + (Lab3D.ObjNameNO + nameNo);
        for (int i = 0; i < Lab3D.labObjs.Count; i++)
        {
            if (object.ReferenceEquals(Lab3D.labObjs[i], labObj))
                continue;
            if (labObj.showName == Lab3D.labObjs[i].showName)
            {
                nameNo++;
                labObj.showName = "五棱镜" + (Lab3D.ObjNameNO + nameNo);
                i = -1;
            }
        }   //判断名称是否重复，处理名称

        labObj.parentName = "";     //物体所属的父物体的名字
        labObj.prefabName = "_shouDianTong_green_S";

        labObj.type = nameof(_ShouDianTong_green_S);

        labObj.iSelectOrder = 1;

        labObj.position0 = transform.position;
        labObj.eulerAngles0 = transform.eulerAngles;
        labObj.scale0 = transform.localScale;

        labObj.isCastShadows = true; ;             //MeshRender.castShadows

        labObj.isRigidbody = false;                //useGravity

        // An orthographic camera gets limit type 0 and sets Is3D, a perspective camera gets type 2
        // and sets Is2D; Update reads these flags to swap the values when the mode changes.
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

        // The allowed box is the desk bounds shrunk by 1 on each X side, by 2 at the bottom and 1
        // at the top on Y, and by 1.25 on each Z side.
        labObj.limitMinPosition = new Vector3(Lab3D.labScene.desktopMin.x + 1f, Lab3D.labScene.desktopMin.y + 2f, Lab3D.labScene.desktopMin.z + 1.25f);
        labObj.limitMaxPosition = new Vector3(Lab3D.labScene.desktopMax.x - 1f, Lab3D.labScene.desktopMax.y - 1f, Lab3D.labScene.desktopMax.z - 1.25f);

        labObj.limitEXType = 0;
        labObj.limitEYType = 0;
        labObj.limitEZType = 0;

        // colorDates[0] is the only color entry; PreparObjDatasForRun applies it to both meshes
        // and the beam light, and the property panel edits it.
        labObj.colorDates.Add(new Color(0, 1, 0));

        // DealObjDatasInUpdate_RuningAndPause overwrites x0..rz0 every frame, so after the first
        // Update they hold the last placed pose, not this spawn pose.
        labObj.x0 = gameObject.transform.position.x;
        labObj.y0 = gameObject.transform.position.y;
        labObj.z0 = gameObject.transform.position.z;

        labObj.rx0 = gameObject.transform.eulerAngles.x;
        labObj.ry0 = gameObject.transform.eulerAngles.y;
        labObj.rz0 = gameObject.transform.eulerAngles.z;

        // localScale y goes into dWidth0 and z goes into dHeight0. PreparObjDatasForRun writes
        // them back in the order (dLength, dWidth, dHeight), so each scale returns to its own
        // axis when applied.
        labObj.dLength0 = gameObject.transform.localScale.x;
        labObj.dHeight0 = gameObject.transform.localScale.z;
        labObj.dWidth0 = gameObject.transform.localScale.y;

        labObj.isMenuEnable = true;

        labObj.labMenu = new LabMenu();

        labObj.labMenu.menuPosition = new Vector3(0f, 0f, 0f);

        // Two menu entries, matching the two-element arrays filled below.
        labObj.labMenu.iCount = 2;

        labObj.labMenu.strMenu = new string[2];

        labObj.labMenu.iMenuState = new int[2];

        labObj.labMenu.isShowing = false;

        labObj.labMenu.strMenu[0] = "labmNotePanel";
        labObj.labMenu.iMenuState[0] = 2;
        labObj.labMenu.strMenu[1] = "labmStopDriving";
        labObj.labMenu.iMenuState[1] = 2;

        labObj.settingDialogName = "LabProperty2DControl";

        // The record is added last, so the name scan above never meets this object in the list.
        Lab3D.labObjs.Add(labObj);

        #endregion

    }

    // Use this for initialization
    void Start()    //MonoBehaviour 初始化
    {
        #region//参数定义区

        // labObj.x..rz are only set inside PreparObjDatasForRun, so it must run before the
        // variables below read them.
        PreparObjDatasForRun();   //物体状态复位

        #region//制作程序变量

        LabProgram.BL bL;

        // One variable per coordinate and angle, named by display name plus a suffix such as
        // 五棱镜6_x; the initial and current value start as the same text.
        bL = new LabProgram.BL();
        bL.name = labObj.showName + "_x";
        bL.strInitValue = labObj.x.ToString();
        bL.strValue = bL.strInitValue;
        bL.strType = "";
        bL.strNote = "物体X坐标，两位小数";
        LabProgram.BLs.Add(bL);

        bL = new LabProgram.BL();
        bL.name = labObj.showName + "_y";
        bL.strInitValue = labObj.y.ToString();
        bL.strValue = bL.strInitValue;
        bL.strType = "";
        bL.strNote = "物体Y坐标，两位小数";
        LabProgram.BLs.Add(bL);

        bL = new LabProgram.BL();
        bL.name = labObj.showName + "_z";
        bL.strInitValue = labObj.z.ToString();
        bL.strValue = bL.strInitValue;
        bL.strType = "";
        bL.strNote = "物体Z坐标，两位小数";
        LabProgram.BLs.Add(bL);

        bL = new LabProgram.BL();
        bL.name = labObj.showName + "_rx";
        bL.strInitValue = labObj.rx.ToString();
        bL.strValue = bL.strInitValue;
        bL.strType = "";
        bL.strNote = "物体X旋转角度，两位小数";
        LabProgram.BLs.Add(bL);

        bL = new LabProgram.BL();
        bL.name = labObj.showName + "_ry";
        bL.strInitValue = labObj.ry.ToString();
        bL.strValue = bL.strInitValue;
        bL.strType = "";
        bL.strNote = "物体Y旋转角度，两位小数";
        LabProgram.BLs.Add(bL);

        bL = new LabProgram.BL();
        bL.name = labObj.showName + "_rz";
        bL.strInitValue = labObj.rz.ToString();
        bL.strValue = bL.strInitValue;
        bL.strType = "";
        bL.strNote = "物体Z旋转角度，两位小数";
        LabProgram.BLs.Add(bL);

        #endregion

        #endregion
    }

    // Update is called once per frame
    void Update()
    {
        // Runs first, so x0..rz0 hold this frame's pose before the limits and the beam are
        // handled.
        DealObjDatasInUpdate_RuningAndPause();

        #region//2D下限制只能在平面内移动，3D下放开限制
        // Awake sets one of Is2D and Is3D to match the starting camera mode, and each branch then
        // runs once per camera-mode change.
        if (Camera.main.orthographic == true)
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
        else if (Is3D)
        {
            labObj.limitPXType = 2;
            labObj.limitPYType = 2;
            labObj.limitPZType = 2;
            Is3D = false;
            Is2D = true;
        }
        Lab3D.FixPosition(labObj);
        Lab3D.FixVelocity(labObj);             //由于X、Y轴被固定 需要计算速度避免弹性碰撞
        #endregion

        #region//射线检测，生成反射光线
        // FanSheLit overwrites this ray with each reflected one, so it is rebuilt from dianTongRay
        // every frame.
        ray = new Ray(dianTongRay.transform.position, -dianTongRay.transform.right);

        // Shift binds tighter than OR, so the mask is the value 4 combined with the Shelf layer
        // bit; ~mask makes the raycast skip exactly those layers.
        mask = 4 | 1 << LayerMask.NameToLayer("Shelf");

        // The segment count restarts every frame, so on a frame with no hit all earlier segments
        // are removed.
        NamNumber = 0;
        if (Physics.Raycast(ray, out hit, 1000, ~mask))
        {
            // Only the first hit's collider name decides; for "_shouDianTong_ray" FanSheLit's
            // first pass places no light because it only reacts to the prism name, so NamNumber
            // stays 0.
            if (hit.collider.name == "_wuLengJing_prism_50")
            {
                FanSheLit();    //生成光线
            }
            else if (hit.collider.name == "_shouDianTong_ray")
            {
                FanSheLit();    //生成光线
            }
        }

        // NamNymberEnd only grows, keeping the largest count ever placed.
        if (NamNymberEnd < NamNumber)
            NamNymberEnd = NamNumber;

        // Example: an earlier frame placed 5 lights and this frame 2, so NamNymberEnd is 5 and the
        // loop destroys entries 4, 3 and 2; FanSheLit recreates a light by name when its index is
        // needed again.
        for (int i = NamNymberEnd; i > NamNumber; i--)
        {
            Destroy(SportLit[i - 1]);         //删除上次的光线生成的光
        }
        #endregion

    }

    /// <summary>
    /// Continues from the hit that Update left in the hit field, so it must be called right after a
    /// successful raycast. Each pass places one spot light at a hit point, aimed along the
    /// reflected direction, then advances NamNumber.
    /// </summary>
    public void FanSheLit()
    {
        nReflections = 1;

        // nReflections starts at 1 and goes up by one for each prism hit, so the loop keeps
        // running while the beam keeps striking prisms. It stops on the first miss or non-prism
        // hit. SportLit holds 28 entries, so the loop also stops once NamNumber reaches 28.
        for (int a = 0; a < nReflections && NamNumber < SportLit.Length; a++)
        {
            // Pass 0 reuses Update's hit instead of casting again; only a prism hit adds a segment
            // and extends the loop.
            if (a == 0)
            {
                if (hit.collider.name == "_wuLengJing_prism_50")
                {
                    // Distance is half the first segment's length, e.g. a 4-unit segment gives 2.
                    Distance = Vector3.Distance(dianTongRay.transform.position, hit.point) / 2;
                    Vector3 firstDirection = hit.point - dianTongRay.transform.position;
                    // For a ray striking a face, the angle to the outward normal is above 90;
                    // turning toward the normal by twice the excess mirrors it. Example: 120
                    // degrees gives angle 30 and a 60-degree turn, leaving the new direction 60
                    // degrees from the normal. With maxMagnitudeDelta 0 the length is kept.
                    angle = Vector3.Angle(firstDirection, hit.normal) - 90;
                    inDirection = Vector3.RotateTowards(firstDirection, hit.normal, 2 * angle * Mathf.Deg2Rad, 0);
                    Ray_star = hit.point;
                    Hit_Point = hit.point;

                    ray = new Ray(Ray_star, inDirection);
                    // A light already named for this index is reused; otherwise the
                    // "_shouDianTong_ray1" resource is instantiated and given that name so later
                    // frames find it.
                    SportLit[NamNumber] = GameObject.Find(gameObject.name + "_Lit" + NamNumber);

                    if (SportLit[NamNumber] == null)
                    {
                        //生成新的射线
                        SportLit[NamNumber] = (GameObject)Instantiate(Resources.Load("_shouDianTong_ray1"));
                        SportLit[NamNumber].name = gameObject.name + "_Lit" + NamNumber;
                    }

                    SportLit[NamNumber].transform.position = Ray_star;
                    SportLit[NamNumber].transform.LookAt(ray.GetPoint(1));
                    SportLit[NamNumber].GetComponent<Light>().color = beamLight.color;
                    // With Distance 2 the first light gets beamLight.intensity - 2 and spotAngle
                    // beamLight.spotAngle + 2 + 60, so a farther first hit gives a dimmer, wider
                    // light.
                    SportLit[NamNumber].GetComponent<Light>().intensity = beamLight.intensity - Distance;          //设置射线照明宽度
                    SportLit[NamNumber].GetComponent<Light>().spotAngle = beamLight.spotAngle + Distance + Distance * 30;           //设置射线宽度

                    NamNumber++;
                    nReflections++;
                }
            }
            else if (Physics.Raycast(ray, out hit, 1000, ~mask))
            {
                if (hit.collider.name == "_wuLengJing_prism_50")
                {
                    // A running average of the old value and the new segment length, e.g. 2 and a
                    // 3-unit segment give 2.5.
                    Distance = (Distance + Vector3.Distance(Hit_Point, hit.point)) / 2;
                    UnityEngine.Debug.Log(Distance);

                    angle = Vector3.Angle(inDirection, hit.normal) - 90;
                    inDirection = Vector3.RotateTowards(inDirection, hit.normal, 2 * angle * Mathf.Deg2Rad, 0);
                    Ray_star = hit.point;
                    Hit_Point = hit.point;

                    ray = new Ray(Ray_star, inDirection);
                    SportLit[NamNumber] = GameObject.Find(gameObject.name + "_Lit" + NamNumber);

                    if (SportLit[NamNumber] == null)
                    {
                        //生成新的射线
                        SportLit[NamNumber] = (GameObject)Instantiate(Resources.Load("_shouDianTong_ray1"));
                        SportLit[NamNumber].name = gameObject.name + "_Lit" + NamNumber;
                    }

                    SportLit[NamNumber].transform.position = Ray_star;
                    SportLit[NamNumber].transform.LookAt(ray.GetPoint(1));
                    SportLit[NamNumber].GetComponent<Light>().color = beamLight.color;
                    // Values build on light NamNumber - 1, which exists because a pass past 0 is
                    // reached only after pass 0 placed a light; with Distance 2.5 the intensity
                    // drops by 2.5 and the spotAngle grows by 75.
                    SportLit[NamNumber].GetComponent<Light>().intensity = SportLit[NamNumber - 1].GetComponent<Light>().intensity - Distance;
                    SportLit[NamNumber].GetComponent<Light>().spotAngle = SportLit[NamNumber - 1].GetComponent<Light>().spotAngle + Distance * 30;

                    NamNumber++;
                    nReflections++;
                }
            }
        }
    }

    //预备对象数据，准备运行
    public virtual void PreparObjDatasForRun()
    {
        #region//参数定义区

        // Copies the stored pose and scale into the live fields and onto the transform; since
        // x0..rz0 follow the transform every frame, this reapplies the last pose unless
        // ApplyPropertyPanel changed them first.
        labObj.x = labObj.x0;
        labObj.y = labObj.y0;
        labObj.z = labObj.z0;

        gameObject.transform.position = new Vector3((float)labObj.x, (float)labObj.y, (float)labObj.z);  // set x,y,z


        labObj.rx = labObj.rx0;
        labObj.ry = labObj.ry0;
        labObj.rz = labObj.rz0;
        gameObject.transform.eulerAngles = new Vector3((float)labObj.rx, (float)labObj.ry, (float)labObj.rz);         // set rx,ry,rz

        labObj.dLength = labObj.dLength0;
        labObj.dHeight = labObj.dHeight0;
        labObj.dWidth = labObj.dWidth0;
        gameObject.transform.localScale = new Vector3((float)labObj.dLength, (float)labObj.dWidth, (float)labObj.dHeight);         // set x,y,z

        ((MeshRenderer)GuangZhu.GetComponent("MeshRenderer")).material.color = labObj.colorDates[0];
        ((MeshRenderer)DengPao.GetComponent("MeshRenderer")).material.color = labObj.colorDates[0];

        // The beam gets the same color, with intensity three times its alpha, e.g. alpha 1 gives
        // 3; FanSheLit derives every reflected light's color and strength from these values.
        beamLight.color = labObj.colorDates[0];
        beamLight.intensity = labObj.colorDates[0].a * 3;

        #endregion
    }

    //依据对象数据的变化，在运行和暂停时类对象数据处理
    public virtual void DealObjDatasInUpdate_RuningAndPause()
    {
        #region//参数定义区

        {
            //物体手动移动后当作该物体的新位置保存

            labObj.x0 = gameObject.transform.position.x;
            labObj.y0 = gameObject.transform.position.y;
            labObj.z0 = gameObject.transform.position.z;

            // Rotations are copied too, but scale is not, so PreparObjDatasForRun resets
            // localScale to the dLength0, dWidth0 and dHeight0 values.
            labObj.rx0 = gameObject.transform.eulerAngles.x;
            labObj.ry0 = gameObject.transform.eulerAngles.y;
            labObj.rz0 = gameObject.transform.eulerAngles.z;
        }

        #endregion
    }

    //制作属性面板
    void SetPropertyPanel()
    {
        // Rows are added in a fixed order: 0 basic header, 1 name, 2 color, 3-7 blank spacers, 8
        // position header, 9-11 X Y Z, 12 rotation header, 13-15 rotations, 16 spacer, 17 other
        // header. ApplyPropertyPanel reads them by these indices, so adding a row means changing
        // both methods.
        PropertySet propertySet;

        //### 属性面板 ###

        Lab3D.propertySets.Clear();     //清空属性设置面板

        Lab3D.rectPropertyRect = new Rect(0, 0, 450, 256);
        Lab3D.PropertyContentHeight = 200;
        Lab3D.isPropertySetsFormHasInitButton = false;
        Lab3D.isPropertySetsFormHasBLButton = false;

        propertySet = new PropertySet();
        propertySet.strName = "";
        propertySet.strCenter = "基本属性";
        propertySet.strType = "v3";
        Lab3D.propertySets.Add(propertySet);

        propertySet = new PropertySet();
        propertySet.strName = "物体名称";
        propertySet.strEnd = "";
        propertySet.strType = "s";
        propertySet.strPlaceholder = "";
        propertySet.strProperty = labObj.showName;
        propertySet.isStrCannotEmpty = true;
        propertySet.isNameOrder = true;
        Lab3D.propertySets.Add(propertySet);

        propertySet = new PropertySet();
        propertySet.strName = "颜色";
        propertySet.strEnd = "";
        propertySet.strType = "color";
        propertySet.colProperty = labObj.colorDates[0];
        Lab3D.propertySets.Add(propertySet);

        for (int i = 0; i < 5; i++)
        {
            propertySet = new PropertySet();
            propertySet.strType = "null";
            Lab3D.propertySets.Add(propertySet);
        }

        propertySet = new PropertySet();
        propertySet.strName = "";
        propertySet.strCenter = "位置";
        propertySet.strType = "v3";
        Lab3D.propertySets.Add(propertySet);

        propertySet = new PropertySet();
        propertySet.strName = "X";
        propertySet.strEnd = "";
        propertySet.strType = "d";
        propertySet.strPlaceholder = "";
        // Formatting with Lab3D.strNumberRule and parsing back rounds the shown value to that
        // rule's precision; X may range from -1 to 1, both ends included.
        propertySet.dProperty = double.Parse(labObj.x0.ToString(Lab3D.strNumberRule));
        propertySet.isStrCannotEmpty = true;
        propertySet.isdMinMax = true;
        propertySet.dmin = -1;
        propertySet.isdminInclude = true;
        propertySet.dmax = 1;
        propertySet.isdmaxInclude = true;
        Lab3D.propertySets.Add(propertySet);

        propertySet = new PropertySet();
        propertySet.strName = "Y";
        propertySet.strEnd = "";
        propertySet.strType = "d";
        propertySet.strPlaceholder = "";
        propertySet.dProperty = double.Parse(labObj.y0.ToString(Lab3D.strNumberRule));     //参见 Awake() 函数   labObj.y0 = gameObject.transform.position.y;
        propertySet.isStrCannotEmpty = true;
        propertySet.isdMinMax = true;
        // Y is limited to 0..1, and Z below to -0.75..0.75, both ends included.
        propertySet.dmin = 0;
        propertySet.isdminInclude = true;
        propertySet.dmax = 1;
        propertySet.isdmaxInclude = true;
        Lab3D.propertySets.Add(propertySet);

        propertySet = new PropertySet();
        propertySet.strName = "Z";
        propertySet.strEnd = "";
        propertySet.strType = "d";
        propertySet.strPlaceholder = "";
        propertySet.dProperty = double.Parse(labObj.z0.ToString(Lab3D.strNumberRule));
        propertySet.isStrCannotEmpty = true;
        propertySet.isdMinMax = true;
        propertySet.dmin = -0.75;
        propertySet.isdminInclude = true;
        propertySet.dmax = 0.75;
        propertySet.isdmaxInclude = true;
        Lab3D.propertySets.Add(propertySet);

        propertySet = new PropertySet();
        propertySet.strName = "";
        propertySet.strCenter = "绕轴旋转";
        propertySet.strType = "v3";
        Lab3D.propertySets.Add(propertySet);

        propertySet = new PropertySet();
        propertySet.strName = "XX";
        propertySet.strEnd = "";
        propertySet.strType = "d";
        propertySet.strPlaceholder = "";
        propertySet.dProperty = double.Parse(labObj.rx0.ToString(Lab3D.strNumberRule));
        propertySet.isStrCannotEmpty = true;
        propertySet.isdMinMax = true;
        // Each rotation accepts -360 to 360 degrees inclusive.
        propertySet.dmin = -360;
        propertySet.isdminInclude = true;
        propertySet.dmax = 360;
        propertySet.isdmaxInclude = true;
        Lab3D.propertySets.Add(propertySet);

        propertySet = new PropertySet();
        propertySet.strName = "YY";
        propertySet.strEnd = "";
        propertySet.strType = "d";
        propertySet.strPlaceholder = "";
        propertySet.dProperty = double.Parse(labObj.ry0.ToString(Lab3D.strNumberRule));
        propertySet.isStrCannotEmpty = true;
        propertySet.isdMinMax = true;
        propertySet.dmin = -360;
        propertySet.isdminInclude = true;
        propertySet.dmax = 360;
        propertySet.isdmaxInclude = true;
        Lab3D.propertySets.Add(propertySet);

        propertySet = new PropertySet();
        propertySet.strName = "ZZ";
        propertySet.strEnd = "";
        propertySet.strType = "d";
        propertySet.strPlaceholder = "";
        propertySet.dProperty = double.Parse(labObj.rz0.ToString(Lab3D.strNumberRule));
        propertySet.isStrCannotEmpty = true;
        propertySet.isdMinMax = true;
        propertySet.dmin = -360;
        propertySet.isdminInclude = true;
        propertySet.dmax = 360;
        propertySet.isdmaxInclude = true;
        Lab3D.propertySets.Add(propertySet);

        propertySet = new PropertySet();
        propertySet.strType = "null";
        Lab3D.propertySets.Add(propertySet);

        propertySet = new PropertySet();
        propertySet.strName = "";
        propertySet.strCenter = "其他属性";
        propertySet.strType = "v3";
        Lab3D.propertySets.Add(propertySet);

    }

    //应用属性面板数据
    void ApplyPropertyPanel()
    {
        // One index walks the rows: skip header 0, read name 1 and color 2, skip six rows to reach
        // 9, read X Y Z at 9-11, skip header 12, then read rotations 13-15.
        int i = 0;

        i++;

        labObj.showName = Lab3D.propertySets[i++].strProperty;

        labObj.colorDates[0] = Lab3D.propertySets[i++].colProperty;

        i++;
        i++;
        i++;
        i++;
        i++;
        i++;

        labObj.x0 = Lab3D.propertySets[i++].dProperty;

        labObj.y0 = Lab3D.propertySets[i++].dProperty;

        labObj.z0 = Lab3D.propertySets[i++].dProperty;

        i++;

        labObj.rx0 = Lab3D.propertySets[i++].dProperty;

        labObj.ry0 = Lab3D.propertySets[i++].dProperty;

        labObj.rz0 = Lab3D.propertySets[i++].dProperty;

        // The new values go into x0..rz0 and are applied at once, so the object jumps to the
        // entered pose and color.
        PreparObjDatasForRun();
    }

}
