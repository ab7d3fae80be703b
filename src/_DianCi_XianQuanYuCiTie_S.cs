/*
 * Models a coil with a bar magnet as one two-node circuit cell. After each circuit update, the
 * magnet's vertical movement since the previous update becomes a smoothed value driven into that
 * cell. Parameters live in labObj's float, int and bool lists. InitCircuit appends them, Start
 * reads them back, and AfterCircuitUpdate rewrites them by the same indices, so all three must
 * keep one order. SetPropertyPanel fills the property panel, and ApplyPropertyPanel reads it back
 * by position. Start creates the LabProgram.BLs entries, AfterCircuitUpdate refreshes them, and
 * WriteBLToObj pulls the resistance back from them.
 */
using Lab.Electrics.Kernel;
using System.Runtime.CompilerServices;
using UnityEngine;

/// <summary>
/// 线圈与条形磁铁组件
/// </summary>
public class _DianCi_XianQuanYuCiTie_S : ElectricsDevice
{
    private int ci_tie = 0;         //磁极方向
    private int Xq_xa = 0;          //线圈接入方向
    private float resistance = 50;  //电阻值
    private float quan_shu = 25;    //匝数比
    private float fTPower = 1f;     //功率比
    private float posmix = 0; //位置传感器最小值
    public float posmax = float.MaxValue; //位置传感器临界值
    private float pos = 0.5f;       //位置传感器初始值
    private int iSignFlag = 1;      //标识
    private int iReverseFlag = 0;   //大小方向切换标识

    private Transform tfYuanFuXianQuan; // 原副线圈
    private Transform tfTiaoXingCiTie; // 条形磁铁
    public GameObject gmeCiTie; //磁铁

    public GameObject gmeFangXiang;//方向箭头

    private float e = 0f;

