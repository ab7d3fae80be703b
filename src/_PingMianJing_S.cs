/*
 * Sets up a plane-mirror lab object. Awake registers a LabObjectOptics record in Lab3D.labObjs
 * with a unique display name, desktop limits and a two-entry menu, and wires a child camera to
 * render into a copied render texture shown on a child plane's material. Start resets the
 * transform from the stored initial values and publishes six position and angle variables to
 * LabProgram.BLs. Each Update copies the transform back into those initial values, re-applies the
 * position limit types when the main camera's projection changes, and hands the record to Lab3D's
 * position and velocity fixing. SetPropertyPanel builds the settings rows, and ApplyPropertyPanel
 * reads them back by position before calling PreparObjDatasForRun.
 */
using UnityEngine;

public class _PingMianJing_S : MonoBehaviour
{
    // 光学物体对象
    LabObjectOptics labObj;

    // Plan对象
    GameObject Plan;

    // 渲染纹理
    RenderTexture RenderText;

    // 摄像机对象
    Camera Cam;

    // 材质
    Material Mat;

    // Jin_Camera对象
    GameObject Jin_Cam;

    // 是2D
    bool Is2D = false;

    // 是3D
    bool Is3D = false;

    // 自反射镜面板实体
    ChinarMirrorPlane ChiMiPlan;

    // 自反射镜实体
    ChinarMirror ChiMi;

