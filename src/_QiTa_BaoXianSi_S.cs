/*
 * Models a fuse in the circuit lab as a single resistive cell between two nodes. The cell is
 * removed from the circuit once the magnitude of its current goes above a set limit. InitCircuit
 * seeds the object's saved float and bool lists and builds the cell, then Start reads those lists
 * back and registers calculator variables. AfterCircuitUpdate writes the state back to the same
 * list slots, checks for over-current, and refreshes the visuals and the variables. The property
 * panel methods exchange the name, resistance, limit and display flag through Lab3D.propertySets
 * in a fixed order, and XiuFu restores a burnt fuse.
 */
using UnityEngine;


public class _QiTa_BaoXianSi_S : ElectricsDevice
{
    float resistance;
    /// <summary>
    /// Current limit in amperes, compared strictly against the absolute cell current, so with the
    /// default float.MaxValue the fuse cannot burn.
    /// </summary>
    float over_current = float.MaxValue;
    bool isBurnout;

    public Transform trfSi1;
    public Transform trfSi2;
    public GameObject gmeGlass;

    protected override void InitCircuit()
    {
        //            将该物体添加到labOpjList中, 并初始化该物体
        {
            // Slot order matters: floatDates[0] is resistance and [1] the limit, while
            // boolDates[0] is burnout and [1] parameter display; Start and AfterCircuitUpdate use
            // the same indices.
            labObj.floatDates.Add(resistance);
            labObj.floatDates.Add(over_current);

            labObj.boolDates.Add(isBurnout);
            labObj.boolDates.Add(isShowParam);
        }


        //            在电路中添加该物体的节点与变元
        {
            nodes = new Lab.Electrics.Kernel.CircuitNode[2];
            nodes[0] = new Lab.Electrics.Kernel.CircuitNode();
            nodes[1] = new Lab.Electrics.Kernel.CircuitNode();


            cells = new Lab.Electrics.Kernel.CircuitCell[1];
            // Resistance is passed both as r and as value, and every later change (Start,
            // WriteBLToObj, ApplyPropertyPanel) updates both fields together.
            cells[0] = new Lab.Electrics.Kernel.CircuitCell(nodes[0], nodes[1], Lab.Electrics.Kernel.CircuitCellType.R, resistance, resistance);

            RunElectrics.Circuit.AddCell(cells);
        }

        SetParamText();

        //            固定步骤, 在添加之前必须先设置所有的名称, 再判断是否与已有名称相同,
        //            如相同, 则重新编辑
        if (!Lab3D.isLoading)
        {
            int iNameNO = 0;
            // Example: with ObjNameNO at 5 the name starts as 保险丝4; if another object already has
            // it, the number becomes 5 and the scan restarts from the first object, so the final
            // name clashes with none.
            labObj.showName = "保险丝" + (Lab3D.ObjNameNO - 1 + iNameNO);

            for (int i = 0; i < Lab3D.labObjs.Count; i++)
            {
                if (Lab3D.labObjs[i] != labObj)
                {
                    if (labObj.showName == Lab3D.labObjs[i].showName)
                    {
                        iNameNO++;
                        labObj.showName = "保险丝" + (Lab3D.ObjNameNO - 1 + iNameNO);
                        i = -1;         //如果相同, 则从名称列表中第一个开始匹配
                    }
                }
            }
        }

        {
            labObj.isMenuEnable = true;

            labObj.labMenu = new LabMenu();
            {
                labObj.labMenu.menuPosition = new Vector3(30, 30, 0);
                {
                    // iCount must match the lengths of strMenu and iMenuState; entry 0 is the
                    // repair item, whose state AfterCircuitUpdate switches between 2 and 0 with
                    // isBurnout.
                    labObj.labMenu.iCount = 3;

                    labObj.labMenu.strMenu = new string[3];
                    labObj.labMenu.iMenuState = new int[3];
                }
                labObj.labMenu.isShowing = false;

                labObj.labMenu.strMenu[0] = "修复";
                labObj.labMenu.iMenuState[0] = 2;
                labObj.labMenu.strMenu[1] = "显示参数";
                labObj.labMenu.iMenuState[1] = 2;
                labObj.labMenu.strMenu[2] = "添加传感器";
                labObj.labMenu.iMenuState[2] = 2;
            }

            labObj.settingDialogName = "BaoXianSi";
        }
    }



