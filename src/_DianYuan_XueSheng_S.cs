/*
 * Simulates a power supply with one DC and one 50 Hz AC voltage-source cell. Both outputs are set
 * from an eight-position gear selector, and an on/off toggle adds them to or removes them from the
 * shared circuit. InitCircuit builds the cells, property items, menu and a unique display name,
 * and seeds the labObj float, string and bool lists that Start reads back. AfterCircuitUpdate
 * rewrites the same slots each update, so those list indices are the saved state. Each update also
 * drives the AC waveform, detects and recovers from overload, and mirrors values into
 * name-prefixed LabProgram.BLs variables, while WriteBLToObj pulls an edited resistance back in.
 */
using System;
using Lab.Electrics.Kernel;
using UnityEngine;

public class _DianYuan_XueSheng_S : ElectricsDevice
{
    /// <summary>
    /// 挡位的可能取值
    /// </summary>
    static string[] GEARS = { "滑片0", "滑片30%", "滑片40%", "滑片50%", "滑片60%", "滑片70%", "滑片80%", "滑片100%" };
    /// <summary>
    /// Set when either cell's current magnitude exceeds its limit while switched on; cleared by
    /// recovery in AfterCircuitUpdate or by switching off.
    /// </summary>
    bool isOverload = false;
    GameObject gmeObjZhiShiDengDianYuan;
    GameObject gmeObjZhiShiDengGuoZai;
    GameObject gmeObjAnNiu000;
    GameObject gmeObjXuanNiu000;
    public GameObject gmePointLightGreen;
    public GameObject gmePointLightRed;
    float overloadT = 0;
    /// <summary>
    /// Seconds since the supply was last switched on or off; it is the phase clock for the AC sine
    /// and is reset to 0 in UpdateIsOn.
    /// </summary>
    float time = 0;
    /// <summary>
    /// 2π·50 ≈ 314.16 rad/s, so one AC cycle takes 0.02 s of accumulated time.
    /// </summary>
    float w = 2 * Mathf.PI * 50;   //角频率，50 Hz 交流
    /// <summary>
    /// dci and aci start at float.MaxValue, so no current can exceed them and the overload test
    /// cannot trip until a limit is applied from the property panel.
    /// </summary>
    float dcu, dci = float.MaxValue, resistance_dcr, dcOverA;
    float acu, aci = float.MaxValue, resistance_acr, acOverA;
    /// <summary>
    /// Target voltage chosen by the gear, (gear+1)*2 V; overload recovery ramps the DC cell back
    /// toward it.
    /// </summary>
    float userValue;
    ElecPropertyItemDropdown itemGear;
    ElecPropertyItemToggle itemOn;
    protected override void InitCircuit ()
    {
        // These eight floats, one string and two bools fix the slot layout; Start,
        // AfterCircuitUpdate and the persisted data all index them by the same positions.
        labObj.floatDates.Add (dcu);
        labObj.floatDates.Add (dci);
        labObj.floatDates.Add (resistance_dcr);
        labObj.floatDates.Add (dcOverA);

        labObj.floatDates.Add (acu);
        labObj.floatDates.Add (aci);
        labObj.floatDates.Add (resistance_acr);
        labObj.floatDates.Add (acOverA);

        labObj.strDates.Add ("滑片0");

        labObj.boolDates.Add (false);
        labObj.boolDates.Add (isShowParam);

        gmeObjZhiShiDengDianYuan = transform.Find ("指示灯Dark").gameObject;
        gmeObjZhiShiDengGuoZai = transform.Find ("指示灯过载").gameObject;
        gmeObjAnNiu000 = transform.Find ("按钮000").gameObject;
        gmeObjXuanNiu000 = transform.Find ("旋钮000").gameObject;

        gmePointLightGreen.GetComponent<Light> ().enabled = false;
        gmePointLightRed.GetComponent<Light> ().enabled = false;

        // Four nodes give two independent terminal pairs: the DC cell spans nodes 1→0 and the AC
        // cell spans nodes 3→2.
        nodes = new CircuitNode[4];
        for (int i = 0; i < nodes.Length; i++) nodes [i] = new CircuitNode ();
        cells = new CircuitCell[2];
        cells [0] = new CircuitCell (nodes [1], nodes [0], CircuitCellType.U, resistance_dcr, 0f);
        cells [1] = new CircuitCell (nodes [3], nodes [2], CircuitCellType.U, resistance_acr, 0f);

        itemGear = new ElecPropertyItemDropdown (GEARS [0], GEARS);
        itemGear.Name = "输出";
        itemGear.Editable = true;
        // Keeps the knob component's Gear index in step with the dropdown text before recomputing
        // the outputs.
        itemGear.OnValueChanged += () => {
            gmeObjXuanNiu000.GetComponent<ElectricsDeviceXuanNiu_S> ().Gear = Array.IndexOf (GEARS, itemGear.Value);
            UpdateGearChanged ();
        };

        itemOn = new ElecPropertyItemToggle (false);
        itemOn.Name = "开关";
        itemOn.Editable = true;
        itemOn.OnValueChanged += () => {
            UpdateIsOn ();
        };

        ElecPropertyItemToggle _itemShowParam = new ElecPropertyItemToggle (false);
        _itemShowParam.Name = "显示参数";
        _itemShowParam.Editable = true;
        _itemShowParam.OnValueChanged += () => {
            SetShowParam (_itemShowParam.Value);
        };
        PropertyPanelViewModel.Title = "指示灯Dark";
        PropertyPanelViewModel.AddPropertyItems (new ElecPropertyItem[] { itemGear, itemOn, _itemShowParam });

        UpdateIsOn ();
        SetParamText ();

        // Naming only runs for a freshly placed device, not during loading. On a clash with
        // another object, c is incremented and i is set to -1 so the loop restarts from index 0,
        // which ends only when the name is unique. Example: if ObjNameNO is 3 and "…2" is taken,
        // it tries "…3", then rescans.
        if (!Lab3D.isLoading)
        {
            int c = 0;
            labObj.showName = "指示灯Dark" + (Lab3D.ObjNameNO - 1 + c);
            for (int i = 0; i < Lab3D.labObjs.Count; i++)
            {
                if (labObj != Lab3D.labObjs [i])
                {
                    if (labObj.showName == Lab3D.labObjs [i].showName)
                    {
                        c++;
                        labObj.showName = "指示灯Dark" + (Lab3D.ObjNameNO - 1 + c);
                        i = -1;
                    }
                }
            }
        }

        labObj.isMenuEnable = true;
        labObj.labMenu = new LabMenu ();
        labObj.labMenu.menuPosition = new Vector3 (30, 30, 0);
        labObj.labMenu.iCount = 2;
        labObj.labMenu.strMenu = new string[2];
        labObj.labMenu.iMenuState = new int[2];
        labObj.labMenu.isShowing = false;
        labObj.labMenu.strMenu [0] = "指示灯保护上限与调整";
        labObj.labMenu.iMenuState [0] = 2;
        labObj.labMenu.strMenu [1] = "交直流切换开关";
        labObj.labMenu.iMenuState [1] = 2;
        labObj.settingDialogName = "设置";
    }