    /// <summary>
    /// 本实体类初始化方法调用
    /// </summary>
    void Awake()
    {

        //【0】创建一个LabObject（这里是LabObjectOptics）实例加入之----------------------
        labObj = new LabObjectOptics();

        labObj.gmeObj = this.gameObject;

        // 物体重新命名（带全局序号）
        this.gameObject.name = "PingMianJing_" + Lab3D.ObjNameNO++;

        // 3D对象在3D空间的名称
        labObj.name = this.gameObject.name;

        // 显示名称（与已有对象重名时，序号递增）
        int aiNo2 = 0;
        // Lab3D.ObjNameNO was post-incremented for the game object name, so the display name
        // starts one higher. With a counter of 3 the object becomes PingMianJing_3 and the first
        // candidate is 平面镜4. If any registered object already shows 平面镜4, aiNo2 becomes 1 and 平面镜5
        // is tried, repeating until no match remains.
        bool isSameName = true;
        while (isSameName) {
            labObj.showName = "平面镜" + (Lab3D.ObjNameNO + aiNo2);
            isSameName = false;
            foreach (LabObject obj in Lab3D.labObjs ) {
                // This record is only added to Lab3D.labObjs further down, after the name is
                // settled, and the reference check also keeps it from matching itself.
                if (obj != labObj && labObj.showName == obj.showName) {
                    isSameName = true;
                    aiNo2++;
                    break;
                }            
            }
        }

        labObj.parentName = "";

        labObj.prefabName = "Prefab/XB_PingMianJing";

        //【1】 Labobject的属性-----------
        labObj.type = "line";

        labObj.position0 = this.transform.position;
        labObj.eulerAngles0 = this.transform.eulerAngles;
        labObj.scale0 = this.transform.localScale;

        labObj.y0 = this.gameObject.transform.position.y;
        labObj.x0 = this.gameObject.transform.position.x;
        labObj.z0 = this.gameObject.transform.position.z;

        // Length keeps the raw x scale, while height and width store z and y scale times 30. A
        // localScale of (1, 0.5, 2) gives dWidth0 15 and dHeight0 60. PreparObjDatasForRun divides
        // by 30 again to restore the same scale.
        labObj.dLength0 = this.gameObject.transform.localScale.x;
        labObj.dHeight0 = this.gameObject.transform.localScale.z * 30;
        labObj.dWidth0 = this.gameObject.transform.localScale.y * 30;

        labObj.rx0 = this.gameObject.transform.eulerAngles.x;
        labObj.rz0 = this.gameObject.transform.eulerAngles.z;
        labObj.ry0 = this.gameObject.transform.eulerAngles.y;

        // The allowed box is the desktop bounds shrunk by 1 on x, by 2 at the bottom and 1 at the
        // top on y, and by 1.25 on z.
        labObj.limitMinPosition = new Vector3(Lab3D.labScene.desktopMin.x+1, Lab3D.labScene.desktopMin.y+2,
            Lab3D.labScene.desktopMin.z+1.25f);   // 作用力学最小位置
        labObj.limitMaxPosition = new Vector3(Lab3D.labScene.desktopMax.x-1, Lab3D.labScene.desktopMax.y-1,
            Lab3D.labScene.desktopMax.z-1.25f);  // 作用力学最大位置

        labObj.isRigidbody = false;
        // Is3D and Is2D record which limit-type set was last written. Is3D means types 0 were
        // applied under an orthographic main camera, and Is2D means types 2 under a perspective
        // one. Update uses them to rewrite the types only when the projection changes.
        if (UnityEngine.Camera.main.orthographic) {
            labObj.limitPXType = 0;
            labObj.limitPYType = 0;
            labObj.limitPZType = 0;
            Is3D = true;
        }
        else {
            labObj.limitPXType = 2;
            labObj.limitPYType = 2;
            labObj.limitPZType = 2;
            Is2D = true;
        }

        labObj.isCastShadows = true;   // 对光源产生阴影

        labObj.limitEXType = 0;   // 角度环x不作用力学
        labObj.limitEYType = 0;
        labObj.limitEZType = 0;

        // optBoolDates[0] is the show-mirror-image switch. PreparObjDatasForRun uses it to enable
        // the plane's renderer and activate the mirror camera, and the settings form edits it as a
        // toggle.
        labObj.optBoolDates.Add(true);   // 平面的动作变化


        //【2】 labobject的菜单------------
        labObj.isMenuEnable = true;
        labObj.labMenu = new LabMenu();
        labObj.labMenu.isShowing = false;     //默认菜单隐藏

        // iCount, strMenu and iMenuState must all agree on two entries, since each menu index
        // addresses all three.
        labObj.labMenu.iCount = 2;
        labObj.labMenu.strMenu = new string[2];
        labObj.labMenu.strMenu[0] = "2D/3D场景切换";
        labObj.labMenu.strMenu[1] = "平面直角坐标";

        labObj.labMenu.menuPosition = new Vector3(0, 0, 0);    //平移
        labObj.labMenu.iMenuState = new int[2];
        labObj.labMenu.iMenuState[0] = 2;
        labObj.labMenu.iMenuState[1] = 2;    // -1:禁用；1：开启；2：关闭

        //设置属性窗体的名称
        labObj.settingDialogName = "实验设置_平面直角坐标";

        labObj.iSelectOrder = 1;

        // The record is registered only after the display-name loop, so later mirrors see this
        // name when choosing their own.
        Lab3D.labObjs.Add(labObj);



        // 相关对象的取得------------      
        ChiMiPlan = this.gameObject.GetComponent<ChinarMirrorPlane>();  // 自反射平面镜
        ChiMi = this.gameObject.GetComponent<ChinarMirror>();
        // Cam and Jin_Cam come from the same child, the first whose name starts with "Camera". One
        // is used for its Camera component and the other for activating the whole object.
        Cam = Lab3D.GetChildGameObjectStartsWith(gameObject, "Camera").GetComponent<Camera>();
        Plan = Lab3D.GetChildGameObjectStartsWith(gameObject, "2");
        Jin_Cam = Lab3D.GetChildGameObjectStartsWith(gameObject, "Camera");

        // 渲染纹理
        RenderText = (RenderTexture)Instantiate(Resources.Load("动画/渲染纹理/二维人体_机体传感器装载"));
        // 材质
        Mat = (Material)Instantiate(Resources.Load("磨课材质/S-11u 基础代码材质导出/屏幕黄 1"));
        // Instantiate yields a separate copy of the material, so setting its main texture below
        // affects only this mirror's plane and not the loaded asset.
        Plan.GetComponent<MeshRenderer>().material = Mat;


        // The camera renders into the texture, and the texture is the material's main texture, so
        // the plane displays what the child camera sees.
        Cam.targetTexture = RenderText;
        Mat.mainTexture = RenderText;
    }