    public override void Start()
    {
        base.Start();



        //            参数设置
        {
            resistance = labObj.floatDates[0];
            over_current = labObj.floatDates[1];
            isBurnout = labObj.boolDates[0];
            isShowParam = labObj.boolDates[1];
            // A fuse saved burnt out stays out of the circuit until XiuFu adds it back.
            if (isBurnout)
                RunElectrics.Circuit.RemoveCell(cells);
            // This runs after the burnout check, so a removed cell still carries the loaded
            // resistance when XiuFu adds it back.
            cells[0].r = resistance;
            cells[0].value = resistance;
            SetParamText();
            SetShowParam(isShowParam);
        }



        // Calculator variables are named "<showName>.<quantity>" (LabProgram.BLSplit); WriteBLToObj
        // and AfterCircuitUpdate find them by that prefix, which Change_Name_In_BLs carries over
        // when the object is renamed.
        LabProgram.BL bl = new LabProgram.BL();

        bl.name = labObj.showName + ".电阻";
        bl.strType = "";
        // Only the resistance entry has an empty strType, which makes it the one entry
        // WriteBLToObj may write back; the other three are marked R and are only refreshed from
        // the circuit.
        bl.strInitValue = resistance.ToString();
        bl.strValue = bl.strInitValue;
        bl.strNote = "电阻值";
        LabProgram.BLs.Add(bl);

        bl = new LabProgram.BL();
        bl.name = labObj.showName + ".电流";
        bl.strType = "R";
        bl.strInitValue = cells[0].i.ToString();
        bl.strValue = bl.strInitValue;
        bl.strNote = "正表示从左向右流动，负表示从右向左流动";
        LabProgram.BLs.Add(bl);

        bl = new LabProgram.BL();
        bl.name = labObj.showName + ".端电压";
        bl.strType = "R";
        bl.strInitValue = cells[0].u.ToString();
        bl.strValue = bl.strInitValue;
        bl.strNote = "电压值V";
        LabProgram.BLs.Add(bl);


        bl = new LabProgram.BL();
        bl.name = labObj.showName + ".功率";
        bl.strType = "R";
        // Power is i squared times R, so 0.5 A through 4 Ω gives 1 W; squaring keeps it
        // non-negative whatever the direction of the current.
        bl.strInitValue = (cells[0].i * cells[0].i * resistance).ToString();
        bl.strValue = bl.strInitValue;
        bl.strNote = "正表示吸收能量，此值为功耗，是IV";
        LabProgram.BLs.Add(bl);


    }

    public void WriteBLToObj(string strSubBL)
    {
        for (int i = 0; i < LabProgram.BLs.Count; i++)
        {
            // Only writable entries belonging to this object are applied; the prefix before the
            // first '.' must equal showName exactly.
            if (LabProgram.BLs[i].strType == "R") continue;

            if (!LabProgram.BLs[i].name.Contains(".")) continue;

            if (LabProgram.BLs[i].name.Substring(0, LabProgram.BLs[i].name.IndexOf(".")) != labObj.showName) continue;


            if (LabProgram.BLs[i].name.EndsWith(".电阻"))
            {
                // float.Parse throws on text that is not a number; a negative value is clamped to
                // 0, and the break stops at the first matching entry.
                resistance = float.Parse(LabProgram.BLs[i].strValue);

                if (resistance < 0) resistance = 0;

                cells[0].r = resistance;
                cells[0].value = resistance;
                break;
            }
        }

        // The flag is raised whether or not a matching entry was found.
        ElectricsCommon.hasChanged = true;
    }

    protected override void AfterCircuitUpdate()
    {
        // Copies the live state back into the slots Start reads, so a saved lab reloads with the
        // same resistance, limit, burnout and display flag.
        labObj.floatDates[0] = resistance;
        labObj.floatDates[1] = over_current;

        labObj.boolDates[0] = isBurnout;
        labObj.boolDates[1] = isShowParam;

        // The visuals follow isBurnout as it stood on entry, so a fuse that burns further down
        // only changes its look on the next call.
        if (isBurnout)
        {
            labObj.labMenu.iMenuState[0] = 2;

            trfSi1.localPosition = new Vector3(-0.00226f, 0.0301f, -0.0001f);
            trfSi2.localEulerAngles = new Vector3(15, 90, -90);

            gmeGlass.GetComponent<MeshRenderer>().material.color = new Color(0.23529412f, 0.23529412f, 0.23529412f, 0.23529412f);
        }
        else
        {
            labObj.labMenu.iMenuState[0] = 0;

            trfSi1.localPosition = new Vector3(-0.00075f, 0.0301f, -0.0001f);
            trfSi2.localEulerAngles = new Vector3(0, 90, -90);

            gmeGlass.GetComponent<MeshRenderer>().material.color = new Color(0.7882353f, 0.7882353f, 0.7882353f, 0.015686275f);

            // The comparison is strictly greater, so a current exactly equal to the limit does not
            // burn the fuse.
            if (Mathf.Abs(cells[0].i) > over_current)
            {
                // hasObjBurnout is shared, so once it is set no fuse of this class burns again
                // until something else clears it; XiuFu does not.
                if (!ElectricsCommon.hasObjBurnout)
                {
                    ElectricsCommon.hasObjBurnout = true;
                    isBurnout = true;
                    SetMsgText("保险丝已经烧坏了，需要更换保险丝或按下电流表下的重置按钮。");

                    SetTextColor(Color.yellow);

                    // Removing the cell opens the branch, and XiuFu adds the same array back.
                    RunElectrics.Circuit.RemoveCell(cells);
                    SetShowMsg(true);
                }
            }
        }

        SetParamText();
        SetShowParam(isShowParam);

        // Entries are matched by the prefix before the first '.', as in WriteBLToObj, but
        // read-only ones are included so all four values refresh on every update.
        for (int i = 0; i < LabProgram.BLs.Count; i++)
        {
            if (!LabProgram.BLs[i].name.Contains(".")) continue;

            if (LabProgram.BLs[i].name.Substring(0, LabProgram.BLs[i].name.IndexOf(".")) != labObj.showName) continue;

            if (LabProgram.BLs[i].name.EndsWith(".电阻"))
            {

                LabProgram.BLs[i].strValue = resistance.ToString();
                continue;
            }
            if (LabProgram.BLs[i].name.EndsWith(".电流"))
            {

                // Current and voltage are written as magnitudes, while power uses the signed
                // current squared.
                LabProgram.BLs[i].strValue = Mathf.Abs(cells[0].i).ToString();
                continue;
            }
            if (LabProgram.BLs[i].name.EndsWith(".端电压"))
            {


                LabProgram.BLs[i].strValue = Mathf.Abs(cells[0].u).ToString();
                continue;
            }
            if (LabProgram.BLs[i].name.EndsWith(".功率"))
            {
                LabProgram.BLs[i].strValue = (cells[0].i * cells[0].i * resistance).ToString();
                continue;
            }

        }
    }

