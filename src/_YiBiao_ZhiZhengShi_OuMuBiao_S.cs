/*
 * Simulates a pointer ohmmeter as one voltage-source cell in the electrics circuit, with the
 * needle driven by the current that the circuit solves for that cell. InitCircuit builds the two
 * nodes, the cell, the saved-data slots and the context menu. Start restores the gear, zero-adjust
 * factor and show flag from index 0 of labObj's data lists, and AfterCircuitUpdate writes them
 * back on every step before moving the needle. Every gear change, whether from a click or the
 * property panel, goes through UpdateData, which rewrites the cell's emf and resistance.
 * SetPropertyPanel and ApplyPropertyPanel depend on one shared four-entry order.
 */
using System;
using System.Linq.Expressions;
using Lab;
using Lab.Electrics;
using Lab.Electrics.Kernel;
using static Lab3D;
using static Lab3D.LabMotion;
using UnityEngine;
using UnityEngine_Object = UnityEngine.Object;

public class _YiBiao_ZhiZhengShi_OuMuBiao_S : ElectricsDevice
{
    /// <summary>
    /// Each member's value equals its multiplier, so the code stores a gear as a plain int and
    /// steps between gears by multiplying or dividing by 10.
    /// </summary>
    public enum OhmGear
    {
        Rx1 = 1,
        Rx10 = 1 * 10,
        Rx100 = 1 * 100,
        Rx1k = 1 * 1000,
        Rx10k = 1 * 10000,
        Rx100k = 1 * 100000,
    }


    /// <summary>
    /// Holds the value from the inspector until InitCircuit saves it and then sets Rx100k. Start
    /// later replaces it with the saved value.
    /// </summary>
    public OhmGear Gear = OhmGear.Rx100k;//欧姆挡档位
    public GameObject gmeXuanNiuOuMuTiaoLing;//欧姆调零按钮的gameObject

    //其他参数
    private GameObject zhi_zhen;//表针
    private GameObject xuan_niu;//旋钮
    private DampedVibrationMotion motion;
    //物理参数
    private float r;
    private float u;//当前表内电池电动势
    /// <summary>
    /// Zero-adjust factor that scales the measured current. Clicks and the panel keep it between
    /// 0.937 and 1.063.
    /// </summary>
    private float fTiaoLing = 1f;
    private float over_i;//过载电流
    private float offset;
    private float angle_current;//当前表针角度
    private float angle_stable;//摆动平衡位置
    /// <summary>
    /// Needle angular velocity, carried from one AfterCircuitUpdate to the next.
    /// </summary>
    private float fSpeed;


    /// <summary>
    /// 初始化电路结构
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    protected override void InitCircuit()
    {
        // These lookups must run before UpdateData, because UpdateData rotates xuan_niu.
        zhi_zhen = base.transform.Find("BiaoPan").Find("zhi_zhen").gameObject;
        xuan_niu = base.transform.Find("xuan_niu").gameObject;

        motion = new DampedVibrationMotion();
        // Only RangeMin and RangeMax of motion are read; they clamp the needle angle in
        // AfterCircuitUpdate.
        motion.SetRange(-58f, 58f);

        //保存数据
        labObj.intDates.Add((int)Gear);
        // Each list gets one entry here, so Start and AfterCircuitUpdate can use index 0.
        labObj.floatDates.Add(fTiaoLing);
        labObj.boolDates.Add(isShowParam);

        nodes = new Lab.Electrics.Kernel.CircuitNode[2];
        //添加节点
        nodes[0] = new Lab.Electrics.Kernel.CircuitNode();
        nodes[1] = new Lab.Electrics.Kernel.CircuitNode();

        //创建电路簇

        cells = new Lab.Electrics.Kernel.CircuitCell[1];
        // This is the only cell of the device. UpdateData overwrites its value and r for the
        // chosen gear.
        cells[0] = new Lab.Electrics.Kernel.CircuitCell(nodes[0], nodes[1], Lab.Electrics.Kernel.CircuitCellType.U, 0f, -1.5f);

        // The gear is set before UpdateData because UpdateData reads it to pick u and r.
        Gear = OhmGear.Rx100k;
        UpdateData();

        //将所有电路簇包含进电路中，如有电路簇没有添加进电路，则无法计算
        RunElectrics.Circuit.AddCell(cells[0]);

        // showName is still unset here, so the tooltip is refreshed again in Start.
        SetParamText();

        // Appends the text after the last underscore, so "Meter_3" gives "欧姆表3". With no
        // underscore, LastIndexOf returns -1 and the whole name is appended.
        labObj.showName = "欧姆表" + labObj.name.Substring(labObj.name.LastIndexOf("_") + 1, labObj.name.Length - labObj.name.LastIndexOf("_") - 1);

        //右键菜单
        labObj.isMenuEnable = true;
        labObj.labMenu = new LabMenu();
        labObj.labMenu.menuPosition = new Vector3(30f, 30f, 0f);
        // The count and both arrays must all have the same size, 2.
        labObj.labMenu.iCount = 2;
        labObj.labMenu.strMenu = new string[2];
        labObj.labMenu.iMenuState = new int[2];
        labObj.labMenu.isShowing = false;
        labObj.labMenu.strMenu[0] = "设置";
        labObj.labMenu.iMenuState[0] = 2;
        labObj.labMenu.strMenu[1] = "删除";
        labObj.labMenu.iMenuState[1] = 2;
        labObj.settingDialogName = "欧姆表设置";
    }