    /// <summary>
    /// 在场景启动的时候，创建属性设置数据表
    /// </summary>
    void Start()
    {
        // This must run before the variables below, because it copies x0..rz0 into x..rz, and
        // those are what the BL initial values are taken from.
        PreparObjDatasForRun();

        // 创建属性窗口的属性数据集
        LabProgram.BL bl;

        // Each variable is named after the display name plus a suffix, holds the current value as
        // text, and starts with strValue equal to its initial value.
        bl = new LabProgram.BL();
        bl.strType = "";
        bl.name = labObj.showName + "_横坐标初始位置";
        bl.strNote = "返回鼠标点击的世界坐标：x";
        bl.strInitValue = labObj.x.ToString();
        bl.strValue = bl.strInitValue;
        LabProgram.BLs.Add(bl);

        bl = new LabProgram.BL();
        bl.strType = "";
        bl.name = labObj.showName + "_纵坐标初始位置";
        bl.strNote = "返回鼠标点击的世界坐标：y";        
        bl.strInitValue = labObj.y.ToString();
        bl.strValue = bl.strInitValue;
        LabProgram.BLs.Add(bl);


        bl = new LabProgram.BL();
        bl.strType = "";
        bl.name = labObj.showName + "_z轴初始位置";
        bl.strNote = "";
        bl.strInitValue = labObj.z.ToString();
        bl.strValue = bl.strInitValue;
        LabProgram.BLs.Add(bl);



        bl = new LabProgram.BL();
        bl.strType = "";
        bl.name = labObj.showName + "_x轴偏转角度";
        bl.strNote = "";
        bl.strInitValue = labObj.rx.ToString();   
        bl.strValue = bl.strInitValue;
        LabProgram.BLs.Add(bl);


        bl = new LabProgram.BL();
        bl.strType = "";
        bl.name = labObj.showName + "_y轴偏转角度";
        bl.strNote = "";
        bl.strInitValue = labObj.ry.ToString();       
        bl.strValue = bl.strInitValue;
        LabProgram.BLs.Add(bl);


        bl = new LabProgram.BL();
        bl.strType = "";
        bl.name = labObj.showName + "_z轴偏转角度";
        bl.strNote = "";
        bl.strInitValue = labObj.rz.ToString();   
        bl.strValue = bl.strInitValue;
        LabProgram.BLs.Add(bl);
    }



    /// <summary>
    /// 更新函数
    /// </summary>
    void Update()
    {
        //加载数据集中的信息
        DealObjDatasInUpdate_RuningAndPause();

        // The limit types are rewritten only on the frame the projection flips, not every frame.
        if ( UnityEngine.Camera.main.orthographic) {

            if (Is2D) {
                labObj.limitPXType = 0;
                labObj.limitPYType = 0;
                labObj.limitPZType = 0;

                Is3D = true;
                Is2D = false;
            }
        }
        else {
            if (Is3D)
            {
                labObj.limitPXType = 2;
                labObj.limitPYType = 2;
                labObj.limitPZType = 2;

                Is3D = false;
                Is2D = true;
            }
        }

        // 控制这个物体的位置平移，让它受力学控制
        Lab3D.FixPosition(labObj);

        // 速度
        Lab3D.FixVelocity(labObj);
    }





    /// <summary>
    /// 设置运动学方面的数据集
    /// </summary>
    public virtual void PreparObjDatasForRun()
    {
        // 从初值恢复数据集
        labObj.x = labObj.x0;
        labObj.y = labObj.y0;
        labObj.z = labObj.z0;

        labObj.rx = labObj.rx0;
        labObj.ry = labObj.ry0;
        labObj.rz = labObj.rz0;

        labObj.dLength = labObj.dLength0;
        labObj.dHeight = labObj.dHeight0;
        labObj.dWidth = labObj.dWidth0;

        // 将数据集应用到物体上
        this.gameObject.transform.position = new Vector3((float)labObj.x, (float)labObj.y, (float)labObj.z);

        this.gameObject.transform.eulerAngles = new Vector3((float)labObj.rx, (float)labObj.ry, (float)labObj.rz);

        // Width and height are divided by 30 to undo the scaling applied in Awake, so a dWidth of
        // 15 gives a y scale of 0.5.
        this.gameObject.transform.localScale = new Vector3((float)labObj.dLength, (float)labObj.dWidth / 30f, (float)labObj.dHeight / 30f);

        Plan.GetComponent<MeshRenderer>().enabled = (labObj.optBoolDates[0]);

        // Deactivating the camera object stops it rendering into the texture while the plane is
        // hidden.
        Jin_Cam.SetActive(labObj.optBoolDates[0]);
    }


    /// <summary>
    /// 从物体的变换更新数据集
    /// </summary>
    public virtual void DealObjDatasInUpdate_RuningAndPause()
    {
        //保存初始位置
        labObj.x0 = this.gameObject.transform.position.x;
        // Because Update calls this every frame, x0..rz0 follow the live transform, so
        // PreparObjDatasForRun and the settings form start from the current pose. Scale values are
        // not refreshed here.
        labObj.y0 = this.gameObject.transform.position.y;
        labObj.z0 = this.gameObject.transform.position.z;

        // Unity returns euler angles in the range 0 to 360, so a rotation of -30 is stored as 330.
        labObj.rx0 = this.gameObject.transform.eulerAngles.x;
        labObj.ry0 = this.gameObject.transform.eulerAngles.y;
        labObj.rz0 = this.gameObject.transform.eulerAngles.z;
    }





