/*
 * Models a two-node resistive device in the lab circuit whose ShanYe child turns by an amount set
 * by the current through it, and which takes itself out of the circuit when that current exceeds a
 * limit. InitCircuit builds the single resistor cell, seeds labObj's saved float and bool lists,
 * picks a unique display name and sets up a three-entry menu. Start then reads the saved values
 * back by index and adds four rows to the shared LabProgram.BLs data table. After each circuit
 * update, AfterCircuitUpdate saves the parameters, checks the current against the two limits and
 * refreshes the device's table rows. The property panel is built and applied in one fixed order of
 * five entries, which both sides index by position.
 */
using Lab.Electrics.Kernel;
using UnityEngine;
using UnityEngine.UI;

public class _ShuVelverio_XiaoFengShan_S : ElectricsDevice  //---------------------------------------------------------------------- 类名重要
{
    //电路元件参数，最好为public类型
    float resistance;
    /// <summary>
    /// A current magnitude at or above this, and not above over_current, turns ShanYe on each
    /// update; with its default of 0, any current reaches that branch.
    /// </summary>
    float rated_current;  //---------------------------------------------------------------------- 额定电流
    /// <summary>
    /// Starts at float.MaxValue, so nothing is cut off until a saved or entered value replaces it;
    /// only a current strictly greater than it sets burnout.
    /// </summary>
    float over_current = float.MaxValue;   //---------------------------------------------------------------------- 最大安全电流
    /// <summary>
    /// Once set, AfterCircuitUpdate skips all current checks and the cell stays out of the circuit
    /// until XiuFu clears the flag and re-adds the cell.
    /// </summary>
    bool burnout;   //---------------------------------------------------------------------- 被烧毁
    GameObject ShanYe;
    //物体本身的参数

    float Ispeed;
    ElecPropertyItemInputFloat itemI;
    ElecPropertyItemInputFloat itemr;

    //初始化电路中的节点和元件
    protected override void InitCircuit()    //---------------------------------------------------------------------- 设置在电路中
    {
        ShanYe = transform.Find("shanye").gameObject;

        // The order of these adds fixes indices 0, 1 and 2 for resistance, rated_current and
        // over_current, which Start and AfterCircuitUpdate rely on. The values added are the
        // fields' current values, which are 0, 0 and float.MaxValue before anything sets them.
        labObj.floatDates.Add(resistance);
        labObj.floatDates.Add(rated_current);   //---------------------------------------------------------------------- 额定电流
        labObj.floatDates.Add(over_current);   //---------------------------------------------------------------------- 最大安全电流
        labObj.boolDates.Add(isShowParam);

        nodes = new CircuitNode[2];  //  节点数量
        nodes[0] = new CircuitNode();
        nodes[1] = new CircuitNode();
        cells = new CircuitCell[1];  //  电路元件数量
        //电路元件按图中从上到下，从左到右的顺序编号
        cells[0] = new CircuitCell(nodes[0], nodes[1], CircuitCellType.R, 0, resistance);
        RunElectrics.Circuit.AddCell(cells[0]);

        //设置器件初始编号
        if (!Lab3D.isLoading)
        {
            int no = 0;
            labObj.showName = "分流电阻" + (Lab3D.ObjNameNO - 1 + no);
            // Picks the first name of the form prefix plus (ObjNameNO - 1 + no) that no other lab
            // object uses. Setting i to -1 restarts the scan after each clash, so objects already
            // passed are checked again. For example, with ObjNameNO 5 and another object already
            // using the name ending in 4, no becomes 1, the name ends in 5, and the scan starts
            // over.
            for (int i = 0; i < Lab3D.labObjs.Count; ++i)
            {
                if (Lab3D.labObjs[i] == labObj) continue;
                if (labObj.showName == Lab3D.labObjs[i].showName)
                {
                    ++no;
                    labObj.showName = "分流电阻" + (Lab3D.ObjNameNO - 1 + no);
                    i = -1;
                }
            }
        }

        labObj.isMenuEnable = true;

        //-----------------------------------------------菜单-----------------------
        labObj.labMenu = new LabMenu();
        // All three entries start in state 2; AfterCircuitUpdate later switches entry 1 between 0
        // and 2 depending on burnout.
        labObj.labMenu.menuPosition = new Vector3(30, 30, 0);//菜单位置
        //菜单框数量
        labObj.labMenu.iCount = 3;
        //菜单标题
        labObj.labMenu.strMenu = new string[3];
        //菜单状态
        labObj.labMenu.iMenuState = new int[3];
        //菜单显示状态
        labObj.labMenu.isShowing = false;
        labObj.labMenu.strMenu[0] = "电阻匣";
        labObj.labMenu.iMenuState[0] = 2;
        labObj.labMenu.strMenu[1] = "额定电流值";
        labObj.labMenu.iMenuState[1] = 2;
        labObj.labMenu.strMenu[2] = "最大安全电流值";
        labObj.labMenu.iMenuState[2] = 2;
        //菜单名
        labObj.settingDialogName = "分类器件";
    }

