/*
 * A two-node resistive circuit device that plays its AudioSource while the magnitude of its
 * current is at or above the rated current, and drops out of the circuit once that magnitude
 * exceeds the overload current. InitCircuit builds the single resistor cell, seeds
 * labObj.floatDates and boolDates with the parameters, names the object and builds its menu. Start
 * reads those lists back by fixed index and registers four program variables. After each circuit
 * solve, AfterCircuitUpdate stores the parameters again, updates burnout and sound state, and
 * refreshes the variables. WriteBLToObj and ApplyPropertyPanel push edited values into the cell
 * and flag the circuit as changed.
 */
using UnityEngine;
using Lab.Electrics.Kernel;

public class _ShuVelverio_FengMingQi_S : ElectricsDevice
{
    //器件参数
    //内阻
    private float resistance;
    //额定电流
    private float rated_current;
    //过载电流
    private float over_current = float.MaxValue;
    //电铃是否烧坏
    private bool isBurnout;
    //电铃是否响
    private bool isRing;
    //声音播放器
    private AudioSource audioSrc;

    /// <summary>
    /// 初始化电路
    /// </summary>
    protected override void InitCircuit()
    {
        //日志
        labObj.floatDates.Add(resistance);
        // The order of these adds fixes the indices read in Start and written in
        // AfterCircuitUpdate: resistance 0, rated current 1, overload current 2, and isShowParam
        // at bool index 0.
        labObj.floatDates.Add(rated_current);
        labObj.floatDates.Add(over_current);
        labObj.boolDates.Add(isShowParam);

        //获取组件
        audioSrc = GetComponent<AudioSource>();

        // One resistor cell joins the two nodes. It is kept in cells so that burnout can remove it
        // from the shared circuit and XiuFu can add it back.
        nodes = new CircuitNode[2];
        nodes[0] = new CircuitNode();
        nodes[1] = new CircuitNode();
        cells = new CircuitCell[1];
        cells[0] = new CircuitCell(nodes[0], nodes[1], CircuitCellType.R, 0, resistance);
        RunElectrics.Circuit.AddCell(new CircuitCell[] { cells[0] });

        //命名
        if (!Lab3D.isLoading)
        {
            // Picks the first name 器件N, starting at N = ObjNameNO - 1, that no other lab object
            // uses. On each clash i grows and j = -1 restarts the scan, so the new candidate is
            // checked against every object again. Example: with ObjNameNO 5 and 器件4 and 器件5 both
            // taken, the name becomes 器件6.
            int i = 0;
            labObj.showName = "器件" + (Lab3D.ObjNameNO - 1 + i).ToString();
            for (int j = 0; j < Lab3D.labObjs.Count; j++)
            {
                if (Lab3D.labObjs[j] == labObj)
                    continue;
                if (labObj.showName == Lab3D.labObjs[j].showName)
                {
                    i++;
                    labObj.showName = "器件" + (Lab3D.ObjNameNO - 1 + i).ToString();
                    j = -1;
                }
            }
        }

        //完成 
        labObj.isMenuEnable = true;

        //菜单
        labObj.labMenu = new LabMenu();
        labObj.labMenu.menuPosition = new Vector3(30, 30);
        // There are three entries. AfterCircuitUpdate rewrites the state of the second entry: 2
        // while burnt out and 0 otherwise.
        labObj.labMenu.iCount = 3;
        labObj.labMenu.strMenu = new string[3];
        labObj.labMenu.iMenuState = new int[3];
        labObj.labMenu.isShowing = false;
        labObj.labMenu.strMenu[0] = "显示器件参数表";
        labObj.labMenu.iMenuState[0] = 2;
        labObj.labMenu.strMenu[1] = "开启";
        labObj.labMenu.iMenuState[1] = 2;
        labObj.labMenu.strMenu[2] = "显示器件参数";
        labObj.labMenu.iMenuState[2] = 2;
        labObj.settingDialogName = "器件参数";
    }