	public override void Start(){
		base.Start ();

        // Start relies on InitCircuit having already filled these slots and created cells and
        // itemGear; it reapplies the stored values to the live cells.
        dcu = labObj.floatDates[0];
        dci = labObj.floatDates[1];
        resistance_dcr = labObj.floatDates[2];
        dcOverA = labObj.floatDates[3];

        acu = labObj.floatDates[4];
        aci = labObj.floatDates[5];
        resistance_acr = labObj.floatDates[6];
        acOverA = labObj.floatDates[7];

        itemGear.Value = labObj.strDates[0];
        itemOn.Value = labObj.boolDates[0];
        isShowParam = labObj.boolDates[1];

        cells[0].r = resistance_dcr;
        // Cell values carry a negative sign for the source voltage. The same convention appears in
        // UpdateGearChanged and UpdateIsOn, and AfterCircuitUpdate negates cell voltage when
        // reporting it.
        cells[0].value = -dcu;
        cells[1].r = resistance_acr;
        cells[1].value = -acu;

        UpdateGearChanged ();
        SetParamText ();
        SetShowParam(isShowParam);

		LabProgram.BL _BL;

		//额定电阻
		_BL = new LabProgram.BL ();
		_BL.name = labObj.showName + "_额定电阻";
		_BL.strType = "";
		_BL.strNote = "指示灯额定电阻";
		_BL.strInitValue = resistance_dcr.ToString ();
		_BL.strValue = _BL.strInitValue;
		LabProgram.BLs.Add (_BL);

        //最大电压
        _BL = new LabProgram.BL();
		_BL.name = labObj.showName + "_最大电压";
		_BL.strType = "B";
		_BL.strNote = "指示灯保护上限";
		_BL.strInitValue = dcu.ToString ();
		_BL.strValue = _BL.strInitValue;
		LabProgram.BLs.Add (_BL);

		//恒定实时电流
		_BL = new LabProgram.BL ();
		_BL.name = labObj.showName + "_当前电流";
		_BL.strType = "B";
		_BL.strNote = "指示灯通过的电流";
		_BL.strInitValue = cells [0].i.ToString ();
		_BL.strValue = _BL.strInitValue;
		LabProgram.BLs.Add (_BL);

		//恒定当前交流电流
		_BL = new LabProgram.BL ();
		_BL.name = labObj.showName + "_当前交流电流";
		_BL.strType = "B";
		_BL.strNote = "指示灯通过的电流";
		_BL.strInitValue = cells [1].i.ToString ();
		_BL.strValue = _BL.strInitValue;
		LabProgram.BLs.Add (_BL);

		//当前电压
		_BL = new LabProgram.BL ();
		_BL.name = labObj.showName + "_当前电压";
		_BL.strType = "B";
		_BL.strNote = "指示灯两端的电压";
		_BL.strInitValue = cells [0].u.ToString ();
		_BL.strValue = _BL.strInitValue;
		LabProgram.BLs.Add (_BL);

		//当前交流电压
		_BL = new LabProgram.BL ();
		_BL.name = labObj.showName + "_当前交直流电压";
		_BL.strType = "B";
		_BL.strNote = "指示灯两端的交流电压";
		_BL.strInitValue = cells [1].u.ToString ();
		_BL.strValue = _BL.strInitValue;
		LabProgram.BLs.Add (_BL);

		//恒定P
		_BL = new LabProgram.BL ();
		_BL.name = labObj.showName + "_当前功率";
		_BL.strType = "B";
		_BL.strNote = "指示灯当前电流下消耗的功率";
		// Power is computed as I²R from the cell current, e.g. 0.5 A through 8 Ω gives 2 W.
		_BL.strInitValue = (cells [0].i * cells [0].i * resistance_dcr).ToString ();
		_BL.strValue = _BL.strInitValue;
		LabProgram.BLs.Add (_BL);

		//恒定P 交流
		_BL = new LabProgram.BL ();
		_BL.name = labObj.showName + "_当前交流功率";
		_BL.strType = "B";
		_BL.strNote = "指示灯当前电流下消耗的功率";
		_BL.strInitValue = (cells [1].i * cells [1].i * resistance_acr).ToString ();
		_BL.strValue = _BL.strInitValue;
		LabProgram.BLs.Add (_BL);
	}