    public override void Start()
    {
        base.Start();
        // Values are read back in the index order InitCircuit added them, then the resistance is
        // pushed into the cell.
        resistance = labObj.floatDates[0];
        rated_current = labObj.floatDates[1];   //---------------------------------------------------------------------- 额定电流值
        over_current = labObj.floatDates[2];   //---------------------------------------------------------------------- 最大安全电流值
        isShowParam = labObj.boolDates[0];
        cells[0].r = resistance;
        cells[0].value = resistance;
        SetParamText();//设置参数显示
        SetShowParam(isShowParam);//设置显示参数
        //创建实验数据表的一列数据
        LabProgram.BL BL1;
        // Each of the four rows is named showName + XiaoFengSan.KaiShiShuJu + a suffix.
        // WriteBLToObj and AfterCircuitUpdate find rows again by the text before KaiShiShuJu and
        // by the suffix, so the prefix and suffixes must stay in step with those lookups.
        BL1 = new LabProgram.BL();
        // Only the resistance row gets an empty strType and the XiaoFengSan.可改变 note; WriteBLToObj
        // depends on this, because it skips rows typed XiaoFengSan.电阻.
        BL1.strType = "";
        BL1.strNote = XiaoFengSan.可改变;
        BL1.name = labObj.showName + XiaoFengSan.KaiShiShuJu + "阻值";
        BL1.strInitValue = resistance.ToString();
        BL1.strValue = BL1.strInitValue;
        LabProgram.BLs.Add(BL1);
        BL1 = new LabProgram.BL();
        BL1.strType = XiaoFengSan.电阻;
        BL1.strNote = "";
        BL1.name = labObj.showName + XiaoFengSan.KaiShiShuJu + "流过的电流";
        BL1.strInitValue = cells[0].i.ToString();
        BL1.strValue = BL1.strInitValue;
        LabProgram.BLs.Add(BL1);
        BL1 = new LabProgram.BL();
        BL1.strType = XiaoFengSan.电阻;
        BL1.strNote = "";
        BL1.name = labObj.showName + XiaoFengSan.KaiShiShuJu + "两端的电压";
        BL1.strInitValue = cells[0].u.ToString();
        BL1.strValue = BL1.strInitValue;
        LabProgram.BLs.Add(BL1);
        BL1 = new LabProgram.BL();
        BL1.strType = XiaoFengSan.电阻;
        BL1.strNote = "";
        BL1.name = labObj.showName + XiaoFengSan.KaiShiShuJu + "消耗的功率";
        // Power is current squared times resistance; for example, 0.2 A through 10 Ω gives 0.4.
        BL1.strInitValue = (cells[0].i * cells[0].i * resistance).ToString();
        BL1.strValue = BL1.strInitValue;
        LabProgram.BLs.Add(BL1);
        //-------------------------------------------------------------------------------------
    }

    // 将电表读值表中对应的数据赋给电阻
    public void WriteBLToObj(string strSubBL)
    {
        // Finds this device's resistance row: it skips rows typed XiaoFengSan.电阻, requires the
        // name before KaiShiShuJu to equal showName, and parses the first row ending in the
        // resistance suffix. float.Parse throws if strValue is not a number.
        for (int i = 0; i < LabProgram.BLs.Count; ++i)
        {
            if (LabProgram.BLs[i].strType == XiaoFengSan.电阻) continue;
            if (!LabProgram.BLs[i].name.Contains(XiaoFengSan.KaiShiShuJu)) continue;
            if (LabProgram.BLs[i].name.Substring(0, LabProgram.BLs[i].name.IndexOf(XiaoFengSan.KaiShiShuJu)) == labObj.showName)
            {
                if (LabProgram.BLs[i].name.EndsWith("阻值"))
                {
                    resistance = float.Parse(LabProgram.BLs[i].strValue);
                    cells[0].r = resistance;
                    cells[0].value = resistance;
                    break;
                }
            }
        }
        // Raised even when no row matched.
        ElectricsCommon.hasChanged = true;
    }

