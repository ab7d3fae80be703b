/*
 * Models a digital ammeter as one resistor cell between two circuit nodes, shows its current on a
 * four-digit display and lights an overload lamp when the current's magnitude passes a set
 * threshold. InitCircuit builds the cell, gives the object a unique display name and sets up its
 * menu. Start then reloads the persisted resistance, threshold and show flag from labObj and
 * publishes four program variables. After each circuit solve, AfterCircuitUpdate saves those
 * fields again, refreshes the display and lamp, and rewrites the variables. WriteBLToObj and
 * ApplyPropertyPanel feed edited values back into the cell.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using System.Runtime.CompilerServices;
using Lab.Electrics.Kernel;
//数字式电流表
public class _YiBiao_ShuZiShi_DianLiuBiao_S : ElectricsDevice
{
    private Common_Digit_4_S Digit_4_S;
    private int unit = 0;//0:自动 1:μA,2:mA,3:A
    private GameObject ZhiShiDeng_GuoZai;//指示灯_过载
    /// <summary>
    /// Must be assigned in the scene; its Light component is switched on and off with the overload
    /// state.
    /// </summary>
    public GameObject gmePointLight;

    //变量定义并赋初值

    //电阻
    float resistance = 0f;
    //电流
    float current = 0f;
    //超量程电流
    float over_i = float.MaxValue;


    [MethodImpl(MethodImplOptions.NoInlining)]
    protected override void InitCircuit()
    {
        // Both children must exist under this transform, or this line and the next throw a
        // NullReferenceException.
        Digit_4_S = base.transform.Find(vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(41432)).GetComponent<Common_Digit_4_S>();

        ZhiShiDeng_GuoZai = base.transform.Find(vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(41450)).gameObject;

        // The order of these adds fixes the indices that Start reads and AfterCircuitUpdate
        // writes: floatDates[0] is the resistance, floatDates[1] the threshold and boolDates[0]
        // the show flag.
        labObj.floatDates.Add(resistance);
        labObj.floatDates.Add(over_i);
        labObj.boolDates.Add(isShowParam);

        nodes = new CircuitNode[2];
        nodes[0] = new CircuitNode();
        nodes[1] = new CircuitNode();
        cells = new CircuitCell[1];
        // An R-type cell between the two nodes, carrying the meter's resistance.
        cells[0] = new CircuitCell(nodes[0], nodes[1], CircuitCellType.R, 0, resistance);
        RunElectrics.Circuit.AddCell(cells[0]);

        // Skipped while loading, so a saved name is kept as it is.
        if (!Lab3D.isLoading)
        {
            int iNO = 0;
            bool bSame = true;
            while (bSame)
            {
                // Tries the prefix plus (ObjNameNO - 1 + iNO) and retries with iNO one higher
                // while any other object has that name. For example, with ObjNameNO = 3 and
                // another object already using the prefix with 2, iNO becomes 1 and the name ends
                // in 3.
                labObj.showName = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(41488) + (Lab3D.ObjNameNO - 1 + iNO);
                bSame = false;
                for (int i = 0; i < Lab3D.labObjs.Count; i++)
                {
                    //如果不是自身
                    if (Lab3D.labObjs[i] == labObj)
                    {
                        continue;
                    }
                    if (labObj.showName == Lab3D.labObjs[i].showName)
                    {
                        iNO++;
                        bSame = true;
                        break;
                    }
                }
            }
        }

        labObj.isMenuEnable = true;
        labObj.labMenu = new LabMenu();
        labObj.labMenu.menuPosition = new Vector3(30, 30, 0);
        labObj.labMenu.iCount = 2;

        labObj.labMenu.strMenu = new string[2];
        labObj.labMenu.iMenuState = new int[2];
        labObj.labMenu.isShowing = false;

        labObj.labMenu.strMenu[0] = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(10314);
        labObj.labMenu.iMenuState[0] = 2;
        labObj.labMenu.strMenu[1] = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(10404);
        labObj.labMenu.iMenuState[1] = 2;

        labObj.settingDialogName = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(24646);
    }

    //更改面板数值
    [MethodImpl(MethodImplOptions.NoInlining)]
    protected override void SetParamText()
    {
        // The panel text holds the resistance and the overload threshold, each placed between
        // fixed text pieces.
        string strText = "";
        strText =
            vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(41498) + resistance.ToString() +
            vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(33776);
        strText = strText +
            vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(36798) + over_i +
            vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(36816);
        SetParamText(strText);
    }
    //初始化
    [MethodImpl(MethodImplOptions.NoInlining)]
    public override void Start()
    {
        
        float fTem = 0f;
        LabProgram.BL bl;
        base.Start();
        // The persisted values replace the field defaults before the cell and the variables are
        // built from them.
        resistance = labObj.floatDates[0];
        over_i = labObj.floatDates[1];
        isShowParam = labObj.boolDates[0];

        // Both the cell's r and value fields are set, keeping the two in step.
        cells[0].r = resistance;
        cells[0].value = resistance;

        SetParamText();
        SetShowParam(isShowParam);

        // Each variable name is the object's showName plus a fixed suffix. AfterCircuitUpdate and
        // WriteBLToObj find entries by that prefix and suffix.
        bl = new LabProgram.BL();
        bl.name = labObj.showName +
            vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(33432);
        // Only this resistance entry gets an empty strType. The current, voltage and power entries
        // share one type string, which WriteBLToObj skips.
        bl.strType = "";
        bl.strNote =
            vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(41512);
        bl.strInitValue = resistance.ToString();
        bl.strValue = bl.strInitValue;
        LabProgram.BLs.Add(bl);

        bl = new LabProgram.BL();
        bl.name = labObj.showName +
            vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(33454);
        bl.strType =
            vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(12842);
        bl.strNote =
            vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(33462);
        bl.strInitValue = cells[0].i.ToString();
        bl.strValue = bl.strInitValue;
        LabProgram.BLs.Add(bl);

        bl = new LabProgram.BL();
        bl.name = labObj.showName +
            vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(33470);
        bl.strType =
            vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(12842);
        bl.strNote =
            vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(33478);
        bl.strInitValue = cells[0].u.ToString();
        bl.strValue = bl.strInitValue;
        LabProgram.BLs.Add(bl);

        bl = new LabProgram.BL();
        bl.name = labObj.showName +
            vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(33486);
        bl.strType =
            vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(12842);
        bl.strNote =
            vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(33494);
        // This is i·i·resistance, the power in the cell. For example, i = 0.5 and resistance = 0.2
        // give 0.05.
        fTem = cells[0].i * cells[0].i * resistance;
        bl.strInitValue = fTem.ToString();
        bl.strValue = bl.strInitValue;
        LabProgram.BLs.Add(bl);
    }

    //16、当注入参数时，自主的写入到labProgram中
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void WriteBLToObj(string strSubBL)
    {
        for (int i = 0; i < LabProgram.BLs.Count; i++)
        {
            
            // Only names that contain the separator can be split into an owner prefix and a
            // suffix.
            if (!LabProgram.BLs[i].name.Contains(vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(9234)))
            {
                continue;
            }

            // Entries with the read-out type are never written back, so only the resistance entry
            // can change the device.
            if (LabProgram.BLs[i].strType == vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(12842))
            {
                continue;
            }
            // The text before the first separator must equal this object's showName, so variables
            // of other objects are ignored.
            if (LabProgram.BLs[i].name.Substring(0, LabProgram.BLs[i].name.IndexOf(vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(9234))) == labObj.showName)
            {
                if (LabProgram.BLs[i].name.EndsWith(vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(33432)))
                {
                    // float.Parse throws a FormatException on non-numeric text. A negative result
                    // is clamped to 0 on the next line.
                    resistance = float.Parse(LabProgram.BLs[i].strValue);
                    if (resistance < 0) resistance = 0f;
                    cells[0].r = resistance;
                    cells[0].value = resistance;
                    break;
                }
            }


        }
        // Set whether or not a matching entry was found.
        ElectricsCommon.hasChanged = true;

    }

    //实验中的电路结构变化后更新各元器件的参数
    [MethodImpl(MethodImplOptions.NoInlining)]
    protected override void AfterCircuitUpdate()
    {
        float fTem = 0f;
        // Keeps labObj's persisted lists in step with the current fields at the indices set up in
        // InitCircuit.
        labObj.floatDates[0] = resistance;
        labObj.floatDates[1] = over_i;
        labObj.boolDates[0] = isShowParam;

        // The shown current is the negated cell current, so its sign is the opposite of the cell's
        // i.
        current = -cells[0].i;

        //进位 
        fTem = current;
        if (unit == 2)
        {
            fTem *= 1000;
        }
        else if (unit == 3)
        {
            fTem *= 1000000;
        }
        Digit_4_S.Value = fTem;

        //超量程
        if (over_i < Mathf.Abs(cells[0].i))
        {
            ZhiShiDeng_GuoZai.GetComponent<Renderer>().material.color = new Color(1, 0.2f, 0.2f);
            // A second colour is set through a named material property, together with the base
            // colour.
            ZhiShiDeng_GuoZai.GetComponent<MeshRenderer>().material.SetColor(vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(36544), new Color(1, 0, 0));
            gmePointLight.GetComponent<Light>().enabled = true;
        }
        else
        {
            // The normal state is a light grey base colour with a near-black second colour, and
            // the point light is off.
            ZhiShiDeng_GuoZai.GetComponent<Renderer>().material.color = new Color(0.9137255f, 0.9137255f, 0.9137255f);
            ZhiShiDeng_GuoZai.GetComponent<MeshRenderer>().material.SetColor(vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(36544), new Color(0.01f, 0.01f, 0.01f));
            gmePointLight.GetComponent<Light>().enabled = false;
        }

        SetParamText();
        SetShowParam(isShowParam);

        // Rewrites this object's variables from the solved cell: the resistance, the negated
        // current, the negated voltage and the absolute power.
        for (int i = 0; i < LabProgram.BLs.Count; i++)
        {
            if (LabProgram.BLs[i].name.Contains(vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(9234)))
            {
                if (LabProgram.BLs[i].name.Substring(0, LabProgram.BLs[i].name.IndexOf(vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(9234))) == labObj.showName)
                {
                    if (LabProgram.BLs[i].name.EndsWith(vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(33432)))
                    {
                        LabProgram.BLs[i].strValue = resistance.ToString();
                    }
                    else if (LabProgram.BLs[i].name.EndsWith(vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(33454)))
                    {
                        LabProgram.BLs[i].strValue = (-(cells[0].i)).ToString();
                    }
                    else if (LabProgram.BLs[i].name.EndsWith(vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(33470)))
                    {
                        LabProgram.BLs[i].strValue = (-(cells[0].u)).ToString();
                    }
                    else if (LabProgram.BLs[i].name.EndsWith(vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(33486)))
                    {
                        LabProgram.BLs[i].strValue = Mathf.Abs(cells[0].i * cells[0].i * resistance).ToString();
                    }
                }
            }
        }
    }
    
    [MethodImpl(MethodImplOptions.NoInlining)]
    private void XiuFu()
    {
        
    }



    //重载PropertySet
    [MethodImpl(MethodImplOptions.NoInlining)]
    protected override void SetPropertyPanel()
    {
        PropertySet propertySet;

        // Lab3D.propertySets is shared, so it is cleared first. The four entries added below must
        // stay in the order that ApplyPropertyPanel reads them: name, resistance, threshold, show
        // flag.
        Lab3D.propertySets.Clear();
        Lab3D.rectPropertyRect = new Rect(0, 0, 230, 155);
        Lab3D.isPropertySetsFormHasBLButton = true;

        propertySet = new PropertySet();
        propertySet.strName =
            vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(33552);
        propertySet.strEnd = "";
        propertySet.strType =
            vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(7690);
        propertySet.strPlaceholder = "";
        propertySet.strProperty = labObj.showName;
        // A name entry that cannot be empty and takes part in name ordering.
        propertySet.isStrCannotEmpty = true;
        propertySet.isNameOrder = true;
        Lab3D.propertySets.Add(propertySet);

        propertySet = new PropertySet();
        propertySet.strName =
            vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(41498);
        propertySet.strEnd =
            vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(33566);
        propertySet.strType =
            vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(7706);
        propertySet.strPlaceholder = "";
        propertySet.fProperty = resistance;
        propertySet.isStrCannotEmpty = true;
        // The resistance and the threshold are each limited to the closed range from 0 to
        // float.MaxValue.
        propertySet.isdMinMax = true;
        propertySet.dmin = 0;
        propertySet.isdminInclude = true;
        propertySet.dmax = float.MaxValue;
        propertySet.isdmaxInclude = true;
        Lab3D.propertySets.Add(propertySet);

        propertySet = new PropertySet();
        propertySet.strName =
            vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(35302);
        propertySet.strEnd =
            vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(33588);
        propertySet.strType =
            vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(7706);
        propertySet.strPlaceholder = "";
        propertySet.fProperty = over_i;
        propertySet.isStrCannotEmpty = true;
        propertySet.isdMinMax = true;
        propertySet.dmin = 0;
        propertySet.isdminInclude = true;
        propertySet.dmax = float.MaxValue;
        propertySet.isdmaxInclude = true;
        Lab3D.propertySets.Add(propertySet);

        propertySet = new PropertySet();
        propertySet.strName =
            vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(33610);
        propertySet.strType =
            vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(7746);
        propertySet.bProperty = isShowParam;
        Lab3D.propertySets.Add(propertySet);
    }
    
    //将属性返回到labObj
    [MethodImpl(MethodImplOptions.NoInlining)]
    protected override void ApplyPropertyPanel()
    {
        int i = 0;
        // The post-increments read the entries back in the order SetPropertyPanel added them.
        labObj.showName = Lab3D.propertySets[i++].strProperty;
        resistance = Lab3D.propertySets[i++].fProperty;
        over_i = Lab3D.propertySets[i++].fProperty;
        isShowParam = Lab3D.propertySets[i++].bProperty;
        // Only the cell's value field is updated here, and only if the cell array is not empty.
        if (cells.Length != 0)
        {
            cells[0].value = resistance;
        }
        // Marks the circuit as changed after the resistance is applied.
        RunElectrics.Circuit.hasChanged = true;
        SetParamText();
        SetShowParam(isShowParam);
    }

}