    /// <summary>
    /// 读取保存的数据并刷新仪器状态
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public override void Start()
    {
        base.Start();

        // Maps the stored int back to a gear. A value that matches no gear leaves Gear unchanged.
        int nGear = labObj.intDates[0];
        if (nGear > 100)
        {
            if (nGear == 1000)
            {
                Gear = OhmGear.Rx1k;
            }
            else if (nGear == 10000)
            {
                Gear = OhmGear.Rx10k;
            }
            else if (nGear == 100000)
            {
                Gear = OhmGear.Rx100k;
            }
        }
        else
        {
            if (nGear == 1)
            {
                Gear = OhmGear.Rx1;
            }
            else if (nGear == 10)
            {
                Gear = OhmGear.Rx10;
            }
            else if (nGear == 100)
            {
                Gear = OhmGear.Rx100;
            }
        }

        fTiaoLing = labObj.floatDates[0];

        isShowParam = labObj.boolDates[0];

        UpdateData();

        SetParamText();

        SetShowParam(isShowParam);
    }

    /// <summary>
    /// 进行计算之后的步骤
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    protected override void AfterCircuitUpdate()
    {
        //保存数据
        labObj.intDates[0] = (int)Gear;
        // Writing back on every step keeps the saved data in step with clicks and panel edits.
        labObj.floatDates[0] = fTiaoLing;
        labObj.boolDates[0] = isShowParam;

        //表头电流与满偏电流
        float fI = -cells[0].i;
        // A factor above 1 makes the needle read more current. For example, 1.063 turns a current
        // of 1e-4 into 1.063e-4.
        fI *= fTiaoLing;
        // Full-scale current u / r. It is -1e-4 for Rx1 through Rx1k, -1e-5 for Rx10k and -1e-6
        // for Rx100k.
        float fIg = cells[0].value / r;

        //回复力与阻尼
        float fForce = 51.4f - fI / fIg * 51.4f * 2f - angle_current;
        float fDamping = fSpeed;
        float fAcc;

        // All three branches work out to fForce − fSpeed, which is damping proportional to speed.
        if (fSpeed > 0f)
        {
            fAcc = fForce - Mathf.Abs(fDamping);
        }
        else if (fSpeed < 0f)
        {
            fAcc = fForce + Mathf.Abs(fDamping);
        }
        else
        {
            fAcc = fForce;
        }

        float fLastSpeed = fSpeed;
        // The factor 13 speeds up the simulated motion against real time.
        fSpeed += fAcc * Time.deltaTime * 13f;

        // Uses the average of the old and new speeds (trapezoid rule) to advance the angle.
        angle_current += (fLastSpeed + fSpeed) * 0.5f * Time.deltaTime * 13f;

        // The angle is clamped, but fSpeed is kept as it is.
        if (angle_current > motion.RangeMax)
        {
            angle_current = motion.RangeMax;
        }

        if (angle_current < motion.RangeMin)
        {
            angle_current = motion.RangeMin;
        }

        // Guards against the needle object having been destroyed.
        if (zhi_zhen)
        {
            Quaternion rotation = zhi_zhen.transform.localRotation;

            zhi_zhen.transform.localRotation = Quaternion.Euler(rotation.x, rotation.y, angle_current);
        }
    }


