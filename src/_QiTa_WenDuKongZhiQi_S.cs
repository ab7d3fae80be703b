/*
 * Models a temperature-switched resistor for the electrics lab, registering one resistor cell
 * between two fresh nodes. Resistance, temperature and the display flag are stored in labObj's
 * float and bool lists at fixed indices, restored in Start and written back on every circuit
 * update. Each update pulls the temperature toward a target set by the closest qualifying heat
 * source, scales the mercury column, and keeps the cell in the circuit only while the temperature
 * is at least 41. Four BL entries named showName plus a suffix expose resistance, current, voltage
 * and power, refreshed each update and read back by WriteBLToObj.
 */
using UnityEngine;
using UnityEngine.UI;
using Lab.Electrics.Kernel;

public class _QiTa_WenDuKongZhiQi_S : ElectricsDevice
{
    private float resistance;//电阻
    private float fWendu;//温度
    private float fTarget;//目标温度
    public GameObject gmeShuiZhu;//水银柱

    protected override void InitCircuit()
    {
        // Float index 0 is resistance and index 1 is temperature, and bool index 0 is the display
        // flag. Start and AfterCircuitUpdate use these same positions, so this order must not
        // change.
        labObj.floatDates.Add(resistance);
        labObj.floatDates.Add(fWendu);
        labObj.boolDates.Add(isShowParam);

        nodes = new CircuitNode[2];
        nodes[0] = new CircuitNode();//节点初始化
        nodes[1] = new CircuitNode();
        cells = new CircuitCell[1];
        cells[0] = new CircuitCell(nodes[0], nodes[1], CircuitCellType.R, 0, resistance);
        RunElectrics.Circuit.AddCell(new CircuitCell[] { cells[0] });//加入一个电路元件
        SetParamText();//设置控制器的显示文字

        if (!Lab3D.isLoading)
        {
            // Tries the suffix ObjNameNO-1 first and bumps it on each clash. Setting t to -1
            // restarts the scan, so every other object is checked again against the new name. For
            // example, with ObjNameNO 3 it tries 温度控制器2, and if that is taken it tries 温度控制器3.
            int iIndex = 0;
            labObj.showName = "温度控制器" + (Lab3D.ObjNameNO - 1 + iIndex);//控制器的名字对应的更改
            for (int t = 0; t < Lab3D.labObjs.Count; t++)
            {
                if (Lab3D.labObjs[t] == labObj)
                    continue;
                if (labObj.showName == Lab3D.labObjs[t].showName)
                {
                    iIndex++;
                    labObj.showName = "温度控制器" + (Lab3D.ObjNameNO - 1 + iIndex);
                    t = -1;
                }
            }
        }

        labObj.isMenuEnable = true;//菜单显现
        labObj.labMenu = new LabMenu();//菜单初始化
        labObj.labMenu.menuPosition = new Vector3(30, 30, 0);//菜单出现的位置
        // iCount must match the length of both arrays below.
        labObj.labMenu.iCount = 2;
        labObj.labMenu.strMenu = new string[2];//初始化菜单的名字
        labObj.labMenu.iMenuState = new int[2];//初始化菜单的数量
        labObj.labMenu.isShowing = false;//关闭菜单
        labObj.labMenu.strMenu[0] = "更改名字";//改变第一项菜单的名称
        labObj.labMenu.iMenuState[0] = 2;
        labObj.labMenu.strMenu[1] = "参数设置";
        labObj.labMenu.iMenuState[1] = 2;
        labObj.settingDialogName = "PropertyForm_DianBiaoShipandlet";
    }