    //在更改实验电路后，需要更新实验数据表的各项数据。
    protected override void AfterCircuitUpdate()
    {
        float value;
        // Parameters are saved at the same indices Start reads them from.
        labObj.floatDates[0] = resistance;
        labObj.floatDates[1] = rated_current;
        labObj.floatDates[2] = over_current;
        labObj.boolDates[0] = isShowParam;

        Quaternion direction;
        // The Euler angles are taken before any change, so the step below is added to the present
        // z angle.
        direction = ShanYe.transform.localRotation;
        Vector3 euler;
        euler = direction.eulerAngles;

        if (burnout)
        {
            labObj.labMenu.iMenuState[1] = 2;//额定电流
        }
        else
        {
            labObj.labMenu.iMenuState[1] = 0;//额定电流
            value = Mathf.Abs(cells[0].i);

            // Only a current strictly greater than over_current disconnects; a current exactly
            // equal falls through to the rated check.
            if (value > over_current)
            {
                //剪断电路
                burnout = true;
                // Removing the cell opens the circuit at this device. Because burnout stays true,
                // later updates neither re-test nor re-add it.
                RunElectrics.Circuit.RemoveCell(cells[0]);
                SetMsgText("短路保护");
                SetTextColor(Color.yellow);
                SetShowMsg(true);
            }
            else if (value >= rated_current)
            {
                SetTextColor(Color.white);
                SetShowMsg(false);

                //扇叶转动
                float deltaAngle;
                // The signed current sets the direction of turn, and the step is clamped to ±30
                // degrees per update. For example, deltaTime 0.02 s at 0.5 A gives 10 degrees,
                // while 2 A gives 40, clamped to 30.
                deltaAngle = Time.deltaTime * 1000f * cells[0].i;
                if (deltaAngle < -30)
                    deltaAngle = -30;
                else if (deltaAngle > 30)
                    deltaAngle = 30;
                ShanYe.transform.localRotation = Quaternion.Euler(euler.x, euler.y, euler.z + deltaAngle);
            }
        }

        SetParamText();//设置参数显示
        SetShowParam(isShowParam);//设置显示参数

        // Refreshes this device's rows, matched as in WriteBLToObj but without the type skip;
        // voltage, current and power are stored as magnitudes.
        for (int i = 0; i < LabProgram.BLs.Count; ++i)
        {
            if (!LabProgram.BLs[i].name.Contains(XiaoFengSan.KaiShiShuJu)) continue;
            if (LabProgram.BLs[i].name.Substring(0, LabProgram.BLs[i].name.IndexOf(XiaoFengSan.KaiShiShuJu)) == labObj.showName)
            {
                if (LabProgram.BLs[i].name.EndsWith("两端的电压"))
                {
                    value = Mathf.Abs(cells[0].u);
                    LabProgram.BLs[i].strValue = value.ToString(); //电压值
                }
                else if (LabProgram.BLs[i].name.EndsWith("流过的电流"))
                {
                    value = Mathf.Abs(cells[0].i);
                    LabProgram.BLs[i].strValue = value.ToString();
                }
                else if (LabProgram.BLs[i].name.EndsWith("阻值"))
                {
                    LabProgram.BLs[i].strValue = resistance.ToString();
                }
                else if (LabProgram.BLs[i].name.EndsWith("消耗的功率"))
                {
                    value = Mathf.Abs(cells[0].i * cells[0].i * resistance);
                    LabProgram.BLs[i].strValue = value.ToString();
                }
            }
        }
    }

    //修复
    void XiuFu()
    {
        burnout = false;
        SetShowMsg(false);
        // Puts back the cell that AfterCircuitUpdate removed on burnout.
        RunElectrics.Circuit.AddCell(cells[0]);
        SetTextColor(Color.white);
    }

    //设置器件上显示的参数
    protected override void SetParamText()
    {
        string strValue = "";

        strValue = strValue + "阻值:" + resistance.ToString() + "Ω ";
        strValue = strValue + "额定电流:" + rated_current.ToString() + "A";   //---------------------------------------------------------------------- 显示额定电流
        strValue = strValue + "最大安全电流:" + over_current.ToString() + "A"; //---------------------------------------------------------------------- 显示最大安全电流

        SetParamText(strValue);
    }