    /// <summary>
    /// 电路初始化
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    protected override void InitCircuit()
    {
        // The order of these Add calls fixes the indices Start and AfterCircuitUpdate use: floats
        // are resistance 0, power 1, turns 2, position 3; ints are pole 0, coil direction 1; bool
        // 0 is isShowParam.
        labObj.floatDates.Add(resistance);
        labObj.floatDates.Add(fTPower);
        labObj.floatDates.Add(quan_shu);
        labObj.floatDates.Add(pos);
        labObj.intDates.Add(ci_tie);
        labObj.intDates.Add(Xq_xa);
        labObj.boolDates.Add(isShowParam);

        // 对用到的电子元件类型实例化
        tfYuanFuXianQuan = transform.Find("原副线圈");
        tfTiaoXingCiTie = transform.Find("条形磁铁");

        // 实例化节点
        nodes = new CircuitNode[2];
        for (int i = 0; i < 2; i++)
            nodes[i] = new CircuitNode();

        // 实例化电路元素
        cells = new CircuitCell[1];
        // The single cell spans the two nodes, starts with the default resistance and a value of 0
        // until AfterCircuitUpdate drives it.
        cells[0] = new CircuitCell(nodes[0], nodes[1], CircuitCellType.U, resistance, 0);

        RunElectrics.Circuit.AddCell(cells);

        // The magnet starts at the default height so the first position read in AfterCircuitUpdate
        // matches pos and yields no displacement.
        tfTiaoXingCiTie.localPosition = new Vector3(0, pos, 0);


        // Renaming runs only outside loading, so objects restored from a saved lab keep their
        // stored names.
        if (!Lab3D.isLoading)
        {
            int iFindNo = 0;
            labObj.showName = "线圈与磁铁" + (Lab3D.ObjNameNO - 1 + iFindNo);
            for (int i = 0; i < Lab3D.labObjs.Count; i++)
            {
                if (Lab3D.labObjs[i] != labObj) // 重命名电子元件名称以便区分
                {
                    if (labObj.showName == Lab3D.labObjs[i].showName)
                    {
                        iFindNo++;
                        labObj.showName = "线圈与磁铁" + (Lab3D.ObjNameNO - 1 + iFindNo);
                        // Setting i to -1 restarts the scan after each bump, so the new name is
                        // checked against every object again; for example, with ObjNameNO 3 the
                        // name ends in 2, and if that is taken it becomes 3 and the whole list is
                        // rescanned.
                        i = -1;
                    }
                }
            }
        }

        labObj.labMenu = new LabMenu();
        labObj.labMenu.strMenu = new string[2]; //两个菜单项
        labObj.labMenu.strMenu[0] = "Properties#属性|.cs/res/menu/properties.png";
        labObj.labMenu.strMenu[1] = "Noise Analysis#噪声分析|.cs/res/menu/noise_analysis.png";
        labObj.labMenu.iMenuState = new int[2];
        labObj.labMenu.iMenuState[0] = 2;//不能通过长按停止
        labObj.labMenu.iMenuState[1] = 2;//不能通过长按停止
        labObj.labMenu.iCount = 2;
        labObj.labMenu.isShowing = false;
        labObj.labMenu.menuPosition = new Vector3(30, 30, 0);
        labObj.isMenuEnable = true;
        labObj.settingDialogName = "_DianCi_XianQuanYuCiTie_S";

        SetParamText();
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public override void Start()
    {
        base.Start();

        // Values saved in labObj replace the field defaults here, so a loaded object resumes its
        // stored resistance, ratios, position and directions.
        resistance = labObj.floatDates[0];
        fTPower = labObj.floatDates[1];
        quan_shu = labObj.floatDates[2];
        pos = labObj.floatDates[3];
        ci_tie = labObj.intDates[0];
        Xq_xa = labObj.intDates[1];
        isShowParam = labObj.boolDates[0];

        cells[0].r = resistance;
        cells[0].value = 0;

        //磁铁位置传感器
        tfTiaoXingCiTie.localPosition = new Vector3(tfTiaoXingCiTie.localPosition.x, pos, tfTiaoXingCiTie.localPosition.z);

        SetParamText();
        SetShowParam(isShowParam);

        // The _Rt entry has an empty type, which lets WriteBLToObj read it back; the _i, _u and _P
        // entries are typed Digit and are only written by AfterCircuitUpdate.
        LabProgram.BLs.Add(new LabProgram.BL { strType = "", name = labObj.showName + "_Rt", strNote = StrRes.txt_CiTieDianZuZhi, strInitValue = resistance.ToString(), strValue = resistance.ToString() });
        //电流
        LabProgram.BLs.Add(new LabProgram.BL { strType = "Digit", name = labObj.showName + "_i", strNote = StrRes.txt_XiaChaRuDianLiuZhi, strInitValue = (cells[0].i).ToString(), strValue = cells[0].i.ToString() });
        LabProgram.BLs.Add(new LabProgram.BL { strType = "Digit", name = labObj.showName + "_u", strNote = StrRes.txt_XiaChaRuDianYaZhi, strInitValue = (cells[0].u).ToString(), strValue = cells[0].u.ToString() });
        // Power is i squared times resistance, e.g. 0.2 A through 50 ohms gives 2.
        LabProgram.BLs.Add(new LabProgram.BL { strType = "Digit", name = labObj.showName + "_P", strNote = StrRes.txt_XiaChaRuJiDianQiGongLv, strInitValue = (cells[0].i * cells[0].i * resistance).ToString(), strValue = (cells[0].i * cells[0].i * resistance).ToString() });
        Debug.Log(labObj.showName);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void WriteBLToObj(string strSubBL)
    {
        for (int i = 0; i < LabProgram.BLs.Count; i++)
        {
            // Digit entries are outputs and are skipped; an entry is matched only if the text
            // before the first LabProgram.BLNameMark equals this object's showName.
            if (LabProgram.BLs[i].strType == "Digit" || !LabProgram.BLs[i].name.Contains(LabProgram.BLNameMark))
                continue;
            if (LabProgram.BLs[i].name.Substring(0, LabProgram.BLs[i].name.IndexOf(LabProgram.BLNameMark)) == labObj.showName)
            {
                if (LabProgram.BLs[i].name.EndsWith("_Rt"))
                {
                    resistance = float.Parse(LabProgram.BLs[i].strValue);

                    // Negative resistance is clamped to 0, matching the panel's lower bound.
                    if (resistance < 0)
                        resistance = 0;
                    cells[0].r = resistance;
                    break;
                }
            }
        }

        // The flag is raised even when no matching entry was found.
        ElectricsCommon.hasChanged = true;//标记为改变参数，可以触发重新生成电路矩阵方程矩阵
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    protected override void AfterCircuitUpdate()
    {
        // Current fields are copied back into labObj every update so the saved state always
        // reflects the latest values.
        labObj.floatDates[0] = resistance;
        labObj.floatDates[1] = fTPower;
        labObj.floatDates[2] = quan_shu;
        labObj.floatDates[3] = pos;
        labObj.intDates[0] = ci_tie;
        labObj.intDates[1] = Xq_xa;
        labObj.boolDates[0] = isShowParam;

        //条形磁铁的磁极方向
        if (ci_tie == 0)
        {
            // Pole 0 leaves the magnet unrotated, and any other pole value turns it 180 degrees
            // about z.
            gmeCiTie.transform.localEulerAngles = new Vector3(0, 0, 0);
        }
        else
        {
            gmeCiTie.transform.localEulerAngles = new Vector3(0, 0, 180);
        }

        //箭头方向
        if (Xq_xa == 0)
        {
            // Direction 0 puts the arrow above centre and mirrors it on z, while direction 1 puts
            // it below centre unmirrored.
            gmeFangXiang.transform.localPosition = new Vector3(0, 0.180315f, 0);//正
            gmeFangXiang.transform.localScale = new Vector3(1.0375f, 1.0375f, -1f);
        }
        else
        {
            gmeFangXiang.transform.localPosition = new Vector3(0, -0.180315f, 0);//反
            gmeFangXiang.transform.localScale = new Vector3(1.0375f, 1.0375f, 1f);
        }

        if (cells[0].value != 0)
        {
            cells[0].value = 0;
            RunElectrics.Circuit.hasChanged = true;
        }

        //条形磁铁位置比例调节
        float pos0 = tfTiaoXingCiTie.localPosition.y;
        // Only the computed position is clamped to [posmix, posmax]; the magnet's transform itself
        // is not moved back.
        if (pos0 < posmix)
        {
            pos0 = posmix;
        }
        else if (pos0 > posmax)
        {
            pos0 = posmax;
        }

        // yp is the displacement since the previous update, and storing pos0 in pos makes the next
        // update measure from here.
        float yp = pos0 - pos; //条形磁铁上的移动距离
        pos = pos0;

        // Example: with fTPower 1, quan_shu 25, a range of 1 and yp 0.1, the product is 250. Pole
        // 0 and direction 0 give -250, and flipping either one flips the sign.
        float eTarget =
            100 *
            fTPower *    //被耦合线圈接入电路功率的百分比
            quan_shu *   //原副线圈匝数比
            (yp / (posmax - posmix)) * //条形磁铁移动的距离比例
            (ci_tie == 0 ? -1 : 1) * //两个磁极
            (Xq_xa == 0 ? 1 : -1); //副线圈两端电压的方向
        // A 9-to-1 low-pass blend: from e = 0 toward a target of -250, successive updates give
        // -25, then -47.5, then -67.75, so the value eases in and decays back to zero once the
        // magnet stops.
        e = (9 * e + 1 * eTarget) / 10;

        //设置副线圈两端电压
        if (iSignFlag == 1)
        {
            cells[0].value = iReverseFlag == 1 ? -e : e;
        }
        else
        {
            cells[0].value = iReverseFlag == 1 ? e : -e;
        }

        RunElectrics.Circuit.hasChanged = true;
        SetParamText();
        SetShowParam(isShowParam);

        // Unlike WriteBLToObj, this loop also rewrites Digit entries, pushing the latest current,
        // voltage and power out to the program variables.
        for (int i = 0; i < LabProgram.BLs.Count; i++)
        {
            if (!LabProgram.BLs[i].name.Contains(LabProgram.BLNameMark))
                continue;
            if (LabProgram.BLs[i].name.Substring(0, LabProgram.BLs[i].name.IndexOf(LabProgram.BLNameMark)) != labObj.showName)
                continue;

            if (LabProgram.BLs[i].name.EndsWith("_Rt"))
                LabProgram.BLs[i].strValue = resistance.ToString();
            else if (LabProgram.BLs[i].name.EndsWith("_i"))
                LabProgram.BLs[i].strValue = cells[0].i.ToString();
            else if (LabProgram.BLs[i].name.EndsWith("_u"))
                LabProgram.BLs[i].strValue = cells[0].u.ToString();
            else if (LabProgram.BLs[i].name.EndsWith("_P"))
                LabProgram.BLs[i].strValue = (cells[0].i * cells[0].i * resistance).ToString();
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    protected override void SetParamText()
    {

    }

    /// <summary>
    /// 设置属性面板的属性集合
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    protected override void SetPropertyPanel()
    {
        PropertySet ps;

        // The shared list is cleared first, so the panel shows only this object's properties, in
        // the order ApplyPropertyPanel reads them back.
        Lab3D.propertySets.Clear();

        ps = new PropertySet();
        ps.strName = StrRes.txt_ShiLiMingChen;
        ps.strType = "string";
        ps.strProperty = labObj.showName;
        ps.strPlaceholder = "";
        ps.isStrCannotEmpty = true;
        ps.isNameOrder = true;
        ps.strEnd = "";
        Lab3D.propertySets.Add(ps);

        ps = new PropertySet();
        ps.strName = StrRes.txt_DianZuZhi;
        ps.strType = "number";
        ps.fProperty = resistance;
        ps.strPlaceholder = "";
        ps.isStrCannotEmpty = true;
        ps.isdMinMax = true;
        ps.dmin = 0;
        ps.dmax = float.MaxValue;
        ps.strEnd = StrRes.txtDW_欧;
        ps.isdminInclude = true;
        ps.isdmaxInclude = true;
        Lab3D.propertySets.Add(ps);

        ps = new PropertySet();
        ps.strName = "功率比例";
        ps.strType = "number";
        // The power share is stored as a fraction in [0, 1] but shown as a percentage, so 0.5
        // appears as 50.
        ps.fProperty = fTPower * 100;
        ps.strPlaceholder = "";
        ps.isdMinMax = true;
        ps.dmin = 0;
        ps.dmax = 100f;
        ps.strEnd = "%";
        ps.isdminInclude = true;
        ps.isdmaxInclude = true;
        Lab3D.propertySets.Add(ps);

        ps = new PropertySet();
        ps.strName = "匝数比";
        ps.strType = "number";
        ps.fProperty = quan_shu;
        ps.strPlaceholder = "";
        ps.isdMinMax = true;
        ps.dmin = 0;
        ps.dmax = 100f;
        ps.strEnd = "";
        ps.isdminInclude = true;
        ps.isdmaxInclude = true;
        Lab3D.propertySets.Add(ps);

        //磁极方向
        ps = new PropertySet();
        ps.strName = "磁极方向";
        ps.strType = "dropdown";
        ps.strPlaceholder = "";
        ps.dropdownLists.Add("N#N 极");
        ps.dropdownLists.Add("S#S 极");
        // The pole dropdown maps 0 to its first entry and anything else to its second, mirroring
        // the comparison in ApplyPropertyPanel.
        ps.strProperty = ci_tie == 0 ? "N#N 极" : "S#S 极";
        ps.strEnd = "";
        Lab3D.propertySets.Add(ps);

        //线圈接入电路
        ps = new PropertySet();
        ps.strName = "线圈接入电路";
        ps.strType = "dropdown";
        ps.strPlaceholder = "";
        ps.dropdownLists.Add(StrRes.txt_ShunShiZhenFangXiang);
        ps.dropdownLists.Add(StrRes.txt_NiShiZhenFangXiang);
        ps.strProperty = Xq_xa == 0 ? StrRes.txt_ShunShiZhenFangXiang : StrRes.txt_NiShiZhenFangXiang;
        ps.strEnd = "";
        Lab3D.propertySets.Add(ps);

        // This fixed size is for the six properties listed above and may need adjusting if rows
        // are added.
        Lab3D.rectPropertyRect = new Rect(0, 0, 230, 205);
        Lab3D.isPropertySetsFormHasBLButton = true;
    }

    /// <summary>
    /// 将属性面板的属性写回到对象参数
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    protected override void ApplyPropertyPanel()
    {
        int iPropNo = 0;

        // iPropNo walks the panel in the order SetPropertyPanel built it: name, resistance, power,
        // turns, pole, coil direction; reordering one method requires reordering the other.
        labObj.showName = Lab3D.propertySets[iPropNo++].strProperty;

        resistance = Lab3D.propertySets[iPropNo++].fProperty;

        // The panel shows the power share multiplied by 100 and the turns ratio as is. Dividing by
        // 100 here must mirror SetPropertyPanel; a panel value of 50 stores 0.5.
        fTPower = Lab3D.propertySets[iPropNo++].fProperty / 100f;

        quan_shu = Lab3D.propertySets[iPropNo++].fProperty;

        //磁感应方向
        if (Lab3D.propertySets[iPropNo++].strProperty == "N#N 极")
            ci_tie = 0;
        else
            ci_tie = 1;

        //接入电路
        if (Lab3D.propertySets[iPropNo++].strProperty == StrRes.txt_ShunShiZhenFangXiang)
            Xq_xa = 0;
        else
            Xq_xa = 1;

        // The new resistance reaches the circuit cell directly, and the change flag below makes
        // the circuit be rebuilt with it.
        if (cells.Length > 0)
            cells[0].r = resistance;

        RunElectrics.Circuit.hasChanged = true;

        SetParamText();

        SetShowParam(isShowParam);
    }
}