    public override void Start()
    {
        base.Start();
        // Restores the stored values over the ones captured in InitCircuit, then pushes the
        // resistance into the cell.
        resistance = labObj.floatDates[0];
        fWendu = labObj.floatDates[1];
        isShowParam = labObj.boolDates[0];
        cells[0].r = resistance;
        cells[0].value = resistance;
        // Same column formula as in AfterCircuitUpdate: at 20 degrees the y scale is 30*16.85/60 =
        // 8.425.
        gmeShuiZhu.transform.localScale = new Vector3(1, (fWendu + 10) * 16.85f / 60, 1);//显示水银的值
        SetParamText();
        SetShowParam(isShowParam);

        //BL初始化
        LabProgram.BL bl = new LabProgram.BL();
        bl.name = labObj.showName + "内阻";
        bl.strType = "";
        bl.strNote = "0";
        bl.strInitValue = resistance.ToString();
        bl.strValue = bl.strInitValue;
        LabProgram.BLs.Add(bl);

        bl = new LabProgram.BL();
        bl.name = labObj.showName + "显示电流";
        bl.strType = "C";
        bl.strNote = "0";
        bl.strInitValue = cells[0].i.ToString();
        bl.strValue = bl.strInitValue;
        LabProgram.BLs.Add(bl);

        bl = new LabProgram.BL();
        bl.name = labObj.showName + "显示电压";
        bl.strType = "C";
        bl.strNote = "0";
        bl.strInitValue = cells[0].u.ToString();
        bl.strValue = bl.strInitValue;
        LabProgram.BLs.Add(bl);

        bl = new LabProgram.BL();
        bl.name = labObj.showName + "显示功率";
        bl.strType = "C";
        bl.strNote = "0";
        // Power is computed as i squared times R.
        bl.strInitValue = (cells[0].i * cells[0].i * resistance).ToString();
        bl.strValue = bl.strInitValue;
        LabProgram.BLs.Add(bl);
    }
    
    /// <summary>
    /// 子菜单中编辑属性后修改电阻参数
    /// </summary>
    /// <param name="strSubBL"></param>
    public void WriteBLToObj(string strSubBL)
    {
        // Looks only at entries that are not of type C and whose name is exactly showName followed
        // by 内阻. float.Parse throws if strValue is not numeric. The hasChanged flag is set even
        // when no entry matches.
        for (int i = 0; i < LabProgram.BLs.Count; i++)
        {
            if (LabProgram.BLs[i].strType == "C")
                continue;
            if (!LabProgram.BLs[i].name.Contains("内阻"))
                continue;
            if (LabProgram.BLs[i].name.Substring(0, LabProgram.BLs[i].name.IndexOf("内阻")) != labObj.showName)
                continue;
            if (!LabProgram.BLs[i].name.EndsWith("内阻"))
                continue;
            resistance = float.Parse(LabProgram.BLs[i].strValue);//在BL中是string，所以需要转换为float
            cells[0].r = resistance;
            cells[0].value = resistance;
            break;
        }
        ElectricsCommon.hasChanged = true;
    }

    protected override void AfterCircuitUpdate()
    {
        labObj.floatDates[0] = resistance;
        labObj.floatDates[1] = fWendu;
        labObj.boolDates[0] = isShowParam;

        //更新热源对应的目标温度
        float fTemp = 0, min = 100, lenth = 0;
        int iIndexTemp = -1;
        for (int t = 0; t < ElectricsCommon.QiTa_ReYuans.Count; t++)
        {
            // Drops destroyed heat sources, and t-- keeps the loop from skipping the element that
            // shifts into this slot.
            if (ElectricsCommon.QiTa_ReYuans[t] == null)
            {
                ElectricsCommon.QiTa_ReYuans.RemoveAt(t);
                t--;
                continue;
            }
            // A source qualifies only if its x is within 0.05 of this object's x and it lies 0 to
            // 0.3 ahead in z. Among qualifying sources, the smallest planar distance wins, and min
            // starting at 100 admits any of them.
            if (Mathf.Abs(transform.position.x - ElectricsCommon.QiTa_ReYuans[t].transform.position.x) < 0.05f//处于同一直线上
                && transform.position.z < ElectricsCommon.QiTa_ReYuans[t].transform.position.z
                && ElectricsCommon.QiTa_ReYuans[t].transform.position.z - transform.position.z < 0.3f)
            {
                lenth = Mathf.Sqrt((transform.position.x - ElectricsCommon.QiTa_ReYuans[t].transform.position.x) * (transform.position.x - ElectricsCommon.QiTa_ReYuans[t].transform.position.x) + (transform.position.z - ElectricsCommon.QiTa_ReYuans[t].transform.position.z) * (transform.position.z - ElectricsCommon.QiTa_ReYuans[t].transform.position.z));
                if (lenth < min)
                {
                    min = lenth;
                    iIndexTemp = t;
                }
            }
        }
        // The target falls off inversely with distance. For example, a distance of 0.032 with
        // intensity 2 gives 0.064/0.032*2 = 4, which maps to 4/4.5*100 ≈ 88.9. With no qualifying
        // source, fTemp stays 0 and is then floored to 20.
        if (iIndexTemp != -1)
            fTemp = 0.064f / min * ElectricsCommon.QiTa_ReYuans[iIndexTemp].GetComponent<_QiTa_ReYuan_S>().Spotlight.intensity;//距离越远温度越低，距离越近温度越高
        if (fTemp > 4.5f)
            fTemp = 4.5f;
        // Maps the clamped 0 to 4.5 range onto 0 to 100 degrees, with a floor of 20.
        fTemp = fTemp / 4.5f * 100;
        if (fTemp < 20)
            fTemp = 20;
        // Exponential approach scaled by frame time. At dt ≈ 0.0167, going from 20 toward 88.9
        // moves the temperature about 0.38 in that frame.
        fWendu += (fTemp - fWendu) * 0.333f * Time.deltaTime;//温度向目标温度靠近

        //显示温度水银高度
        gmeShuiZhu.transform.localScale = new Vector3(1, (fWendu + 10) * 16.85f / 60, 1);
        // The cell is added while the temperature is at or above 41 and removed below it, so the
        // switch point is the same in both directions.
        if (fWendu >= 41)//温度达到时接通
            RunElectrics.Circuit.AddCell(cells);
        else
            RunElectrics.Circuit.RemoveCell(cells);
        SetParamText();
        SetShowParam(isShowParam);

        //BL值的更新
        for (int i = 0; i < LabProgram.BLs.Count; i++)
        {
            // An ordinal prefix test followed by an exact suffix comparison ensures that only this
            // controller's four entries are updated. Current, voltage and power are reported as
            // absolute values.
            if (!LabProgram.BLs[i].name.StartsWith(labObj.showName, System.StringComparison.Ordinal))
                continue;
            string strSuffix = LabProgram.BLs[i].name.Substring(labObj.showName.Length);
            if (strSuffix == "内阻")
                LabProgram.BLs[i].strValue = resistance.ToString();
            else if (strSuffix == "显示电流")
                LabProgram.BLs[i].strValue = Mathf.Abs(cells[0].i).ToString();
            else if (strSuffix == "显示电压")
                LabProgram.BLs[i].strValue = Mathf.Abs(cells[0].u).ToString();
            else if (strSuffix == "显示功率")
                LabProgram.BLs[i].strValue = Mathf.Abs(cells[0].i * cells[0].i * resistance).ToString();
        }
    }