    /// <summary>
    /// 属性设置窗体中属性数据集的建立
    /// </summary>
    private void SetPropertyPanel()
    {
        // 重建m_propertySet 集合
        Lab3D.propertySets.Clear();

        //设置属性面板的rect
        Lab3D.rectPropertyRect = new Rect(0,0, 450, 256); 
        // The panel is 450 by 256 with 200 of content height, and the init and BL buttons are
        // hidden.
        Lab3D.PropertyContentHeight = 200;

        //判断是否设置为不显示初始化按钮和BL按钮
        Lab3D.isPropertySetsFormHasInitButton = false;
        Lab3D.isPropertySetsFormHasBLButton = false;

        PropertySet ps;

        // ApplyPropertyPanel reads these rows back purely by index, so the sixteen rows must keep
        // this order. Adding or removing one means shifting the indexes there.
        ps = new PropertySet();
        ps.strType = "Title";
        ps.strName = "";
        ps.strCenter = "基本设置";
        Lab3D.propertySets.Add(ps);

        ps = new PropertySet();
        ps.strType = "InputFieldString";
        ps.strName = "名称";
        ps.strProperty = labObj.showName;
        ps.strEnd = "";
        ps.strPlaceholder = "";
        ps.isStrCannotEmpty = true;
        ps.isNameOrder = true;
        Lab3D.propertySets.Add(ps);

        ps = new PropertySet();
        ps.strType = "InputField";
        ps.strName = "宽度";
        // The value is formatted with Lab3D.strNumberRule and parsed back, so the field shows it
        // as that format renders it.
        ps.dProperty = double.Parse(labObj.dWidth0.ToString(Lab3D.strNumberRule));
        ps.strEnd = " cm";
        ps.strPlaceholder = "";
        ps.isStrCannotEmpty = true;
        ps.isdMinMax = true;
        ps.isdminInclude = true;
        // The range 1 to 100 cm corresponds to a y scale between 1/30 and 100/30.
        ps.dmin = 1;
        ps.isdmaxInclude = true;
        ps.dmax = 100;
        Lab3D.propertySets.Add(ps);

        ps = new PropertySet();
        ps.strType = "InputField";
        ps.strName = "高度";
        ps.dProperty = double.Parse(labObj.dHeight0.ToString(Lab3D.strNumberRule));
        ps.strEnd = " cm";
        ps.strPlaceholder = "";
        ps.isStrCannotEmpty = true;
        ps.isdMinMax = true;
        ps.isdminInclude = true;
        ps.dmin = 1;
        ps.isdmaxInclude = true;
        ps.dmax = 100;
        Lab3D.propertySets.Add(ps);

        ps = new PropertySet();
        ps.strType = "ToggleText";
        ps.strName = "是否显示镜面画面";
        ps.strEnd = "";
        ps.bProperty = labObj.optBoolDates[0];
        Lab3D.propertySets.Add(ps);

        // 空行
        ps = new PropertySet();
        // These three spacers sit at indexes 5 to 7, followed by the position title at 8.
        ps.strType = "Space";
        Lab3D.propertySets.Add(ps);

        ps = new PropertySet();
        ps.strType = "Space";
        Lab3D.propertySets.Add(ps);

        ps = new PropertySet();
        ps.strType = "Space";
        Lab3D.propertySets.Add(ps);

        ps = new PropertySet();
        ps.strType = "Title";
        ps.strName = "";
        ps.strCenter = "位置设置";
        Lab3D.propertySets.Add(ps);

        ps = new PropertySet();
        ps.strType = "InputField";
        ps.strName = "横坐标位置";
        // x is limited to -1 to 1 m, y to 0 to 1 m and z to -0.75 to 0.75 m.
        ps.dProperty = double.Parse(labObj.x0.ToString(Lab3D.strNumberRule));
        ps.strEnd = " m";
        ps.strPlaceholder = "";
        ps.isStrCannotEmpty = true;
        ps.isdMinMax = true;
        ps.isdminInclude = true;
        ps.dmin = -1;
        ps.isdmaxInclude = true;       
        ps.dmax = 1;
        Lab3D.propertySets.Add(ps);

        ps = new PropertySet();
        ps.strType = "InputField";
        ps.strName = "纵坐标位置";
        ps.dProperty = double.Parse(labObj.y0.ToString(Lab3D.strNumberRule));
        ps.strEnd = " m";
        ps.strPlaceholder = "";
        ps.isStrCannotEmpty = true;
        ps.isdMinMax = true;
        ps.isdminInclude = true;
        ps.dmin = 0;
        ps.isdmaxInclude = true;
        ps.dmax = 1;
        Lab3D.propertySets.Add(ps);

        ps = new PropertySet();
        ps.strType = "InputField";
        ps.strName = "Z轴位置";
        ps.dProperty = double.Parse(labObj.z0.ToString(Lab3D.strNumberRule));
        ps.strEnd = " m";
        ps.strPlaceholder = "";
        ps.isStrCannotEmpty = true;
        ps.isdMinMax = true;
        ps.isdminInclude = true;        
        ps.dmin = -0.75;
        ps.isdmaxInclude = true;       
        ps.dmax = 0.75;
        Lab3D.propertySets.Add(ps);

        ps = new PropertySet();
        ps.strType = "Title";
        ps.strName = "";
        ps.strCenter = "角度设置";
        Lab3D.propertySets.Add(ps);

        ps = new PropertySet();
        ps.strType = "InputField";        
        ps.strName = "x轴角度";
        ps.dProperty = double.Parse(labObj.rx0.ToString(Lab3D.strNumberRule));
        ps.strEnd = " °";
        ps.strPlaceholder = "";
        ps.isStrCannotEmpty = true;
        ps.isdMinMax = true;
        ps.isdminInclude = true;      
        // All three angle fields accept -360 to 360, while values read back from the transform
        // always lie in 0 to 360.
        ps.dmin = -360;
        ps.isdmaxInclude = true;
        ps.dmax = 360;
        Lab3D.propertySets.Add(ps);

        ps = new PropertySet();
        ps.strType = "InputField";        
        ps.strName = "y轴角度";
        ps.dProperty = double.Parse(labObj.ry0.ToString(Lab3D.strNumberRule));
        ps.strEnd = " °";
        ps.strPlaceholder = "";
        ps.isStrCannotEmpty = true;
        ps.isdMinMax = true;
        ps.isdminInclude = true;      
        ps.dmin = -360;
        ps.isdmaxInclude = true;
        ps.dmax = 360;
        Lab3D.propertySets.Add(ps);

        ps = new PropertySet();
        ps.strType = "InputField";        
        ps.strName = "z轴角度";
        ps.dProperty = double.Parse(labObj.rz0.ToString(Lab3D.strNumberRule));
        ps.strEnd = " °";
        ps.strPlaceholder = "";
        ps.isStrCannotEmpty = true;
        ps.isdMinMax = true;
        ps.isdminInclude = true;      
        ps.dmin = -360;
        ps.isdmaxInclude = true;
        ps.dmax = 360;
        Lab3D.propertySets.Add(ps);
    }