    /// <summary>
    /// Imports edited program variables: BLs typed "B" are skipped, and so are BLs whose text
    /// before the first "_" is not this device's showName. A matching "_额定电阻" value is parsed and
    /// applied to both cells.
    /// </summary>
    public void WriteBLToObj(string strSubBL)
    {
        for (int i = 0; i < LabProgram.BLs.Count; i++)
        {
            if (LabProgram.BLs[i].strType == "B")//过滤掉计算参数
                continue;

            if (!LabProgram.BLs[i].name.Contains("_"))
                continue;

            if (LabProgram.BLs[i].name.Substring(0, LabProgram.BLs[i].name.IndexOf("_")) != labObj.showName)
                continue;

            if (LabProgram.BLs[i].name.EndsWith("_额定电阻"))
            {
                // float.Parse throws FormatException on non-numeric text, which would stop this
                // loop; negative values are clamped to 0 below.
                resistance_acr = resistance_dcr = float.Parse(LabProgram.BLs[i].strValue);

                if (resistance_dcr < 0)
                {
                    resistance_acr = resistance_dcr = 0;
                }

                cells[0].r = resistance_dcr;
                cells[1].r = resistance_acr;
            }
        }

        // Flags the shared electrics state as changed so the new resistance takes effect in the
        // next solve.
        ElectricsCommon.hasChanged = true;
    }