    /// <summary>
    /// 运行开始初始化
    /// </summary>
    public override void Start()
    {
        base.Start();

        //赋值
        resistance = labObj.floatDates[0];
        // The lists must already hold at least three floats and one bool in the order InitCircuit
        // adds them.
        rated_current = labObj.floatDates[1];
        over_current = labObj.floatDates[2];
        isShowParam = labObj.boolDates[0];

        // Both r and value are set wherever the resistance changes: here, in WriteBLToObj and in
        // ApplyPropertyPanel.
        cells[0].r = resistance;
        cells[0].value = resistance;
        SetParamText();
        SetShowParam(isShowParam);

        //注册模型
        LabProgram.BL BL;

        // Each variable is named showName plus a suffix. WriteBLToObj and AfterCircuitUpdate find
        // their own variables by comparing the text before the first underscore with showName, so
        // lookups only match when showName contains no underscore.
        BL = new LabProgram.BL();
        BL.name = labObj.showName + "_R_read_write";
        BL.strType = "读写操作";
        BL.strNote = "电阻";
        BL.strInitValue = resistance.ToString();
        BL.strValue = BL.strInitValue;
        LabProgram.BLs.Add(BL);

        BL = new LabProgram.BL();
        BL.name = labObj.showName + "_I";
        BL.strType = "显示属性";
        BL.strNote = "电流";
        BL.strInitValue = cells[0].i.ToString();
        BL.strValue = BL.strInitValue;
        LabProgram.BLs.Add(BL);

        BL = new LabProgram.BL();
        BL.name = labObj.showName + "_U";
        BL.strType = "显示属性";
        BL.strNote = "电压";
        BL.strInitValue = cells[0].u.ToString();
        BL.strValue = cells[0].u.ToString();
        LabProgram.BLs.Add(BL);

        BL = new LabProgram.BL();
        BL.name = labObj.showName + "_P";
        BL.strType = "显示属性";
        BL.strNote = "功率";
        float P = cells[0].i * cells[0].i * resistance;
        BL.strInitValue = P.ToString();
        BL.strValue = BL.strInitValue;
        LabProgram.BLs.Add(BL);
    }

    /// <summary>
    /// 将模型写入器件对应的变量
    /// </summary>
    public void WriteBLToObj(string strSubBL)
    {
        // Skips display variables and those owned by other devices, then parses the first matching
        // _R_read_write value into the resistance and stops. float.Parse throws on text that is
        // not a number before any field is changed.
        for (int i = 0; i < LabProgram.BLs.Count; i++)
        {
            if (LabProgram.BLs[i].strType == "显示属性")
                continue;
            if (!LabProgram.BLs[i].name.Contains("_"))
                continue;
            if (LabProgram.BLs[i].name.Substring(0, LabProgram.BLs[i].name.IndexOf("_")) != labObj.showName)
                continue;
            if (LabProgram.BLs[i].name.EndsWith("_R_read_write"))
            {
                resistance = float.Parse(LabProgram.BLs[i].strValue);
                cells[0].r = resistance;
                cells[0].value = resistance;
                break;
            }
        }
        // This flag is set even when no variable matched, so every call marks the circuit for
        // re-solving.
        ElectricsCommon.hasChanged = true;
    }

    /// <summary>
    /// 电路更新后的操作
    /// </summary>
    protected override void AfterCircuitUpdate()
    {
        //日志
        labObj.floatDates[0] = resistance;
        // The values are copied back on every update, so the lists always hold the current
        // parameters at their fixed indices.
        labObj.floatDates[1] = rated_current;
        labObj.floatDates[2] = over_current;
        labObj.boolDates[0] = isShowParam;

        // Once burnt out, the device ignores its current until XiuFu clears the flag and re-adds
        // the cell.
        if (isBurnout)
        {
            labObj.labMenu.iMenuState[1] = 2;
        }
        else
        {
            labObj.labMenu.iMenuState[1] = 0;
            // The comparison is strict. With over_current at 1 A, exactly 1 A does not burn the
            // device. Removing the cells takes the resistor out of the shared circuit and silences
            // the sound.
            if (Mathf.Abs(cells[0].i) > over_current)
            {
                isBurnout = true;
                isRing = false;
                audioSrc.enabled = false;
                RunElectrics.Circuit.RemoveCell(cells);
                SetMsgText("过载/n候！");
                SetTextColor(Color.yellow);
                SetShowMsg(true);
            }
            else
            {
                SetShowMsg(false);
                SetTextColor(Color.white);
            }

            // Sound starts when the current magnitude reaches the rated current and stops as soon
            // as it falls below it. For example, with a rated current of 0.5 A, 0.5 A rings and
            // 0.49 A is silent.
            if (isRing)
            {
                if (Mathf.Abs(cells[0].i) < rated_current)
                {
                    isRing = false;
                    audioSrc.enabled = false;
                }
            }
            else if (Mathf.Abs(cells[0].i) >= rated_current)
            {
                isRing = true;
                audioSrc.enabled = true;
            }
        }

        SetParamText();
        SetShowParam(isShowParam);

        LabProgram.BL BL;
        for (int i = 0; i < LabProgram.BLs.Count; i++)
        {
            if (!LabProgram.BLs[i].name.Contains("_"))
                continue;
            if (LabProgram.BLs[i].name.Substring(0, LabProgram.BLs[i].name.IndexOf("_")) != labObj.showName)
                continue;

            if (LabProgram.BLs[i].name.EndsWith("_I"))
            {
                BL = LabProgram.BLs[i];
                float I = Mathf.Abs(cells[0].i);
                BL.strValue = I.ToString();
            }
            if (LabProgram.BLs[i].name.EndsWith("_U"))
            {
                BL = LabProgram.BLs[i];
                float I = Mathf.Abs(cells[0].u);
                BL.strValue = I.ToString();
            }
            if (LabProgram.BLs[i].name.EndsWith("_P"))
            {
                BL = LabProgram.BLs[i];
                float P = Mathf.Abs(cells[0].i * cells[0].i * resistance);
                BL.strValue = P.ToString();
            }
            if (LabProgram.BLs[i].name.EndsWith("_R_read_write"))
            {
                LabProgram.BLs[i].strValue = resistance.ToString();
            }
        }
    }

