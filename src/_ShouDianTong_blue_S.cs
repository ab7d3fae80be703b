/*
 * Drives a movable flashlight object in a lab scene. Awake registers a LabObjectOptics record in
 * Lab3D.labObjs with position limits, one color and a two-item menu, and Start publishes six
 * position and rotation variables to LabProgram.BLs. Each frame, Update copies the transform into
 * the record's x0..rz0, resets the position limit types when the main camera changes projection,
 * and casts a ray from dianTongRay. When that ray hits a collider named 操作区 or 镜子, FanSheLit
 * places a chain of spotlights at successive bounce points. SetPropertyPanel fills
 * Lab3D.propertySets in a fixed order, and ApplyPropertyPanel reads it back by index and then
 * calls PreparObjDatasForRun.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using System;

public class _ShouDianTong_blue_S : MonoBehaviour
{
    public GameObject dianTongRay;
    public Light beamLight;

    public static bool HitBool;

    private GameObject DengPao;
    private GameObject GuangZhu;

    private Ray ray;
    private RaycastHit hit;

    LayerMask mask;

    /// <summary>
    /// Bounce lights, one per slot. Slot n holds the object named gameObject.name + "Lit" + n, so
    /// FanSheLit can find a light left from an earlier frame by name. The array length of 30 caps
    /// the chain length.
    /// </summary>
    private GameObject[] SportLit = new GameObject[30];
    

    /// <summary>
    /// Number of bounce lights placed in the current frame, which is also the next free SportLit
    /// slot.
    /// </summary>
    int NamNumber = 0;
    /// <summary>
    /// Highest NamNumber reached so far. Update destroys the slots between NamNumber and this mark
    /// when the chain gets shorter.
    /// </summary>
    int NamNymberEnd = 0;
    /// <summary>
    /// Loop bound for FanSheLit: it starts at 1 and grows by one per hit, so the loop runs exactly
    /// one step past the last hit.
    /// </summary>
    public int nReflections = 0;
    float angle;
    Vector3 inDirection;
    Vector3 Hit_Point;
    Vector3 Ray_star;
    /// <summary>
    /// Running average of segment lengths along the bounce chain. Each new light subtracts it from
    /// the previous intensity and widens its spot by 30 times it.
    /// </summary>
    float Distance;
    /// <summary>
    /// Record which camera mode last set the position limit types, so Update rewrites them only
    /// when Camera.main.orthographic changes.
    /// </summary>
    bool Is2D = false;
    bool Is3D = false;


    private LabObjectOptics labObj;

    void Awake()
    {
        DengPao = Lab3D.GetChildGameObjectStartsWith(gameObject, "灯泡");
        GuangZhu = Lab3D.GetChildGameObjectStartsWith(gameObject, "光柱");

        labObj = new LabObjectOptics();
        labObj.gmeObj = this.gameObject;
        // The global counter is read and then incremented, so the object name uses the old value
        // while showName below starts from the new one. E.g. with ObjNameNO at 4, the name ends in
        // 4 and the first candidate display name ends in 5.
        gameObject.name = "ShouDianTong_blue_" + Lab3D.ObjNameNO++;
        labObj.name = gameObject.name;

        // 显示名称不重复
        int ObjNameNO = 0;
        labObj.showName = "Object Display Name No " + (Lab3D.ObjNameNO + ObjNameNO);
        // Setting ii to -1 restarts the scan after each bump, so the final name matches no entry
        // in the list. E.g. if names ending in 5 and 6 exist, the loop settles on 7.
        for (int ii = 0; ii < Lab3D.labObjs.Count; ii++)
        {
            if (Lab3D.labObjs[ii] == labObj)
            {
                continue;
            };
            if (labObj.showName == Lab3D.labObjs[ii].showName)
            {
                ObjNameNO++;
                labObj.showName = "Object Display Name No " + (Lab3D.ObjNameNO + ObjNameNO);
                ii = -1;
            }
        }

        labObj.parentName = ""; //父物体名称。
        labObj.prefabName = "_SPOTLIGHT_S"; // 实例化名称。
        labObj.type = "光罩";
        labObj.iSelectOrder = 1; //进行素材操作排序， 1代表第一。
        labObj.position0 = transform.position;
        labObj.eulerAngles0 = transform.eulerAngles;
        labObj.scale0 = transform.localScale;
        labObj.isCastShadows = true;
        labObj.isRigidbody = false;

        // 操作边界问题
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
        // Keeps the object inside the desk bounds, inset by 1 on x and 1.25 on z; on y it is inset
        // 2 from the bottom but only 1 from the top.
        labObj.limitMinPosition = new Vector3(Lab3D.labScene.desktopMin.x + 1, Lab3D.labScene.desktopMin.y + 2, Lab3D.labScene.desktopMin.z + 1.25f);
        labObj.limitMaxPosition = new Vector3(Lab3D.labScene.desktopMax.x - 1, Lab3D.labScene.desktopMax.y - 1, Lab3D.labScene.desktopMax.z - 1.25f);
        labObj.limitEXType = 0;
        labObj.limitEYType = 0;
        labObj.limitEZType = 0;

        // Slot 0 is the only color read. PreparObjDatasForRun applies it to both meshes and the
        // beam, and its alpha of 1 gives a beam intensity of 3.
        labObj.colorDates.Add(new Color(0f, 0f, 1f));

        // 物体自身数据基本值
        labObj.x0 = gameObject.transform.position.x;
        labObj.y0 = gameObject.transform.position.y;
        labObj.z0 = gameObject.transform.position.z;
        labObj.rx0 = gameObject.transform.eulerAngles.x;
        labObj.ry0 = gameObject.transform.eulerAngles.y;
        labObj.rz0 = gameObject.transform.eulerAngles.z;
        labObj.dLength0 = gameObject.transform.localScale.x;
        labObj.dHeight0 = gameObject.transform.localScale.y;
        labObj.dWidth0 = gameObject.transform.localScale.z;

        labObj.isMenuEnable = true;

        // 菜单类
        labObj.labMenu = new LabMenu();
        labObj.labMenu.menuPosition = new Vector3(0, 0, 0);
        // Must match the length of both arrays below.
        labObj.labMenu.iCount = 2; // 菜单数量。
        labObj.labMenu.strMenu = new string[2];
        labObj.labMenu.iMenuState = new int[2];
        labObj.labMenu.isShowing = false;
        labObj.labMenu.strMenu[0] = "语音阅读文章";
        labObj.labMenu.iMenuState[0] = 2;
        labObj.labMenu.strMenu[1] = "属性修改";
        labObj.labMenu.iMenuState[1] = 2;

        labObj.settingDialogName = "_SPOTLIGHT_S";
        // The record is added last, so the duplicate-name scan above ran before this object was in
        // the list.
        Lab3D.labObjs.Add(labObj);
    }



    // Use this for initialization
    void Start()
    {
        // Must run first so that labObj.x..rz hold the restored x0..rz0 values that the variables
        // below copy as their initial strings.
        PreparObjDatasForRun();

        // Each variable is keyed by the display name as it stands when Start runs, plus a fixed
        // suffix. strValue starts equal to strInitValue.
        LabProgram.BL bl = new LabProgram.BL();
        bl.name = labObj.showName+"-主体x位置";
        bl.strType = "";
        bl.strNote = "物体x坐标";
        bl.strInitValue = labObj.x.ToString();
        bl.strValue = bl.strInitValue;
        LabProgram.BLs.Add(bl);

        bl = new LabProgram.BL();
        bl.name = labObj.showName+"-主体y位置";
        bl.strType = "";
        bl.strNote = "物体y坐标";
        bl.strInitValue = labObj.y.ToString();
        bl.strValue = bl.strInitValue;
        LabProgram.BLs.Add(bl);

        bl = new LabProgram.BL();
        bl.name = labObj.showName + "-主体z位置";
        bl.strType = "";
        bl.strNote = "物体z坐标";
        bl.strInitValue = labObj.z.ToString();
        bl.strValue = bl.strInitValue;
        LabProgram.BLs.Add(bl);

        bl = new LabProgram.BL();
        bl.name = labObj.showName + "-主体x旋转";
        bl.strType = "";
        bl.strNote = "物体x旋转角度";
        bl.strInitValue = labObj.rx.ToString();
        bl.strValue = bl.strInitValue;
        LabProgram.BLs.Add(bl);

        bl = new LabProgram.BL();
        bl.name = labObj.showName + "-主体y旋转";
        bl.strType = "";
        bl.strNote = "物体y旋转角度";
        bl.strInitValue = labObj.ry.ToString();
        bl.strValue = bl.strInitValue;
        LabProgram.BLs.Add(bl);

        bl = new LabProgram.BL();
        bl.name = labObj.showName + "-主体z旋转";
        bl.strType = "";
        bl.strNote = "物体z旋转角度";
        bl.strInitValue = labObj.rz.ToString();
        bl.strValue = bl.strInitValue;
        LabProgram.BLs.Add(bl);
    }



    // Update is called once per frame
    void Update()
    {
        // Runs before the limit and ray work, so x0..rz0 hold this frame's transform for any later
        // PreparObjDatasForRun to restore.
        DealObjDatasInUpdate_RuningAndPause();

        // Awake sets one flag from the starting camera mode, so the first camera change triggers
        // a branch. Once one runs, the flags swap and only the opposite camera change triggers
        // again.
        if (!Camera.main.orthographic && Is3D)
        {
            labObj.limitPXType = 2;
            labObj.limitPYType = 2;
            labObj.limitPZType = 2;
            Is3D = false;
            Is2D = true;
        }
        else if (Camera.main.orthographic && Is2D)
        {
            labObj.limitPXType = 0;
            labObj.limitPYType = 0;
            labObj.limitPZType = 0;
            Is3D = true;
            Is2D = false;
        }

        // Called after any limit type change above, so both calls see this frame's settings.
        Lab3D.FixPosition(labObj);
        Lab3D.FixVelocity(labObj);

        // The beam points along the negative local x axis of dianTongRay. The ray and hit fields
        // are shared with FanSheLit, which starts from this hit.
        ray = new Ray(dianTongRay.transform.position, -dianTongRay.transform.right);

        // Ignore Raycast 层与 WorkObj 层不参与射线检测
        mask = 4 | 1 << LayerMask.NameToLayer("WorkObj");

        // NamNumber is reset every frame, so on a miss all existing lights are removed.
        NamNumber = 0;
        if (Physics.Raycast(ray, out hit, 1000f, ~mask.value))
        {
            // A 镜子 hit still calls FanSheLit, but its first step only places a light on 操作区, so
            // such a hit leaves NamNumber at 0.
            if (hit.collider.name == "操作区" || hit.collider.name == "镜子")
            {
                FanSheLit();
            }
        }

        // 删除多余的反射光
        if (NamNymberEnd < NamNumber)
        {
            // Raising the mark first means the loop below only runs when this frame placed fewer
            // lights than the mark.
            NamNymberEnd = NamNumber;
        }
        // Destroys slots NamNumber through NamNymberEnd-1 from the top down. E.g. with a mark of 5
        // and 2 lights this frame, it destroys slots 4, 3 and 2. The mark is not lowered, so those
        // slots are visited again on later short frames.
        for (int ii = NamNymberEnd; ii > NamNumber; ii--)
        {
            Destroy(SportLit[ii - 1]);
        }
    }

    /// <summary>
    /// Walks the bounce chain one surface per step. nReflections grows by one on each hit, so the
    /// loop keeps going until a ray misses or hits something other than "操作区". SportLit holds 30
    /// slots, so the loop also stops once NamNumber reaches 30.
    /// </summary>
    public void FanSheLit()
    {
        // Reset on each call so the chain is rebuilt from the source every frame.
        nReflections = 1;
        // Both bounds matter: nReflections ends the chain at the first step that adds no light,
        // and the SportLit length caps the chain at 30 lights.
        for (int ii = 0; ii < nReflections && NamNumber < SportLit.Length; ii++)
        {
            if (ii == 0)
            {
                if (hit.collider.name == "操作区")
                {
                    // Half the source-to-surface distance is the starting value of the running
                    // average.
                    Distance = Vector3.Distance(dianTongRay.transform.position, hit.point) / 2;
                    Vector3 b = hit.point - dianTongRay.transform.position;
                    // b points into the surface, so its angle to the normal lies between 90 and
                    // 180. Subtracting 90 and rotating b by twice that toward the normal mirrors
                    // it. E.g. a head-on angle of 180 gives 90 and a 180 degree turn straight
                    // back, while 135 gives 45 and a 90 degree turn. Magnitude delta 0 keeps the
                    // length.
                    angle = Vector3.Angle(b, hit.normal) - 90;
                    inDirection = Vector3.RotateTowards(b, hit.normal, 2 * angle * Mathf.Deg2Rad, 0);
                    Ray_star = hit.point;
                    Hit_Point = hit.point;
                    ray = new Ray(Ray_star, inDirection);

                    // Reuses a light left from an earlier frame, found by name, before loading a
                    // new LitSprot prefab, so lights persist while the chain length holds.
                    SportLit[NamNumber] = GameObject.Find(gameObject.name + "Lit" + NamNumber);
                    if (SportLit[NamNumber] == null)
                    {
                        SportLit[NamNumber] = (GameObject)Instantiate(Resources.Load("LitSprot"));
                        SportLit[NamNumber].name = gameObject.name + "Lit" + NamNumber;
                    }

                    SportLit[NamNumber].transform.position = Ray_star;
                    // Aims the spotlight one unit along the reflected ray.
                    SportLit[NamNumber].transform.LookAt(ray.GetPoint(1));
                    SportLit[NamNumber].GetComponent<Light>().color = beamLight.color;
                    // E.g. a source intensity of 3 and a surface 2 units away give Distance 1, so
                    // the light has intensity 2 and a spotAngle of the beam angle plus 31.
                    SportLit[NamNumber].GetComponent<Light>().intensity = beamLight.intensity - Distance;
                    SportLit[NamNumber].GetComponent<Light>().spotAngle = beamLight.spotAngle + Distance + Distance * 30;
                    NamNumber++;
                    nReflections++;
                }
            }
            else if (Physics.Raycast(ray, out hit, 1000f, ~mask.value) && hit.collider.name == "操作区")
            {
                // Averages the running value with the new segment length; e.g. Distance 1 and a
                // 3-unit segment give 2.
                Distance = (Distance + Vector3.Distance(Hit_Point, hit.point)) / 2;
                print(Distance);

                angle = Vector3.Angle(inDirection, hit.normal) - 90;
                inDirection = Vector3.RotateTowards(inDirection, hit.normal, 2 * angle * Mathf.Deg2Rad, 0);
                Ray_star = hit.point;
                Hit_Point = hit.point;
                ray = new Ray(Ray_star, inDirection);

                SportLit[NamNumber] = GameObject.Find(gameObject.name + "Lit" + NamNumber);
                if (SportLit[NamNumber] == null)
                {
                    SportLit[NamNumber] = (GameObject)Instantiate(Resources.Load("LitSprot"));
                    SportLit[NamNumber].name = gameObject.name + "Lit" + NamNumber;
                }

                SportLit[NamNumber].transform.position = Ray_star;
                SportLit[NamNumber].transform.LookAt(ray.GetPoint(1));
                SportLit[NamNumber].GetComponent<Light>().color = beamLight.color;
                // Later lights build on the previous slot rather than on the source. With Distance
                // 2, after a light of intensity 2 and angle A, the next light gets intensity 0 and
                // angle A plus 60.
                SportLit[NamNumber].GetComponent<Light>().intensity = SportLit[NamNumber - 1].GetComponent<Light>().intensity - Distance;
                SportLit[NamNumber].GetComponent<Light>().spotAngle = SportLit[NamNumber - 1].GetComponent<Light>().spotAngle + Distance * 30;
                NamNumber++;
                nReflections++;
            }
        }
    }


    #region $Member of Prepars, Load data in file before running!$

    /// <summary>
    /// Restores the transform from x0..rz0 and the size values, then applies colorDates[0] to both
    /// meshes and the beam. ApplyPropertyPanel calls it so that panel edits take effect.
    /// </summary>
    public virtual void PreparObjDatasForRun()
    {
        // 播放前坐标恢复
        labObj.x = labObj.x0;
        labObj.y = labObj.y0;
        labObj.z = labObj.z0;
        labObj.rx = labObj.rx0;
        labObj.ry = labObj.ry0;
        labObj.rz = labObj.rz0;

        labObj.dLength = labObj.dLength0;
        labObj.dHeight = labObj.dHeight0;
        labObj.dWidth = labObj.dWidth0;

        transform.position = new Vector3((float)labObj.x, (float)labObj.y, (float)labObj.z);
        transform.eulerAngles = new Vector3((float)labObj.rx, (float)labObj.ry, (float)labObj.rz);
        transform.localScale = new Vector3((float)labObj.dLength, (float)labObj.dHeight, (float)labObj.dWidth);

        //灯泡处理
        DengPao.GetComponent<MeshRenderer>().material.color = labObj.colorDates[0];

        //光柱材质处理
        GuangZhu.GetComponent<MeshRenderer>().material.color = labObj.colorDates[0];

        beamLight.color = labObj.colorDates[0];
        // Intensity is the color's alpha times 3, so alpha 0.5 gives 1.5. The bounce lights
        // subtract from this value.
        beamLight.intensity = labObj.colorDates[0].a*3;
    }

    #endregion

    #region Member of Update, Save data and deal in file while MonoBehaviour Running and Pause
    
    /// <summary>
    /// Called at the start of every Update, so x0..rz0 track the live transform and a restore
    /// returns the object to where it last was. Scale is not recorded here.
    /// </summary>
    public virtual void DealObjDatasInUpdate_RuningAndPause()
    {
        // 记录物体当前的位置和角度
        labObj.x0 = gameObject.transform.position.x;
        labObj.y0 = gameObject.transform.position.y;
        labObj.z0 = gameObject.transform.position.z;
        labObj.rx0 = gameObject.transform.eulerAngles.x;
        labObj.ry0 = gameObject.transform.eulerAngles.y;
        labObj.rz0 = gameObject.transform.eulerAngles.z;
    }
    #endregion

    #region Member of new own Code 栏目面板重绘类

    /// <summary>
    /// Rebuilds Lab3D.propertySets in a fixed order: 0 header, 1 name, 2 color, 3 to 7 blank rows,
    /// 8 header, 9 to 11 position, 12 header, 13 to 15 rotation. ApplyPropertyPanel reads entries
    /// back by these indices, so any entry added, removed or moved here must be mirrored there.
    /// </summary>
    void SetPropertyPanel()
    {
        PropertySet p = null;

        // 清除所有上次点击编辑面板留存的数据容器
        Lab3D.propertySets.Clear();
        Lab3D.rectPropertyRect = new Rect(0f, 0f, 450f, 256f); // 设置属性工具窗口默认大小。
        Lab3D.PropertyContentHeight = 200f;
        Lab3D.isPropertySetsFormHasInitButton = false;
        Lab3D.isPropertySetsFormHasBLButton = false;

        p = new PropertySet();
        {
            p.strName = "";
            p.strCenter = "手电筒属性设置";
            p.strType = "说明";

            Lab3D.propertySets.Add(p);
        }

        // 物体名称
        p = new PropertySet();
        {
            p.strName = "物体名";
            p.strEnd = "";
            p.strType = "文本";
            p.strPlaceholder = "";
            p.strProperty = labObj.showName;
            p.isStrCannotEmpty = true;
            p.isNameOrder = true;

            Lab3D.propertySets.Add(p);
        }

        // 颜色
        p = new PropertySet();
        {
            p.strName = "光主体颜色";
            p.strEnd = "";
            p.strType = "颜色";
            p.colProperty = labObj.colorDates[0];

            Lab3D.propertySets.Add(p);
        }

        p = new PropertySet();
        {
            p.strType = "空行";

            Lab3D.propertySets.Add(p);
        }

        p = new PropertySet();
        {
            p.strType = "空行";

            Lab3D.propertySets.Add(p);
        }

        p = new PropertySet();
        {
            p.strType = "空行";

            Lab3D.propertySets.Add(p);
        }

        p = new PropertySet();
        {
            p.strType = "空行";

            Lab3D.propertySets.Add(p);
        }

        p = new PropertySet();
        {
            p.strType = "空行";

            Lab3D.propertySets.Add(p);
        }

        // 位置数据
        p = new PropertySet();
        {
            p.strName = "";
            p.strCenter = "1.物体位置数据（界面操作可修改）";
            p.strType = "说明";

            Lab3D.propertySets.Add(p);
        }

        p = new PropertySet();
        {
            p.strName = "x位置";
            p.strEnd = "(装饰)";
            p.strType = "数值";
            p.strPlaceholder = "";

            // The value is formatted with Lab3D.strNumberRule and parsed back, so the panel shows
            // x0 rounded to that format.
            p.dProperty = double.Parse(labObj.x0.ToString(Lab3D.strNumberRule));

            p.isStrCannotEmpty = true;
            p.isdMinMax = true;
            // Position fields accept -1 to 1 on x, 0 to 1 on y and -0.75 to 0.75 on z, with both
            // ends included.
            p.dmin = -1;
            p.isdminInclude = true;
            p.dmax = 1;
            p.isdmaxInclude = true;
            Lab3D.propertySets.Add(p);
        }

        p = new PropertySet();
        {
            p.strName = "y位置";
            p.strEnd = "(装饰)";
            p.strType = "数值";
            p.strPlaceholder = "";

            p.dProperty = double.Parse(labObj.y0.ToString(Lab3D.strNumberRule));

            p.isStrCannotEmpty = true;
            p.isdMinMax = true;
            p.dmin = 0;
            p.isdminInclude = true;
            p.dmax = 1;
            p.isdmaxInclude = true;
            Lab3D.propertySets.Add(p);
        }

        p = new PropertySet();
        {
            p.strName = "z位置";
            p.strEnd = "(装饰)";
            p.strType = "数值";
            p.strPlaceholder = "";

            p.dProperty = double.Parse(labObj.z0.ToString(Lab3D.strNumberRule));

            p.isStrCannotEmpty = true;
            p.isdMinMax = true;
            p.dmin = -0.75;
            p.isdminInclude = true;
            p.dmax = 0.75;
            p.isdmaxInclude = true;
            Lab3D.propertySets.Add(p);
        }

        // 角度数据
        p = new PropertySet();
        {
            p.strName = "";
            p.strCenter = "2.物体角度数据（界面操作可修改）";
            p.strType = "说明";

            Lab3D.propertySets.Add(p);
        }

        p = new PropertySet();
        {
            p.strName = "x旋转";
            p.strEnd = "(装饰AXAtoXYMOM)";
            p.strType = "数值";
            p.strPlaceholder = "";

            p.dProperty = double.Parse(labObj.rx0.ToString(Lab3D.strNumberRule));

            p.isStrCannotEmpty = true;
            p.isdMinMax = true;
            // Rotations allow -360 to 360 inclusive, wider than the 0 to 360 range eulerAngles
            // returns, so typed negative angles pass.
            p.dmin = -360;
            p.isdminInclude = true;
            p.dmax = 360;
            p.isdmaxInclude = true;
            Lab3D.propertySets.Add(p);
        }

        p = new PropertySet();
        {
            p.strName = "y旋转";
            p.strEnd = "(装饰AXAtoXYMOM)";
            p.strType = "数值";
            p.strPlaceholder = "";

            p.dProperty = double.Parse(labObj.ry0.ToString(Lab3D.strNumberRule));

            p.isStrCannotEmpty = true;
            p.isdMinMax = true;
            p.dmin = -360;
            p.isdminInclude = true;
            p.dmax = 360;
            p.isdmaxInclude = true;
            Lab3D.propertySets.Add(p);
        }

        p = new PropertySet();
        {
            p.strName = "z旋转";
            p.strEnd = "(装饰AXAtoXYMOM)";
            p.strType = "数值";
            p.strPlaceholder = "";

            p.dProperty = double.Parse(labObj.rz0.ToString(Lab3D.strNumberRule));

            p.isStrCannotEmpty = true;
            p.isdMinMax = true;
            p.dmin = -360;
            p.isdminInclude = true;
            p.dmax = 360;
            p.isdmaxInclude = true;
            Lab3D.propertySets.Add(p);
        }
    }

    #endregion


    #region Member of new own Code ；ApplyPropertyPanel()； 可修改属性接口数据转换到程序中使用

    /// <summary>
    /// Reads the panel back by position. j2 reads 1 for the name and 2 for the color, jumps to 9
    /// for the three position entries, skips the header at 12 and reads 13 to 15 for rotation.
    /// </summary>
    void ApplyPropertyPanel()
    {
        int j2 = 0;
        j2++; // 跳过说明

        labObj.showName = Lab3D.propertySets[j2++].strProperty;
        labObj.colorDates[0] = Lab3D.propertySets[j2++].colProperty;

        // Five blank rows plus the position header make 6.
        j2 += 6; // 跳过空行和说明

        labObj.x0 = Lab3D.propertySets[j2++].dProperty;
        labObj.y0 = Lab3D.propertySets[j2++].dProperty;
        labObj.z0 = Lab3D.propertySets[j2++].dProperty;

        j2++; // 跳过说明

        labObj.rx0 = Lab3D.propertySets[j2++].dProperty;
        labObj.ry0 = Lab3D.propertySets[j2++].dProperty;
        labObj.rz0 = Lab3D.propertySets[j2++].dProperty;

        // The panel writes x0..rz0 rather than x..rz because this restore copies x0..rz0 onto the
        // transform.
        PreparObjDatasForRun();
    }
    #endregion
}