    protected override void AfterCircuitUpdate ()
    {
        // Writes the current state back into the same slots InitCircuit created, so saved data
        // tracks every update.
        labObj.floatDates[0] = dcu;
        labObj.floatDates[1] = dci;
        labObj.floatDates[2] = resistance_dcr;
        labObj.floatDates[3] = dcOverA;

        labObj.floatDates[4] = acu;
        labObj.floatDates[5] = aci;
        labObj.floatDates[6] = resistance_acr;
        labObj.floatDates[7] = acOverA;

        labObj.strDates[0] = itemGear.Value;
        labObj.boolDates[0] = itemOn.Value;
        labObj.boolDates[1] = isShowParam;

        // While switched on, the AC cell is re-driven every update as an RMS-to-peak sine: with
        // acu = 4, the peak is 4·√2 ≈ 5.66 V. Marking the circuit changed forces a re-solve each
        // frame.
        if (itemOn.Value)
        {
            time += Time.deltaTime;
            cells[1].value = -acu * Mathf.Sqrt(2) * Mathf.Sin(w * time);
            RunElectrics.Circuit.hasChanged = true;
        }

        // Overload is entered only from the normal state, so the recovery loop below isn't
        // restarted while already recovering.
        if (itemOn.Value && !isOverload)
        {
            if (Mathf.Abs(cells[0].i) > dci || Mathf.Abs(cells[1].i) > aci)
            {
                isOverload = true;
                overloadT = 0;
                Debug.Log("过载，指示灯烧坏");
            }
        }

        if (isOverload)
        { //过载发光
            gmePointLightRed.GetComponent<Light>().enabled = true;
            gmeObjZhiShiDengGuoZai.GetComponent<Renderer>().material.color = new Color(1, 0.2f, 0.2f);
            gmeObjZhiShiDengGuoZai.GetComponent<MeshRenderer>().material.SetColor("_EmissionColor", new Color(0.7f, 0, 0));

            // Recovery acts on the DC cell only. Above the limit, its voltage shrinks by 10% per
            // update. Once the current is at least 0.5 below the limit, the voltage eases back
            // toward -userValue by 0.1·(deltaTime·130) of the gap, about 0.22 per update at 60
            // fps. Between those bands it holds steady.
            if (Mathf.Abs(cells[0].i) > dci)
            {
                cells[0].value = cells[0].value * 0.9f;
            }
            else if (Mathf.Abs(cells[0].i) <= dci - 0.5f)
            {
                cells[0].value += (-userValue - cells[0].value) * 0.1f * (Time.deltaTime * 130);
            }

            // Overload ends when the DC current is within the limit and the voltage is within 1%
            // of the gear target, e.g. within 0.04 V of a 4 V setting; the value then snaps
            // exactly to the target.
            if (Mathf.Abs(cells[0].i) <= dci && Mathf.Abs(cells[0].value - -userValue) < Mathf.Abs(-userValue * 0.01f))
            {
                isOverload = false;
                cells[0].value = -userValue;
                Debug.Log("降额使用，指示灯不烧坏");
            }
        }
        else
        {
            gmePointLightRed.GetComponent<Light>().enabled = false;
            gmeObjZhiShiDengGuoZai.GetComponent<Renderer>().material.color = new Color(0.50980395f, 0, 0);
            gmeObjZhiShiDengGuoZai.GetComponent<MeshRenderer>().material.SetColor("_EmissionColor", new Color(0, 0, 0));
        }

        SetParamText();
        SetShowParam(isShowParam);

        // Refreshes this device's BLs by suffix. No suffix here is the tail of another one
        // ("_当前电流" vs "_当前交流电流"), so the else-if order does not cause mismatches.
        for (int i = 0; i < LabProgram.BLs.Count; i++)
        {
            if (!LabProgram.BLs[i].name.Contains("_"))
                continue;

            if (LabProgram.BLs[i].name.Substring(0, LabProgram.BLs[i].name.IndexOf("_")) == labObj.showName)
            {
                if (LabProgram.BLs[i].name.EndsWith("_额定电阻"))
                {
                    LabProgram.BLs[i].strValue = resistance_dcr.ToString();
                }
                else if (LabProgram.BLs[i].name.EndsWith("_最大电压"))
                {
                    LabProgram.BLs[i].strValue = dcu.ToString();
                }
                else if (LabProgram.BLs[i].name.EndsWith("_当前电流"))
                {
                    LabProgram.BLs[i].strValue = cells[0].i.ToString();
                }
                else if (LabProgram.BLs[i].name.EndsWith("_当前交流电流"))
                {
                    LabProgram.BLs[i].strValue = cells[1].i.ToString();
                }
                else if (LabProgram.BLs[i].name.EndsWith("_当前电压"))
                {
                    // Voltage is reported negated to undo the negative source convention used for
                    // cell values.
                    LabProgram.BLs[i].strValue = (-cells[0].u).ToString();
                }
                else if (LabProgram.BLs[i].name.EndsWith("_当前交直流电压"))
                {
                    LabProgram.BLs[i].strValue = (-cells[1].u).ToString();
                }
                else if (LabProgram.BLs[i].name.EndsWith("_当前功率"))
                {
                    LabProgram.BLs[i].strValue = (cells[0].i * cells[0].i * resistance_dcr).ToString();
                }
                else if (LabProgram.BLs[i].name.EndsWith("_当前交流功率"))
                {
                    LabProgram.BLs[i].strValue = (cells[1].i * cells[1].i * resistance_acr).ToString();
                }
            }
        }
    }