    /// <summary>
    /// 属性设置窗体中属性数据集的应用
    /// </summary>
    private void ApplyPropertyPanel()
    {
        // Trace: index 0 is the title, 1 the name, 2 width, 3 height and 4 the toggle.
        int i = 0;

        i++;   // 空行

        labObj.showName = Lab3D.propertySets[i++].strProperty;

        labObj.dWidth0 = Lab3D.propertySets[i++].dProperty;
        labObj.dHeight0 = Lab3D.propertySets[i++].dProperty;

        labObj.optBoolDates[0] = Lab3D.propertySets[i++].bProperty;

        // These four steps move i from 5 to 9, past the three spacers and the position title. x, y
        // and z then come from 9, 10 and 11.
        i++;   // 空行
        i++;   // 空行
        i++;   // 空行
        i++;   // 空行

        labObj.x0 = Lab3D.propertySets[i++].dProperty;
        labObj.y0 = Lab3D.propertySets[i++].dProperty;
        labObj.z0 = Lab3D.propertySets[i++].dProperty;

        // This skips the angle title at 12, so the angles come from 13, 14 and 15, the last of the
        // sixteen rows.
        i++;   // 空行

        labObj.rx0 = Lab3D.propertySets[i++].dProperty;
        labObj.ry0 = Lab3D.propertySets[i++].dProperty;
        labObj.rz0 = Lab3D.propertySets[i++].dProperty;

        // The edited initial values are applied at once, which copies them into the current values
        // and updates the transform, scale, plane visibility and camera.
        PreparObjDatasForRun();
    }











}