    /// <summary>
    /// 根据挡位更新表内电动势、内阻和旋钮位置
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private void UpdateData()
    {
        // r is always 15 × the gear multiplier. |u| grows tenfold per gear up to Rx1k and stays at
        // 1.5 from then on, so the higher gears have a smaller full-scale current.
        switch (Gear)
        {
            case OhmGear.Rx1:
                u = -0.0015f;
                r = 15f;
                xuan_niu.transform.localRotation = Quaternion.Euler(-68.1507f, 13.3857f, -11.5265f);
                break;
            case OhmGear.Rx10:
                u = -0.015f;
                r = 150f;
                xuan_niu.transform.localRotation = Quaternion.Euler(-63.2975f, 39.1995f, -35.0745f);
                break;
            case OhmGear.Rx100:
                u = -0.15f;
                r = 1500f;
                xuan_niu.transform.localRotation = Quaternion.Euler(-54.0468f, 57.5618f, -50.7657f);
                break;
            case OhmGear.Rx1k:
                u = -1.5f;
                r = 15000f;
                xuan_niu.transform.localRotation = Quaternion.Euler(-40.1974f, 70.9137f, -60.5408f);
                break;
            case OhmGear.Rx10k:
                u = -1.5f;
                r = 150000f;
                xuan_niu.transform.localRotation = Quaternion.Euler(-23.0833f, 80.6697f, -65.6083f);
                break;
            case OhmGear.Rx100k:
                u = -1.5f;
                r = 1500000f;
                xuan_niu.transform.localRotation = Quaternion.Euler(-7.0598f, 87.5602f, -67.3131f);
                break;
        }

        // Writes the gear's values into the circuit cell, then sets hasChanged so the new values
        // are used.
        cells[0].value = u;
        cells[0].r = r;

        RunElectrics.Circuit.hasChanged = true;
    }

    /// <summary>
    /// 当真实实验仪器被单击时调用
    /// </summary>
    /// <param name="name"></param>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private void OnMouseDownDeviceHotArea(string name)
    {
        if (name == "GearChange+")
        {
            // "+" steps toward Rx1. Rx1 / 10 gives 0, which is clamped back to 1.
            int nGear = (int)Gear / 10;
            if (nGear < 1)
            {
                nGear = 1;
            }
            Gear = (OhmGear)nGear;
            UpdateData();
        }
        else if (name == "GearChange-")
        {
            // "−" steps toward Rx100k. Rx100k × 10 gives 1000000, which is clamped back to 100000.
            int nGear = (int)Gear * 10;
            if (nGear > 100000)
            {
                nGear = 100000;
            }
            Gear = (OhmGear)nGear;
            UpdateData();
        }
        else if (name == "Rotation+")
        {
            // Each click moves the factor by 0.003, which is about 21 clicks from 1 to either
            // limit. The knob turns 5 degrees per click, except on a click that hits the limit.
            fTiaoLing -= 0.003f;

            if (fTiaoLing < 0.937f)
            {
                fTiaoLing = 0.937f;
            }

            else
            {
                gmeXuanNiuOuMuTiaoLing.transform.localEulerAngles = new Vector3(339.2137f, -180, gmeXuanNiuOuMuTiaoLing.transform.localEulerAngles.z - 5);
            }
        }
        else if (name == "Rotation-")
        {
            fTiaoLing += 0.003f;

            if (fTiaoLing > 1.063f)
            {
                fTiaoLing = 1.063f;
            }

            else
            {
                gmeXuanNiuOuMuTiaoLing.transform.localEulerAngles = new Vector3(339.2137f, -180, gmeXuanNiuOuMuTiaoLing.transform.localEulerAngles.z + 5);
            }
        }
    }

    /// <summary>
    /// 用户点击恢复初始值的按钮是调用
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private void XiuFu()
    {
    }