    public override void TrunXuanNiu(string flag, int index, bool low)
    {
        if (flag != "旋钮000")
        {
            Debug.Log("旋钮名称 " + flag + " 错误");
            return;
        }

        // 0..7 matches the eight GEARS entries, so GEARS[index] cannot go out of range.
        if (index < 0 || index > 7)
        {
            Debug.Log("玩家输入参数 " + index + " 错误");
            return;
        }

        itemGear.Value = GEARS [index];
    }

    void UpdateGearChanged ()
    {
        Debug.Log("WTF");

        // If itemGear holds text not in GEARS, IndexOf returns -1. userValue then becomes 0, both
        // outputs go to 0 V, and the switch's default branch leaves the knob where it is.
        int gear = Array.IndexOf (GEARS, itemGear.Value);
        // Gear 0 gives 2 V and gear 7 gives 16 V, in 2 V steps, for both DC and AC RMS.
        userValue = (gear + 1) * 2;
        dcu = acu = userValue;
        cells[0].r = resistance_dcr;
        cells[0].value = -dcu;
        cells[1].r = resistance_acr;
        cells[1].value = -acu;

        // Only an active supply has its cells in the circuit (UpdateIsOn adds or removes them), so
        // a re-solve is requested only then.
        if (itemOn.Value)
        {
            RunElectrics.Circuit.hasChanged = true;
        }

        // Each gear has a fixed knob rotation about local z, one case per GEARS entry.
        switch (gear)
        {
            case 0:
                gmeObjXuanNiu000.transform.localRotation = Quaternion.Euler(0, 0, 0);
                break;
            case 1:
                gmeObjXuanNiu000.transform.localRotation = Quaternion.Euler(0, 0, -25.3513f);
                break;
            case 2:
                gmeObjXuanNiu000.transform.localRotation = Quaternion.Euler(0, 0, 307.1582f);
                break;
            case 3:
                gmeObjXuanNiu000.transform.localRotation = Quaternion.Euler(0, 0, 281.7472f);
                break;
            case 4:
                gmeObjXuanNiu000.transform.localRotation = Quaternion.Euler(0, 0, 252.6715f);
                break;
            case 5:
                gmeObjXuanNiu000.transform.localRotation = Quaternion.Euler(0, 0, 229.3949f);
                break;
            case 6:
                gmeObjXuanNiu000.transform.localRotation = Quaternion.Euler(0, 0, 207.0062f);
                break;
            case 7:
                gmeObjXuanNiu000.transform.localRotation = Quaternion.Euler(0, 0, 180.7095f);
                break;
            default:
                break;
        }

        SetParamText();
    }

