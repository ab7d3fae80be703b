/*
 * Simulates a hand-turned generator as one voltage-source cell between two circuit nodes. The
 * cell's EMF is recomputed on every circuit update from torque, angular speed and the sine of the
 * small gear's angle. InitCircuit stores default values, builds the cell and picks a unique name.
 * Start reads those values back in the same order and registers named variables. WriteBLToObj
 * pulls edited inputs back into the fields, and AfterCircuitUpdate turns the gears, checks for
 * burnout and writes every variable back. The property panel maps a 0–100 slider to angular speed
 * and back.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Lab;
using Lab.Electrics.Kernel;

//******************************
//*直流发电机
//******************************
public class _DianCi_ZhiLiuFaDianJi_S : ElectricsDevice
{
    private bool isBurnout;     //是否烧毁
    private float resistance;       //电阻
    /// <summary>
    /// Burnout limit on the absolute cell current. With the default float.MaxValue, no finite
    /// current exceeds it.
    /// </summary>
    private float over_i = float.MaxValue;       //最大电流，超出则烧掉 

    private float fTPower;      //转动力矩
    private float fAngleSpeed;          //角速度
    private float fE;               //电动势
    /// <summary>
    /// Angle in radians: it goes into Mathf.Sin and is converted with Rad2Deg. It keeps growing and
    /// is never wrapped.
    /// </summary>
    private float fAngleXiao;                  //小齿轮转动的角度
    /// <summary>
    /// Advances at one tenth of the small gear's rate, so the wheel turns slower than the rotor.
    /// </summary>
    private float fAngleDa;        //大齿轮转动的角度
    private GameObject gmeObjZhuanZi;    //转子的物体
    private GameObject gmeObjZhuanLun;  //转轮的物体
    /// <summary>
    /// Set from the GameObject name in InitCircuit. It selects the EMF formula (rectified or
    /// signed) and the name prefix.
    /// </summary>
    private string strType;      //类型
    private int i;
    

    protected override void InitCircuit()
    {
        //标识类型
        if (gameObject.name.Contains("ZhiLiuFaDianJi"))
        {
            strType = "直流发电机";
        }
        else if (gameObject.name.Contains("dianzi"))
        {
            strType = "发电机";
        }
        else
        {
            // When neither name matches, strType stays null. The object then takes the else
            // branches: the signed EMF formula and the "gendianji" name prefix.
            Debug.LogError("没在垃圾列表里");
        }

        //保存的数值
        labObj.floatDates.Add(resistance);
        // Order matters: Start reads floatDates[0..3] and boolDates[0..1] by position, in the
        // order they are added here.
        labObj.floatDates.Add(over_i);
        labObj.floatDates.Add(fTPower);
        labObj.floatDates.Add(fAngleSpeed);
        labObj.boolDates.Add(isShowParam);
        labObj.boolDates.Add(isBurnout);

        // Transform.Find returns null for a missing child, and then .gameObject throws. Both child
        // objects must exist under this transform.
        gmeObjZhuanLun = transform.Find("grpYiQiZhuanLun").gameObject;  //转轮的物体
        gmeObjZhuanZi = transform.Find("grpYiQiZhuanZi").gameObject;    //转子的物体

        //初始化数组
        nodes = new CircuitNode[2];

        //创建节点
        nodes[0] = new CircuitNode();
        nodes[1] = new CircuitNode();

        //创建电源
        cells = new CircuitCell[1];
        // Voltage-source cell with internal resistance r and value 0. Its EMF is filled in by
        // AfterCircuitUpdate. resistance still holds its field default here; Start replaces it
        // with the saved value.
        cells[0] = new CircuitCell(nodes[0], nodes[1], CircuitCellType.U, resistance, 0);

        //加入数组
        RunElectrics.Circuit.AddCell(cells);

        //画数值
        SetParamText();

        //取一个不重复的名字
        if (!Lab3D.isLoading)
        {
            // Example: with ObjNameNO = 3 the first try is "直流发电机2". If another object already
            // uses that name, iNO becomes 1 and "直流发电机3" is tried. This repeats until no other
            // object shares the name. The loop is skipped while loading so saved names are kept.
            int iNO = 0;
            bool isSame = true;
            while (isSame)
            {
                if (strType == "直流发电机")
                {
                    labObj.showName = "直流发电机" + (Lab3D.ObjNameNO - 1 + iNO).ToString();
                }
                else
                {
                    labObj.showName = "gendianji" + (Lab3D.ObjNameNO - 1 + iNO).ToString();
                }

                isSame = false;
                for (int j = 0; j < Lab3D.labObjs.Count; j++)
                {
                    if (Lab3D.labObjs[j] != labObj && labObj.showName == Lab3D.labObjs[j].showName)
                    {
                        isSame = true;
                        iNO++;
                        break;
                    }
                }
            }
        }

        //菜单
        labObj.isMenuEnable = true;
        labObj.labMenu = new LabMenu();
        labObj.labMenu.menuPosition = new Vector3(30, 30); //菜单位置
        // Three slots are declared, but only slots 0 and 2 get text. Slot 1 keeps a null string
        // and state 0 (grey).
        labObj.labMenu.iCount = 3;

        //菜单显示文字
        labObj.labMenu.strMenu = new string[3];

        //菜单状态显示，0灰色，1绿色，2蓝色
        labObj.labMenu.iMenuState = new int[3];
        labObj.labMenu.isShowing = false;    //是否激活显示菜单
        labObj.labMenu.strMenu[0] = "旋转线圈";
        labObj.labMenu.iMenuState[0] = 2;
        labObj.labMenu.strMenu[2] = "突然烧毁";
        labObj.labMenu.iMenuState[2] = 2;

        labObj.settingDialogName = "PropertySetDialog";
    }

    //---------------------------
    //加载显示状态
    //---------------------------
    public override void Start()
    {
        base.Start();

        // Restores values by position, matching the order in which InitCircuit added them.
        resistance = labObj.floatDates[0];
        over_i = labObj.floatDates[1];
        fTPower = labObj.floatDates[2];
        fAngleSpeed = labObj.floatDates[3];
        isShowParam = labObj.boolDates[0];
        isBurnout = labObj.boolDates[1];

        cells[0].r = resistance;
        cells[0].value = 0f;
        // A burnt-out generator is taken out of the circuit, so it carries no current until XiuFu
        // adds the cell back.
        if (isBurnout) { RunElectrics.Circuit.RemoveCell(new CircuitCell[] { cells[0] }); }

        SetParamText();
        SetShowParam(isShowParam);

        //****************
        //内阻
        //****************
        LabProgram.BL BL = new LabProgram.BL();
        // Variables are named "<showName>.<suffix>". WriteBLToObj and AfterCircuitUpdate find them
        // by the text before the first dot and by the ending.
        BL.name = labObj.showName + ".R";
        BL.strType = "";                        //ET联系类型
        BL.strNote = "这个值影响烧坏时的读数，当烧坏时按相同条件测量内阻为1000欧姆";
        BL.strInitValue = resistance.ToString();
        BL.strValue = BL.strInitValue;

        //增加
        LabProgram.BLs.Add(BL);

        //****************
        //转动力矩
        //****************
        BL = new LabProgram.BL();
        BL.name = labObj.showName + ".TPower";
        BL.strType = "";                        //ET联系类型
        BL.strNote = "旋转时的动力（0-10）";
        BL.strInitValue = fTPower.ToString();
        BL.strValue = BL.strInitValue;

        //增加
        LabProgram.BLs.Add(BL);

        //****************
        //角速度
        //****************
        BL = new LabProgram.BL();
        BL.name = labObj.showName + ".Angle";
        BL.strType = "";                        //ET联系类型
        BL.strNote = "改变磁场方式";
        BL.strInitValue = fAngleSpeed.ToString();
        BL.strValue = BL.strInitValue;

        //增加
        LabProgram.BLs.Add(BL);

        //****************
        //电动势
        //****************
        BL = new LabProgram.BL();
        BL.name = labObj.showName + ".E";
        // "Out" marks read-only outputs; WriteBLToObj skips them, so edits to E, I, U and Power
        // are not applied.
        BL.strType = "Out";                        //ET联系类型
        BL.strNote = "线圈产生的电动势";
        BL.strInitValue = fE.ToString();
        BL.strValue = BL.strInitValue;

        //增加
        LabProgram.BLs.Add(BL);

        //****************
        //电流
        //****************
        BL = new LabProgram.BL();
        BL.name = labObj.showName + ".I";
        BL.strType = "Out";                        //ET联系类型
        BL.strNote = "用电流表测量时的示数";
        BL.strInitValue = cells[0].i.ToString();
        BL.strValue = BL.strInitValue;

        //增加
        LabProgram.BLs.Add(BL);

        //****************
        //端电压
        //****************
        BL = new LabProgram.BL();
        BL.name = labObj.showName + ".U";
        BL.strType = "Out";                        //ET联系类型
        BL.strNote = "用电压表测量时的示数";
        BL.strInitValue = cells[0].u.ToString();
        BL.strValue = BL.strInitValue;

        //增加
        LabProgram.BLs.Add(BL);

        //****************
        //功率
        //****************
        BL = new LabProgram.BL();
        BL.name = labObj.showName + ".Power";
        BL.strType = "Out";                        //ET联系类型
        BL.strNote = "功率值不可修改";
        // Power lost in the internal resistance, I²·r.
        float a = cells[0].i * cells[0].i * cells[0].r;
        BL.strInitValue = a.ToString();
        BL.strValue = BL.strInitValue;

        //增加
        LabProgram.BLs.Add(BL);
    }

    //BL输入-------------------------------------
    public void WriteBLToObj(string strSubBL)
    {
        for (int i = 0; i < LabProgram.BLs.Count; i++)
        {
            if (LabProgram.BLs[i].strType == "Out") { continue; }
            if (!LabProgram.BLs[i].name.Contains(".")) { continue; }
            // The prefix is cut at the first dot. If showName itself contains a dot, the prefix
            // never matches and that variable is ignored.
            if (LabProgram.BLs[i].name.Substring(0, LabProgram.BLs[i].name.IndexOf(".")) != labObj.showName) { continue; }

            if (LabProgram.BLs[i].name.EndsWith("R"))
            {
                //修改电阻
                resistance = float.Parse(LabProgram.BLs[i].strValue);

                // Negative resistance is clamped to 0. TPower and Angle below are taken as given.
                if (resistance < 0) { resistance = 0f; }

                cells[0].r = resistance;
                continue;
            }
            else if (LabProgram.BLs[i].name.EndsWith("TPower"))
            {
                fTPower = float.Parse(LabProgram.BLs[i].strValue);
            }
            else if (LabProgram.BLs[i].name.EndsWith("Angle"))
            {
                fAngleSpeed = float.Parse(LabProgram.BLs[i].strValue);
            }
        }

        // Sets the shared flag so the circuit is solved again with the new values.
        ElectricsCommon.hasChanged = true;
    }

    //----------------------------
    //电路参数更新后调用 
    //----------------------------
    protected override void AfterCircuitUpdate()
    {
        //首先，会修改fE
        if (strType == "直流发电机")
        {
            // Rectified output: magnitude |T·ω·sinθ|, with its sign set only by the direction of
            // turning. Example: T=2, θ=π/2, ω=1 gives −2; ω=−1 gives −|−2| = −2, which is then
            // flipped to 2.
            fE = -Mathf.Abs(fTPower * fAngleSpeed * Mathf.Sin(fAngleXiao));
            if (fAngleSpeed < 0) { fE = -fE; }
        }
        else
        {
            // Signed sine output. Example: T=2, ω=1, θ=π/6 gives 1.
            fE = fTPower * fAngleSpeed * Mathf.Sin(fAngleXiao);
        }

        // The EMF above uses the angle from before this step. The small gear then advances 10× as
        // far as the big one.
        fAngleDa += fAngleSpeed * Lab3D.fdeltaTime;
        fAngleXiao += fAngleSpeed * 10 * Lab3D.fdeltaTime;

        if (cells.Length != 0)
        {
            cells[0].r = resistance;

            //电动势  
            cells[0].value = fE;
        }
        RunElectrics.Circuit.hasChanged = true;

        //电流超过最大值则烧掉
        if (!isBurnout && Mathf.Abs(cells[0].i) > over_i)
        {
            isBurnout = true;
            SetMsgText("已经烧掉啦！！");
            SetTextColor(Color.yellow);
            RunElectrics.Circuit.RemoveCell(new CircuitCell[] { cells[0] });
            SetShowMsg(true);
        }

        //转动小齿轮
        gmeObjZhuanZi.transform.localEulerAngles = new Vector3(0, 0, fAngleXiao * Mathf.Rad2Deg);

        //转动大齿轮
        gmeObjZhuanLun.transform.localEulerAngles = new Vector3(0, 0, fAngleDa * Mathf.Rad2Deg);

        SetParamText();
        SetShowParam(isShowParam);

        for (int i = 0; i < LabProgram.BLs.Count; i++)
        {
            if (!LabProgram.BLs[i].name.Contains(".")) { continue; }
            if (LabProgram.BLs[i].name.Substring(0, LabProgram.BLs[i].name.IndexOf(".")) != labObj.showName) { continue; }

            // EndsWith is case-sensitive and checked in order. ".TPower" also ends with "Power",
            // so the TPower branch must come before the Power branch or TPower would be
            // overwritten with the power value.
            if (LabProgram.BLs[i].name.EndsWith("R"))
            {
                LabProgram.BLs[i].strValue = resistance.ToString();
            }
            else if (LabProgram.BLs[i].name.EndsWith("TPower"))
            {
                LabProgram.BLs[i].strValue = fTPower.ToString();
            }
            else if (LabProgram.BLs[i].name.EndsWith("Angle"))
            {
                LabProgram.BLs[i].strValue = fAngleSpeed.ToString();
            }
            else if (LabProgram.BLs[i].name.EndsWith("E"))
            {
                LabProgram.BLs[i].strValue = fE.ToString();
            }
            else if (LabProgram.BLs[i].name.EndsWith("I"))
            {
                LabProgram.BLs[i].strValue = cells[0].i.ToString();
            }
            else if (LabProgram.BLs[i].name.EndsWith("U"))
            {
                LabProgram.BLs[i].strValue = cells[0].u.ToString();
            }
            else if (LabProgram.BLs[i].name.EndsWith("Power"))
            {
                LabProgram.BLs[i].strValue = (cells[0].i * cells[0].i * cells[0].r).ToString();
            }
        }
    }

    //电压或电流值改变
    protected override void SetParamText()
    {
        //显示文字
        string strTemp = "";

        strTemp = strTemp + "内阻：" + resistance.ToString() + "Ω;  ";
        strTemp = strTemp + "转动力矩：" + fTPower.ToString() + "N*m;  ";
        // Shows ω×10, the small gear's rate, to two decimals.
        strTemp = strTemp + "角速度：" + (fAngleSpeed * 10).ToString("f2") + "rad/s;  ";

        SetParamText(strTemp);
    }

    //修复    
    private void XiuFu()
    {
        // Repair step: clears the burnout state and message, then puts the cell back into the
        // circuit.
        isBurnout = false;

        //显示信息
        SetShowMsg(false);

        SetTextColor(Color.white);

        RunElectrics.Circuit.AddCell(new CircuitCell[] { cells[0] });
    }

    //设置属性值
    protected override void SetPropertyPanel()
    {
        // Entries are read back by index in ApplyPropertyPanel. The order added here (name, R,
        // TPower, slider, flag) must stay in step with it.
        Lab3D.propertySets.Clear();

        Lab3D.rectPropertyRect = new Rect(0, 0, 230, 180);
        Lab3D.isPropertySetsFormHasBLButton = true;

        //名称
        PropertySet P = new PropertySet();
        P.strName = "名称";
        P.strEnd = "";
        P.strType = "[S]";          //类型
        P.strPlaceholder = "";
        P.strProperty = labObj.showName;        //默认
        P.isStrCannotEmpty = true;      //是否不能为空
        P.isNameOrder = true;

        Lab3D.propertySets.Add(P);

        //内阻
        P = new PropertySet();
        P.strName = "内阻：";
        P.strEnd = "Ω";  //国际单位
        P.strType = "[F]";          //类型
        P.strPlaceholder = "";
        P.fProperty = resistance;        //默认
        P.isStrCannotEmpty = true;      //是否不能为空
        P.isdMinMax = true;             //是否有极限选项
        P.dmin = 0;
        P.isdminInclude = true;
        P.dmax = float.MaxValue;
        P.isdmaxInclude = true;

        Lab3D.propertySets.Add(P);

        //转动力矩
        P = new PropertySet();
        P.strName = "转动力矩#";
        P.strEnd = "N*m";  //国际单位
        P.strType = "[F]";          //类型
        P.strPlaceholder = "";
        P.fProperty = fTPower;        //默认
        P.isStrCannotEmpty = true;      //是否不能为空
        P.isdMinMax = true;             //是否有极限选项
        P.dmin = 0;
        P.isdminInclude = true;
        P.dmax = float.MaxValue;
        P.isdmaxInclude = true;

        Lab3D.propertySets.Add(P);

        //磁场改变速度
        P = new PropertySet();
        P.strName = "磁场改变速度";
        P.strEnd = "";
        P.strType = "[F_S]";          //类型
        P.strPlaceholder = "";
        // Slider value = ω·5 + 50, so the range 0–100 covers ω from −10 to 10, with ω=0 in the
        // middle at 50.
        P.fProperty = fAngleSpeed * 5 + 50;        //默认
        P.isdMinMax = true;             //是否有极限选项
        P.dmin = 0;
        P.isdminInclude = true;
        P.dmax = 100;
        P.isdmaxInclude = true;

        Lab3D.propertySets.Add(P);

        //是否显示参数
        P = new PropertySet();
        // This check box labelled "磁场" sets isShowParam.
        P.strName = "磁场";
        P.strType = "[B]";          //类型
        P.bProperty = isShowParam;        //默认

        Lab3D.propertySets.Add(P);
    }

    //属性值修改
    protected override void ApplyPropertyPanel()
    {
        int i = 0;
        labObj.showName = Lab3D.propertySets[i++].strProperty;
        resistance = Lab3D.propertySets[i++].fProperty;
        fTPower = Lab3D.propertySets[i++].fProperty;

        //角速度
        fAngleSpeed = (Lab3D.propertySets[i++].fProperty - 50.0f) / 5;
        isShowParam = Lab3D.propertySets[i++].bProperty;

        if (cells.Length != 0)
        {
            cells[0].r = resistance;
        }

        // fE is not recomputed here. The new torque and speed take effect at the next
        // AfterCircuitUpdate.
        RunElectrics.Circuit.hasChanged = true;
        SetParamText();
        SetShowParam(isShowParam);        //是否显示值  
    }
}