    protected override void SetParamText()
    {
        string strText = "内阻" + resistance + "欧姆";
        SetParamText(strText);
    }

    #region 子菜单参数设置
    /// <summary>
    /// The panel rows are name, resistance and display flag, in that order. ApplyPropertyPanel
    /// reads them back by position, so the two methods must stay in step.
    /// </summary>
    protected override void SetPropertyPanel()
    {
        Lab3D.propertySets.Clear();//清理上一组的所有属性
        Lab3D.rectPropertyRect = new Rect(0.0f, 0.0f, 230, 130);
        Lab3D.isPropertySetsFormHasBLButton = true;

        PropertySet ps = new PropertySet();
        ps.strName = "部件名称";
        ps.strEnd = "";
        ps.strType = "string";
        ps.strPlaceholder = "";
        ps.strProperty = labObj.showName;
        ps.isStrCannotEmpty = true;
        ps.isNameOrder = true;
        Lab3D.propertySets.Add(ps);

        ps = new PropertySet();
        ps.strName = "电阻";
        ps.strEnd = "Ω";
        ps.strType = "int";
        ps.strPlaceholder = "";
        ps.fProperty = resistance;
        ps.isStrCannotEmpty = true;
        // Resistance is bounded to the range 0 to float.MaxValue, inclusive at both ends.
        ps.isdMinMax = true;
        ps.dmin = 0;
        ps.isdminInclude = true;
        ps.dmax = float.MaxValue;
        ps.isdmaxInclude = true;
        Lab3D.propertySets.Add(ps);

        ps = new PropertySet();
        ps.strName = "参数展示";//是否展示电阻数据
        ps.strType = "bool";//bool表示一个勾选框
        ps.bProperty = isShowParam;
        Lab3D.propertySets.Add(ps);
    }

    protected override void ApplyPropertyPanel()
    {
        int i = 0;
        labObj.showName = Lab3D.propertySets[i++].strProperty;
        resistance = Lab3D.propertySets[i++].fProperty;
        isShowParam = Lab3D.propertySets[i++].bProperty;
        SetParamText();
        SetShowParam(isShowParam);
        // The cell is updated only if it exists. The name, resistance field and display text are
        // applied regardless.
        if (cells.Length == 0)
            return;
        cells[0].r = resistance;
        cells[0].value = resistance;
    }

    #endregion
}