    private void OnMouseDownHandle(string flag)
    {
        // Clicks are ignored while a modal dialog is open or another control already holds the
        // mouse; this handler then claims it by setting isMouseCtrlButton.
        if (Lab3D.iShowModalLevel > 0)
        {
            return;
        }

        if (Lab3D.isMouseCtrlButton)
        {
            return;
        }

        Lab3D.isMouseCtrlButton = true;

        if (flag == "按钮000")
        {
            itemOn.Value = !itemOn.Value;
        }
    }

    /// <summary>
    /// Applies the on/off state to visuals and to the circuit. Switching on resets the AC phase
    /// clock, seeds the DC cell at -dcu and the AC cell at 0 (AfterCircuitUpdate fills it next),
    /// clears currents and adds both cells. Switching off also clears any overload, zeroes both
    /// cells and removes them.
    /// </summary>
    private void UpdateIsOn()
    {
        if (itemOn.Value)
        {
            gmeObjZhiShiDengDianYuan.GetComponent<Renderer>().material.color = new Color(0.03137255f, 0.9529412f, 0);
            gmePointLightGreen.GetComponent<Light>().enabled = true;

            Vector3 r = gmeObjAnNiu000.transform.localRotation.eulerAngles;
            // Only the z angle of the button is changed (0 when on, 24 when off), so its x and y
            // rotation are kept.
            gmeObjAnNiu000.transform.localRotation = Quaternion.Euler(r.x, r.y, 0);

            time = 0;
            cells[0].r = resistance_dcr;
            cells[0].value = -dcu;
            cells[0].i = 0;
            cells[1].r = resistance_acr;
            cells[1].value = 0;
            cells[1].i = 0;
            RunElectrics.Circuit.AddCell(new CircuitCell[] { cells[0], cells[1] });
        }
        else
        {
            isOverload = false;
            gmeObjZhiShiDengDianYuan.GetComponent<Renderer>().material.color = new Color(0, 0.3137255f, 0);
            gmePointLightGreen.GetComponent<Light>().enabled = false;

            Vector3 r = gmeObjAnNiu000.transform.localRotation.eulerAngles;
            gmeObjAnNiu000.transform.localRotation = Quaternion.Euler(r.x, r.y, 24);

            time = 0;
            cells[0].value = 0;
            cells[1].value = 0;
            cells[0].i = 0;
            cells[1].i = 0;
            RunElectrics.Circuit.RemoveCell(new CircuitCell[] { cells[0], cells[1] });
        }
    }
    /// <summary>
    /// Builds the text shown when parameters are visible; it reflects dcu, resistance_dcr and
    /// dcOverA at call time, so callers refresh it after each change.
    /// </summary>
    protected override void SetParamText ()
    {
        string strParam = "";
        strParam += "额定电压: " + dcu.ToString () + "V";
        strParam += "\n额定电阻: " + resistance_dcr + "Ω";
        strParam += "\n最大电压上限: " + dcOverA + "V";
        SetParamText(strParam);
    }

    #region ISetPropertyPanel implementation