    //设置属性面板
    protected override void SetPropertyPanel()
    {
        PropertySet propertySetA;
        // Clearing the shared list makes the entries below the only ones. Their order is name,
        // resistance, rated current, maximum current and show flag, and ApplyPropertyPanel reads
        // them by that position.
        Lab3D.propertySets.Clear();
        //器件名
        propertySetA = new PropertySet();
        propertySetA.strType = XiaoFengSan.StrTypeS;
        propertySetA.strName = XiaoFengSan.StrName;
        propertySetA.strProperty = labObj.showName;
        propertySetA.isStrCannotEmpty = true;
        propertySetA.isNameOrder = true;
        propertySetA.strEnd = "";
        propertySetA.strPlaceholder = "";
        Lab3D.propertySets.Add(propertySetA);
        //阻值
        propertySetA = new PropertySet();
        propertySetA.strType = XiaoFengSan.StrTypeF;
        propertySetA.strName = XiaoFengSan.StrResistance;
        // Each numeric entry accepts 0 to float.MaxValue, with both ends inclusive.
        propertySetA.dmin = 0;
        propertySetA.isdMinMax = true;
        propertySetA.isdminInclude = true;
        propertySetA.dmax = float.MaxValue;
        propertySetA.isdmaxInclude = true;
        propertySetA.strEnd = XiaoFengSan.StrEnd;
        propertySetA.fProperty = resistance;
        propertySetA.isStrCannotEmpty = true;
        propertySetA.strPlaceholder = "";
        Lab3D.propertySets.Add(propertySetA);
        //额定电流
        propertySetA = new PropertySet();   //---------------------------------------------------------------------- 添加输入额定电流
        propertySetA.strType = XiaoFengSan.StrTypeF;
        propertySetA.strName = "额定电流";
        propertySetA.dmin = 0;
        propertySetA.isdMinMax = true;
        propertySetA.isdminInclude = true;
        propertySetA.dmax = float.MaxValue;
        propertySetA.isdmaxInclude = true;
        propertySetA.strEnd = XiaoFengSan.StrEnd;
        propertySetA.fProperty = rated_current;
        propertySetA.isStrCannotEmpty = true;
        propertySetA.strPlaceholder = "";
        Lab3D.propertySets.Add(propertySetA);
        //最大安全电流
        propertySetA = new PropertySet();  //---------------------------------------------------------------------- 添加输入最大安全电流
        propertySetA.strType = XiaoFengSan.StrTypeF;
        propertySetA.strName = "最大安全电流";
        propertySetA.dmin = 0;
        propertySetA.isdMinMax = true;
        propertySetA.isdminInclude = true;
        propertySetA.dmax = float.MaxValue;
        propertySetA.isdmaxInclude = true;
        propertySetA.strEnd = XiaoFengSan.StrEnd;
        propertySetA.fProperty = over_current;
        propertySetA.isStrCannotEmpty = true;
        propertySetA.strPlaceholder = "";
        Lab3D.propertySets.Add(propertySetA);
        //是否显示参数
        propertySetA = new PropertySet();
        propertySetA.strType = XiaoFengSan.StrTypeB;
        propertySetA.strName = XiaoFengSan.Str_isShowParam;
        propertySetA.bProperty = isShowParam;
        Lab3D.propertySets.Add(propertySetA);
        Lab3D.isPropertySetsFormHasBLButton = true;//属性框添加实验数据表按钮

        //属性面板大小
        Lab3D.rectPropertyRect = new Rect(0, 0, 230, 180);
    }

    //应用属性面板
    protected override void ApplyPropertyPanel()
    {
        int i = 0;
        // The five entries are read positionally with i++, so this order must match
        // SetPropertyPanel.
        labObj.showName = Lab3D.propertySets[i++].strProperty;
        // The cell's r and value are set here, so the new resistance reaches the circuit at once.
        resistance = Lab3D.propertySets[i++].fProperty;
        cells[0].r = resistance;
        cells[0].value = resistance;
        ElectricsCommon.hasChanged = true;
        // The two limits only feed the checks in AfterCircuitUpdate and the parameter label; they
        // are never written into the cell.
        rated_current = Lab3D.propertySets[i++].fProperty;    //---------------------------------------------------------------------- 应用从属性面板输入的额定电流
        over_current = Lab3D.propertySets[i++].fProperty; //---------------------------------------------------------------------- 应用从属性面板输入的最大安全电流
        
        isShowParam = Lab3D.propertySets[i++].bProperty;
        SetParamText();//设置参数显示
        SetShowParam(isShowParam);//设置显示参数
    }
}