    /// <summary>
    /// 设置文字提示框的文字
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    protected override void SetParamText()
    {
        // The tooltip shows only the display name.
        string strParam = labObj.showName;
        SetParamText(strParam);
    }

    /// <summary>
    /// 设置实验仪器属性面板
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    protected override void SetPropertyPanel()
    {
        PropertySet set;

        // Clears the list so entries are numbered from 0, in the order ApplyPropertyPanel reads
        // them.
        Lab3D.propertySets.Clear();
        Lab3D.rectPropertyRect = new Rect(0f, 0f, 230f, 155f);
        Lab3D.isPropertySetsFormHasInitButton = true;

        set = new PropertySet();
        set.strName = "名称标注";
        set.strEnd = "";
        set.strType = "[S]";
        set.strPlaceholder = "";
        set.strProperty = labObj.showName;
        set.isStrCannotEmpty = true;
        set.isNameOrder = true;
        Lab3D.propertySets.Add(set);

        set = new PropertySet();
        set.strName = "挡位";
        set.strEnd = "";
        set.strType = "[S_D]";
        set.strPlaceholder = "";
        // Options follow the gear order. The selected text is compared as a string in
        // ApplyPropertyPanel, so each label must match there.
        set.dropdownLists.Add("Rx1");
        set.dropdownLists.Add("Rx10");
        set.dropdownLists.Add("Rx100");
        set.dropdownLists.Add("Rx1k");
        set.dropdownLists.Add("Rx10k");
        set.dropdownLists.Add("Rx100k");
        switch (Gear)
        {
            case OhmGear.Rx1:
                set.strProperty = "Rx1";
                break;
            case OhmGear.Rx10:
                set.strProperty = "Rx10";
                break;
            case OhmGear.Rx100:
                set.strProperty = "Rx100";
                break;
            case OhmGear.Rx1k:
                set.strProperty = "Rx1k";
                break;
            case OhmGear.Rx10k:
                set.strProperty = "Rx10k";
                break;
            case OhmGear.Rx100k:
                set.strProperty = "Rx100k";
                break;
        }
        Lab3D.propertySets.Add(set);

        set = new PropertySet();
        set.strName = "欧姆调零";
        set.strEnd = "";
        set.strType = "[F]";
        set.strPlaceholder = "";
        set.isStrCannotEmpty = true;
        set.isCanInit = true;
        set.fInitProperty = 1;
        set.fProperty = fTiaoLing;
        set.isdMinMax = true;
        // Same limits as the click clamps in OnMouseDownDeviceHotArea. The reset value is 1,
        // meaning no scaling.
        set.dmin = 0.937;
        set.isdminInclude = true;
        set.dmax = 1.063;
        set.isdmaxInclude = true;
        Lab3D.propertySets.Add(set);

        set = new PropertySet();
        set.strName = "显示参数";
        set.strType = "[B]";
        set.bProperty = isShowParam;
        Lab3D.propertySets.Add(set);
    }

    /// <summary>
    /// 应用实验仪器属性面板的值到实验仪上
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    protected override void ApplyPropertyPanel()
    {
        int nTemp = 0;
        string strType;

        // nTemp reads the entries in the order SetPropertyPanel added them: name, gear,
        // zero-adjust, show flag.
        labObj.showName = Lab3D.propertySets[nTemp++].strProperty;

        strType = Lab3D.propertySets[nTemp++].strProperty;
        // A string matching no label leaves Gear unchanged.
        if (strType == "Rx1")
        {
            Gear = OhmGear.Rx1;
        }
        else if (strType == "Rx10")
        {
            Gear = OhmGear.Rx10;
        }
        else if (strType == "Rx100")
        {
            Gear = OhmGear.Rx100;
        }
        else if (strType == "Rx1k")
        {
            Gear = OhmGear.Rx1k;
        }
        else if (strType == "Rx10k")
        {
            Gear = OhmGear.Rx10k;
        }
        else if (strType == "Rx100k")
        {
            Gear = OhmGear.Rx100k;
        }

        fTiaoLing = Lab3D.propertySets[nTemp++].fProperty;

        isShowParam = Lab3D.propertySets[nTemp++].bProperty;

        SetParamText();

        SetShowParam(isShowParam);

        // Called last so the cell and the knob reflect the gear just applied.
        UpdateData();
    }
}