    /// <summary>
    /// 右键点物体呼出来的设置面板
    /// </summary>
    protected override void SetPropertyPanel()
    {
        // The order in which sets are added here is the contract ApplyPropertyPanel relies on:
        // name, gear, switch, resistance, maximum, show-parameters.
        Lab3D.propertySets.Clear();
        Lab3D.rectPropertyRect = new Rect(0, 0, 230, 205);
        Lab3D.isPropertySetsFormHasBLButton = true;

        PropertySet ps;

        ps = new PropertySet();
        ps.strName = "设备";
        ps.strEnd = "";
        ps.strType = "String";
        ps.strPlaceholder = "";
        ps.strProperty = labObj.showName;
        ps.isStrCannotEmpty = true;
        ps.isNameOrder = true;
        Lab3D.propertySets.Add(ps);

        ps = new PropertySet();
        ps.strName = "输出";
        ps.strEnd = "";
        ps.strType = "String";
        ps.strPlaceholder = "";
        ps.dropdownLists.Add("滑片0");
        ps.dropdownLists.Add("滑片30%");
        ps.dropdownLists.Add("滑片40%");
        ps.dropdownLists.Add("滑片50%");
        ps.dropdownLists.Add("滑片60%");
        ps.dropdownLists.Add("滑片70%");
        ps.dropdownLists.Add("滑片80%");
        ps.dropdownLists.Add("滑片100%");
        ps.strProperty = itemGear.Value;
        Lab3D.propertySets.Add(ps);
        //======
        ps = new PropertySet();
        ps.strName = "开关";
        ps.strEnd = "";
        ps.strType = "String";
        ps.strPlaceholder = "";
        ps.dropdownLists.Add("打开");
        ps.dropdownLists.Add("关闭");
        ps.strProperty = itemOn.Value == true ? "打开" : "关闭";
        Lab3D.propertySets.Add(ps);

        ps = new PropertySet();
        ps.strName = "额定电阻";
        ps.strEnd = "Ω";
        ps.strType = "Double";
        ps.strPlaceholder = "";
        ps.fProperty = resistance_dcr;
        ps.isStrCannotEmpty = true;
        ps.isdMinMax = true;
        // Resistance may be 0 or more, while the maximum below must be at least 1.
        ps.dmin = 0; ps.isdminInclude = true;
        ps.dmax = float.MaxValue; ps.isdmaxInclude = true;
        Lab3D.propertySets.Add(ps);
        //================
        ps = new PropertySet();
        ps.strName = "最大电压";
        ps.strEnd = "V";
        ps.strType = "Double";
        ps.strPlaceholder = "";
        ps.fProperty = dcOverA;
        ps.isStrCannotEmpty = true;
        ps.isdMinMax = true;
        ps.dmin = 1; ps.isdminInclude = true;
        ps.dmax = float.MaxValue; ps.isdmaxInclude = true;
        Lab3D.propertySets.Add(ps);

        //================
        ps = new PropertySet();
        ps.strName = "参数显示";
        ps.strType = "Bool";
        ps.bProperty = isShowParam;
        Lab3D.propertySets.Add(ps);
    }
    /// <summary>
    /// 保存上面设置面板的参数
    /// </summary>
    protected override void ApplyPropertyPanel()
    {
        // Reads the panel back by position, in the order SetPropertyPanel added the sets; changing
        // one method without the other would misassign fields.
        int i = 0;
        labObj.showName = Lab3D.propertySets[i++].strProperty;

        string itemGearValue = Lab3D.propertySets[i++].strProperty;
        string itemOnValue = Lab3D.propertySets[i++].strProperty;

        resistance_dcr = Lab3D.propertySets[i++].fProperty;
        resistance_acr = resistance_dcr;
        dcOverA = Lab3D.propertySets[i++].fProperty;
        acOverA = dcOverA;
        // The panel's maximum value also becomes both current thresholds tested in
        // AfterCircuitUpdate, so it governs when overload trips.
        dci = dcOverA;
        aci = acOverA;
        isShowParam = Lab3D.propertySets[i++].bProperty;
        SetParamText();
        SetShowParam(isShowParam);

        itemGear.Value = itemGearValue;

        if (itemOnValue == "打开")
        {
            itemOn.Value = true;
        }
        else
        {
            itemOn.Value = false;
        }
        // Gear and switch are applied explicitly after the item values are set, so outputs, knob
        // angle and circuit membership match the new settings.
        UpdateGearChanged();
        UpdateIsOn();
    }
    #endregion
}