    /// <summary>
    /// 重置
    /// </summary>
    private void XiuFu()
    {
        // isRing stays false here, so sound resumes only when a later update finds the current at
        // or above the rated current.
        isBurnout = false;
        SetShowMsg(false);
        RunElectrics.Circuit.AddCell(new CircuitCell[] { cells[0] });
    }

    /// <summary>
    /// 设置器件参数文字
    /// </summary>
    protected override void SetParamText()
    {
        // Builds one string from the three parameters in the order resistance, rated current,
        // overload current, each followed by its unit.
        string str = "";
        str = str + "载/n连定 电电阻" + resistance.ToString() + "Ω";
        str = str + "电/n流" + rated_current.ToString() + "A";
        str = str + "电/n流" + over_current.ToString() + "A";
        SetParamText(str);
    }

    //====================属性信息====================//

    /// <summary>
    /// 设置器件属性面板
    /// </summary>
    protected override void SetPropertyPanel()
    {
        // Five entries are added in a fixed order that ApplyPropertyPanel reads back by position:
        // name, resistance, rated current, overload current and the show-parameters flag. Each
        // numeric entry is limited to the range 0 to float.MaxValue, both ends included.
        Lab3D.propertySets.Clear();
        Lab3D.rectPropertyRect = new Rect(0, 0, 230, 180);
        Lab3D.isPropertySetsFormHasBLButton = true;

        PropertySet PS = new PropertySet();//不可修改，若更改变量，需修改set和get操作
        PS.strName = "名称";
        PS.strEnd = "";
        PS.strType = "PROJECT";
        PS.strPlaceholder = "";
        PS.strProperty = labObj.showName;
        PS.isStrCannotEmpty = true;
        PS.isNameOrder = true;
        Lab3D.propertySets.Add(PS);

        PS = new PropertySet();
        PS.strName = "内阻";
        PS.strEnd = "Ω";
        PS.strType = "INT";
        PS.strPlaceholder = "请输入数字";
        PS.fProperty = resistance;
        PS.isStrCannotEmpty = true;
        PS.isdMinMax = true;
        PS.dmin = 0;
        PS.isdminInclude = true;
        PS.dmax = float.MaxValue;
        PS.isdmaxInclude = true;
        Lab3D.propertySets.Add(PS);

        PS = new PropertySet();
        PS.strName = "额定电流";
        PS.strEnd = "A";
        PS.strType = "INT";
        PS.strPlaceholder = "请输入数字";
        PS.fProperty = rated_current;
        PS.isStrCannotEmpty = true;
        PS.isdMinMax = true;
        PS.dmin = 0;
        PS.isdminInclude = true;
        PS.dmax = float.MaxValue;
        PS.isdmaxInclude = true;
        Lab3D.propertySets.Add(PS);

        PS = new PropertySet();
        PS.strName = "过载电流";
        PS.strEnd = "A";
        PS.strType = "INT";
        PS.strPlaceholder = "请输入数字";
        PS.fProperty = over_current;
        PS.isStrCannotEmpty = true;
        PS.isdMinMax = true;
        PS.dmin = 0;
        PS.isdminInclude = true;
        PS.dmax = float.MaxValue;
        PS.isdmaxInclude = true;
        Lab3D.propertySets.Add(PS);

        PS = new PropertySet();
        PS.strName = "显示参数";
        PS.strType = "BOOL";
        PS.bProperty = isShowParam;
        Lab3D.propertySets.Add(PS);
    }

    /// <summary>
    /// 应用属性面板
    /// </summary>
    protected override void ApplyPropertyPanel()
    {
        int i = 0;
        // i advances once per read, so the reads follow the order in which SetPropertyPanel added
        // the entries.
        labObj.showName = Lab3D.propertySets[i++].strProperty;
        // The new resistance is also written to cells[0] so the circuit uses it at once.
        resistance = Lab3D.propertySets[i++].fProperty;
        cells[0].r = resistance;
        cells[0].value = resistance;
        ElectricsCommon.hasChanged = true;
        // The rated and overload currents are only compared against the circuit current at the
        // next AfterCircuitUpdate.
        rated_current = Lab3D.propertySets[i++].fProperty;
        over_current = Lab3D.propertySets[i++].fProperty;
        isShowParam = Lab3D.propertySets[i++].bProperty;
        SetParamText();
        SetShowParam(isShowParam);
    }
}