    protected override void SetParamText()
    {
        // Shows the resistance and the current limit; SetShowParam decides whether the text is
        // visible.
        string strParam = "电阻 " + resistance.ToString() + " Ω\n"
                          + "\n"
                          + "最高可承受 " + over_current.ToString() + " A";




        SetParamText(strParam);
    }



    //  修复被烧坏的物体
    void XiuFu()
    {
        // Leaves hasObjBurnout and the visuals alone; AfterCircuitUpdate redraws the intact look
        // on its next run.
        isBurnout = false;
        SetShowMsg(false);

        SetTextColor(Color.white);
        RunElectrics.Circuit.AddCell(cells);
    }



    protected override void SetPropertyPanel()
    {
        // Entries are added in the order name, resistance, limit, display flag, and
        // ApplyPropertyPanel reads them back by position, so any reordering or insertion here must
        // be mirrored there.
        Lab3D.propertySets.Clear();
        Lab3D.rectPropertyRect = new Rect(0, 0, 230, 155);
        Lab3D.isPropertySetsFormHasBLButton = true;
        {
            {
                PropertySet ps = new PropertySet();

                ps.strName = "保险丝名称";
                ps.strEnd = "";
                ps.strType = "[S]";
                ps.strPlaceholder = ""; ;
                ps.strProperty = labObj.showName;
                ps.isStrCannotEmpty = true;
                ps.isNameOrder = true;
                Lab3D.propertySets.Add(ps);
            }

            {
                PropertySet ps = new PropertySet();

                ps.strName = "电阻";
                ps.strEnd = "Ω";
                ps.strType = "[F]";
                ps.strPlaceholder = "";
                ps.fProperty = resistance;
                ps.isStrCannotEmpty = true;
                ps.isdMinMax = true;
                // Both numeric fields accept 0 to float.MaxValue inclusive, and a limit of 0 makes
                // any nonzero current burn the fuse.
                ps.dmin = 0;
                ps.isdminInclude = true;
                ps.dmax = float.MaxValue;
                ps.isdmaxInclude = true;

                Lab3D.propertySets.Add(ps);
            }


            {
                PropertySet ps = new PropertySet();

                ps.strName = "额定电流";
                ps.strEnd = "A";
                ps.strType = "[F]";
                ps.strPlaceholder = "";
                ps.fProperty = over_current;
                ps.isStrCannotEmpty = true;
                ps.isdMinMax = true;
                ps.dmin = 0;
                ps.isdminInclude = true;
                ps.dmax = float.MaxValue;
                ps.isdmaxInclude = true;

                Lab3D.propertySets.Add(ps);
            }


            {
                PropertySet ps = new PropertySet();

                ps.strName = "显示电流电压参数";
                ps.strType = "[B]";
                ps.bProperty = isShowParam;

                Lab3D.propertySets.Add(ps);
            }

        }



    }

    protected override void ApplyPropertyPanel()
    {
        int i = 0;
        {
            // The counter walks the entries in the same order SetPropertyPanel added them.
            labObj.showName = Lab3D.propertySets[i++].strProperty;
            resistance = Lab3D.propertySets[i++].fProperty;


            over_current = Lab3D.propertySets[i++].fProperty;
            isShowParam = Lab3D.propertySets[i++].bProperty;

            SetParamText();
            SetShowParam(isShowParam);

            if (cells.Length != 0)
            {
                // Keeps the cell's r and value in step with the new resistance, as WriteBLToObj
                // does.
                cells[0].r = resistance;
                cells[0].value = resistance;
            }
        }
    }
}
