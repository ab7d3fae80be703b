/*
 * Models a board of four separate wire resistors, where each wire's metal, width and length set
 * its resistance as resistivity × length ÷ (π × (width/2)²). The same values also drive the 3D
 * model and its labels. InitCircuit builds eight nodes and four resistor cells from default wires
 * and appends those wires to labObj's lists. Start then reloads the wires from those lists, so
 * whatever they hold at that point replaces the defaults. SetPropertyPanel lists thirteen editable
 * rows; ApplyPropertyPanel reads them back in the same order, stores them in labObj, and calls
 * UpdateAllWire, which refreshes the visuals and writes each new resistance into its cell.
 */
using UnityEngine;

// 电阻
public class _DianZu_DianZuSiShiYanBan_S : ElectricsDevice
{
    // 输出元件变量
    public GameObject gmeCyA;
    public GameObject gmeCyB;
    public GameObject gmeCyC;
    public GameObject gmeCyD;
    /// <summary>
    /// Label groups per wire A–D: the plain objects show the metal name, the _S objects the width
    /// with 毫米 appended, and the _L objects the length with 米 appended; UpdateAllWire also slides
    /// each _L label along x by the wire length.
    /// </summary>
    public GameObject gmeTextA;
    public GameObject gmeTextB;
    public GameObject gmeTextC;
    public GameObject gmeTextD;
    public GameObject gmeTextA_S;
    public GameObject gmeTextB_S;
    public GameObject gmeTextC_S;
    public GameObject gmeTextD_S;
    public GameObject gmeTextA_L;
    public GameObject gmeTextB_L;
    public GameObject gmeTextC_L;
    public GameObject gmeTextD_L;
    public GameObject gmeTerminal_1B;
    public GameObject gmeTerminal_2B;
    public GameObject gmeTerminal_3B;
    public GameObject gmeTerminal_4B;
    /// <summary>
    /// One binding post per wire; UpdateAllWire moves each to x = -0.5 + L, the far end of its
    /// wire.
    /// </summary>
    public GameObject gmeJieXianZhu001;
    public GameObject gmeJieXianZhu003;
    public GameObject gmeJieXianZhu005;
    public GameObject gmeJieXianZhu007;
    /// <summary>
    /// Wire bodies, scaled and placed by UpdateAllWire from width and length, with their material
    /// chosen by metal name.
    /// </summary>
    public GameObject gmeCySi_A;
    public GameObject gmeCySi_B;
    public GameObject gmeCySi_C;
    public GameObject gmeCySi_D;

    private string strJSA, strJSB, strJSC, strJSD;

    // 电阻率
    private static class DaoDianLv
    {
        // 名称
        private static string[] strName = new string[12];
        // 电阻率
        private static float[] fP = new float[12];
        /// <summary>
        /// Fills the two parallel arrays that getPByName searches, so it has to run before any
        /// lookup. Before it runs, every name slot is null, and a lookup of a real name finds no
        /// match and returns 0. Calling it again rewrites the same values.
        /// </summary>
        public static void Init()
        {
            strName[0] = "银";
            fP[0] = 1.65E-8f;

            strName[1] = "铜";
            fP[1] = 1.75E-8f;

            strName[2] = "金";
            fP[2] = 2.40E-8f;

            strName[3] = "铝";
            fP[3] = 2.83E-8f;

            strName[4] = "钼";
            fP[4] = 5.48E-8f;

            strName[5] = "钨";
            fP[5] = 9.78E-8f;

            strName[6] = "锌";
            fP[6] = 2.22E-7f;

            strName[7] = "铁";
            fP[7] = 9.6E-7f;

            strName[8] = "铂";
            fP[8] = 4.4E-7f;

            strName[9] = "锡";
            fP[9] = 1.0E-6f;

            strName[10] = "铬";
            fP[10] = 1.4E-6f;

            strName[11] = "锰";
            fP[11] = 1.6E-6f;
        }
        /// <summary>
        /// Linear search by exact string match, so the first matching slot wins. A name missing
        /// from the table, or null once Init has run, returns 0, which in turn makes getResistance
        /// return 0. An argument that is not a string makes the cast throw.
        /// </summary>
        public static float getPByName(object sName)
        {
            // The bound equals the array size, so adding a metal means growing both arrays and
            // this count together.
            for (int i = 0; i < 12; i++)
            {
                if (strName[i] == (string)sName)
                {
                    return fP[i];
                }
            }
            return 0;
        }
    }

    // 金属丝
    private class Jss
    {
        public string strName;  // 金属丝名
        /// <summary>
        /// Resistivity copied from DaoDianLv. It does not follow strName by itself, so every place
        /// that changes strName calls getPByName right after.
        /// </summary>
        public float P;
        /// <summary>
        /// Measured in metres, as the labels show, and used unscaled in getResistance.
        /// </summary>
        public float L;         // 长
        /// <summary>
        /// Measured in millimetres and treated as the diameter in getResistance; the model's
        /// thickness scales with it too.
        /// </summary>
        public float R;         // 宽

        public float getResistance()
        {
            // The diameter is halved and converted from mm to m before squaring. Example for tin
            // (P = 1.0E-6) with L = 0.5 and R = 0.2: radius 1E-4 m, squared 1E-8, result 5E-7 /
            // (π·1E-8) ≈ 15.9. The panel allows R = 0, which makes the divisor 0, so the float
            // result becomes infinity.
            return P * L / (Mathf.PI * Mathf.Pow(R * 0.5f * 0.001f, 2));
        }
    }
    /// <summary>
    /// The four wires. Index k lines up with cells[k], the display objects A–D, strDates[k] and
    /// floatDates[2k], [2k+1].
    /// </summary>
    private Jss[] jss;

    protected override void InitCircuit()
    {
        // Two nodes per resistor, used as pairs (0,1), (2,3), (4,5), (6,7); no node is shared by
        // two cells here.
        nodes = new Lab.Electrics.Kernel.CircuitNode[8];
        for (int i = 0; i < nodes.Length; i++)
        {
            nodes[i] = new Lab.Electrics.Kernel.CircuitNode();
        }

        // Has to come before the getPByName calls below, or every P would be 0.
        DaoDianLv.Init();

        jss = new Jss[4];

        // The defaults differ from jss[0] in one property each: jss[1] doubles the length, jss[2]
        // doubles the width, and jss[3] uses platinum instead of tin.
        jss[0] = new Jss() {
            strName = "锡",
            L = 0.5f,
            R = 0.2f
        };

        jss[1] = new Jss()
        {
            strName = "锡",
            L = 1.0f,
            R = 0.2f
        };

        jss[2] = new Jss()
        {
            strName = "锡",
            L = 0.5f,
            R = 0.4f
        };

        jss[3] = new Jss()
        {
            strName = "铂",
            L = 0.5f,
            R = 0.2f
        };

        // P is set only after the names, since the lookup reads strName.
        jss[0].P = DaoDianLv.getPByName(jss[0].strName);
        jss[1].P = DaoDianLv.getPByName(jss[1].strName);
        jss[2].P = DaoDianLv.getPByName(jss[2].strName);
        jss[3].P = DaoDianLv.getPByName(jss[3].strName);


        cells = new Lab.Electrics.Kernel.CircuitCell[4];


        // Resistances at these defaults: jss[0] ≈ 15.9; jss[1] ≈ 31.8, twice the length; jss[2] ≈
        // 3.98, twice the width and a quarter of that; jss[3] ≈ 7.0, from 4.4E-7 × 0.5 ÷ (π·1E-8).
        cells[0] = new Lab.Electrics.Kernel.CircuitCell(
             nodes[0],
             nodes[1],
             Lab.Electrics.Kernel.CircuitCellType.R,
             0,
             jss[0].getResistance()
         );

        cells[1] = new Lab.Electrics.Kernel.CircuitCell(
             nodes[2],
             nodes[3],
             Lab.Electrics.Kernel.CircuitCellType.R,
             0,
             jss[1].getResistance()
         );

        cells[2] = new Lab.Electrics.Kernel.CircuitCell(
             nodes[4],
             nodes[5],
             Lab.Electrics.Kernel.CircuitCellType.R,
             0,
             jss[2].getResistance()
         );

        cells[3] = new Lab.Electrics.Kernel.CircuitCell(
             nodes[6],
             nodes[7],
             Lab.Electrics.Kernel.CircuitCellType.R,
             0,
             jss[3].getResistance()
         );

        // Registers all four cells with the shared circuit in one call.
        RunElectrics.Circuit.AddCell(cells);

        // Runs before labObj's lists are filled; it reads only jss, cells and the display objects,
        // which are all ready by now.
        UpdateAllWire();

        // Appends in the layout that Start and ApplyPropertyPanel index into: strDates[k] holds
        // wire k's metal, floatDates[2k] its width, floatDates[2k+1] its length. Those reads start
        // at index 0, so they match these entries only when the lists are empty at this point.
        labObj.strDates.Add(jss[0].strName);
        labObj.floatDates.Add(jss[0].R);
        labObj.floatDates.Add(jss[0].L);

        labObj.strDates.Add(jss[1].strName);
        labObj.floatDates.Add(jss[1].R);
        labObj.floatDates.Add(jss[1].L);

        labObj.strDates.Add(jss[2].strName);
        labObj.floatDates.Add(jss[2].R);
        labObj.floatDates.Add(jss[2].L);

        labObj.strDates.Add(jss[3].strName);
        labObj.floatDates.Add(jss[3].R);
        labObj.floatDates.Add(jss[3].L);




        // 右键菜单
        labObj.labMenu = new LabMenu();

        labObj.isMenuEnable = true;
        labObj.labMenu.menuPosition = new Vector3(30, 30, 0);

        // iCount equals the two entries in strMenu and in iMenuState.
        labObj.labMenu.strMenu = new string[] { "删除", "设置电阻" };
        labObj.labMenu.iCount = 2;

        labObj.labMenu.iMenuState = new int[] { 2, 2 };
        labObj.labMenu.isShowing = false;

        labObj.settingDialogName = "SETTING_DIALOG";

        // Keeps the text after the last underscore of the object name. For "X_3", LastIndexOf
        // gives 1, the substring starts at 2 with length 3 - 1 - 1 = 1, giving "电阻3". With no
        // underscore, LastIndexOf is -1 and the whole name is kept.
        labObj.showName = "电阻" + labObj.name.Substring(
                    labObj.name.LastIndexOf("_") + 1,
                    labObj.name.Length - labObj.name.LastIndexOf("_") - 1
         );
    }

    /// <summary>
    /// Runs base.Start first, then reloads all four wires from labObj's lists in the InitCircuit
    /// layout, so values present there now replace the defaults. P is looked up again because the
    /// metal may differ, and UpdateAllWire then pushes the result to the visuals and cells.
    /// </summary>
    public override void Start()
    {
        base.Start();

        jss[0].strName = labObj.strDates[0];
        jss[0].L = labObj.floatDates[1];
        jss[0].R = labObj.floatDates[0];

        jss[1].strName = labObj.strDates[1];
        jss[1].L = labObj.floatDates[3];
        jss[1].R = labObj.floatDates[2];

        jss[2].strName = labObj.strDates[2];
        jss[2].L = labObj.floatDates[5];
        jss[2].R = labObj.floatDates[4];

        jss[3].strName = labObj.strDates[3];
        jss[3].L = labObj.floatDates[7];
        jss[3].R = labObj.floatDates[6];



        jss[0].P = DaoDianLv.getPByName(jss[0].strName);
        jss[1].P = DaoDianLv.getPByName(jss[1].strName);
        jss[2].P = DaoDianLv.getPByName(jss[2].strName);
        jss[3].P = DaoDianLv.getPByName(jss[3].strName);

        UpdateAllWire();
    }

    protected override void AfterCircuitUpdate()
    {
    }

    /// <summary>
    /// Repeats one block per wire A–D. Each block sets the three labels, sizes the base disc and
    /// the wire from width and length, picks a material by metal name, moves the length label and
    /// binding post, and ends by recomputing each cell's resistance. Rows differ only in height:
    /// 0.28, 0.23, 0.18, 0.13. Callers refresh P first, because getResistance reads it.
    /// </summary>
    private void UpdateAllWire()
    {
        gmeTextA.GetComponent<UnityEngine.UI.Text>().text = "电阻" + jss[0].strName;
        gmeTextA_S.GetComponent<UnityEngine.UI.Text>().text = jss[0].R + "毫米";
        gmeTextA_L.GetComponent<UnityEngine.UI.Text>().text = jss[0].L + "米";

        // Disc diameter follows the width; the default 0.2 gives x and z scale 0.006.
        gmeCyA.transform.localScale = new Vector3(jss[0].R * 0.03f, 0.005f, jss[0].R * 0.03f);
        // Thickness follows the width and y scale follows the length, so a 1.0 m wire gets y scale
        // 0.5.
        gmeCySi_A.transform.localScale = new Vector3(jss[0].R * 0.005f, jss[0].L * 0.5f, jss[0].R * 0.005f);
        // Centre at L/2 - 0.5 keeps the wire's start fixed at x = -0.5. For L = 0.5 the centre is
        // -0.25 and the far end 0; for L = 0 the wire shrinks to a point at -0.5.
        gmeCySi_A.transform.localPosition = new Vector3((jss[0].L * 0.5f - 0.5f), 0.28f, -0.019f);

        // 改变颜色
        if (jss[0].strName == "银")
        {
            gmeCySi_A.GetComponent<Renderer>().material = Resources.Load("Materials/银") as Material;
        }
        else if (jss[0].strName == "金")
        {
            gmeCySi_A.GetComponent<Renderer>().material = Resources.Load("Materials/金") as Material;
        }
        else if (jss[0].strName == "铜")
        {
            gmeCySi_A.GetComponent<Renderer>().material = Resources.Load("Materials/铜") as Material;
        }
        else if (jss[0].strName == "钼")
        {
            gmeCySi_A.GetComponent<Renderer>().material = Resources.Load("Materials/钼") as Material;
        }
        else if (jss[0].strName == "铂")
        {
            gmeCySi_A.GetComponent<Renderer>().material = Resources.Load("Materials/铂") as Material;
        }
        else
        {
            // Only 银, 金, 铜, 钼 and 铂 get their own material here; every other metal, including the
            // default 锡, falls through to DEFAULT.
            gmeCySi_A.GetComponent<Renderer>().material = Resources.Load("Materials/DEFAULT") as Material;
        }

        // The label's x is set to L, so it moves with the wire's far end.
        gmeTextA_L.GetComponent<RectTransform>().anchoredPosition = new Vector2(jss[0].L, -0.02385944f);
        // 改变连接柱位置
        gmeJieXianZhu001.transform.localPosition = new Vector3(-0.5f + jss[0].L, 0.28f, -0.0215f);


        gmeTextB.GetComponent<UnityEngine.UI.Text>().text = "电阻" + jss[1].strName;
        gmeTextB_S.GetComponent<UnityEngine.UI.Text>().text = jss[1].R + "毫米";
        gmeTextB_L.GetComponent<UnityEngine.UI.Text>().text = jss[1].L + "米";

        gmeCyB.transform.localScale = new Vector3(jss[1].R * 0.03f, 0.005f, jss[1].R * 0.03f);
        gmeCySi_B.transform.localScale = new Vector3(jss[1].R * 0.005f, jss[1].L * 0.5f, jss[1].R * 0.005f);
        // Same layout as wire A, one row lower at 0.23.
        gmeCySi_B.transform.localPosition = new Vector3((jss[1].L * 0.5f - 0.5f), 0.23f, -0.019f);

        if (jss[1].strName == "银")
        {
            gmeCySi_B.GetComponent<Renderer>().material = Resources.Load("Materials/银") as Material;
        }
        else if (jss[1].strName == "金")
        {
            gmeCySi_B.GetComponent<Renderer>().material = Resources.Load("Materials/金") as Material;
        }
        else if (jss[1].strName == "铜")
        {
            gmeCySi_B.GetComponent<Renderer>().material = Resources.Load("Materials/铜") as Material;
        }
        else if (jss[1].strName == "钼")
        {
            gmeCySi_B.GetComponent<Renderer>().material = Resources.Load("Materials/钼") as Material;
        }
        else if (jss[1].strName == "铂")
        {
            gmeCySi_B.GetComponent<Renderer>().material = Resources.Load("Materials/铂") as Material;
        }
        else
        {
            gmeCySi_B.GetComponent<Renderer>().material = Resources.Load("Materials/DEFAULT") as Material;
        }

        gmeTextB_L.GetComponent<RectTransform>().anchoredPosition = new Vector2(jss[1].L, -0.0738956827f);
        gmeJieXianZhu003.transform.localPosition = new Vector3(-0.5f + jss[1].L, 0.23f, -0.0215f);


        gmeTextC.GetComponent<UnityEngine.UI.Text>().text = "电阻" + jss[2].strName;
        gmeTextC_S.GetComponent<UnityEngine.UI.Text>().text = jss[2].R + "毫米";
        gmeTextC_L.GetComponent<UnityEngine.UI.Text>().text = jss[2].L + "米";

        gmeCyC.transform.localScale = new Vector3(jss[2].R * 0.03f, 0.005f, jss[2].R * 0.03f);
        gmeCySi_C.transform.localScale = new Vector3(jss[2].R * 0.005f, jss[2].L * 0.5f, jss[2].R * 0.005f);
        // Same layout again at row height 0.18.
        gmeCySi_C.transform.localPosition = new Vector3((jss[2].L * 0.5f - 0.5f), 0.18f, -0.019f);

        if (jss[2].strName == "银")
        {
            gmeCySi_C.GetComponent<Renderer>().material = Resources.Load("Materials/银") as Material;
        }
        else if (jss[2].strName == "金")
        {
            gmeCySi_C.GetComponent<Renderer>().material = Resources.Load("Materials/金") as Material;
        }
        else if (jss[2].strName == "铜")
        {
            gmeCySi_C.GetComponent<Renderer>().material = Resources.Load("Materials/铜") as Material;
        }
        else if (jss[2].strName == "钼")
        {
            gmeCySi_C.GetComponent<Renderer>().material = Resources.Load("Materials/钼") as Material;
        }
        else if (jss[2].strName == "铂")
        {
            gmeCySi_C.GetComponent<Renderer>().material = Resources.Load("Materials/铂") as Material;
        }
        else
        {
            gmeCySi_C.GetComponent<Renderer>().material = Resources.Load("Materials/DEFAULT") as Material;
        }

        gmeTextC_L.GetComponent<RectTransform>().anchoredPosition = new Vector2(jss[2].L, -0.1231259f);
        gmeJieXianZhu005.transform.localPosition = new Vector3(-0.5f + jss[2].L, 0.18f, -0.0215f);


        gmeTextD.GetComponent<UnityEngine.UI.Text>().text = "电阻" + jss[3].strName;
        gmeTextD_S.GetComponent<UnityEngine.UI.Text>().text = jss[3].R + "毫米";
        gmeTextD_L.GetComponent<UnityEngine.UI.Text>().text = jss[3].L + "米";

        gmeCyD.transform.localScale = new Vector3(jss[3].R * 0.03f, 0.005f, jss[3].R * 0.03f);
        gmeCySi_D.transform.localScale = new Vector3(jss[3].R * 0.005f, jss[3].L * 0.5f, jss[3].R * 0.005f);
        // Same layout at the lowest row, 0.13.
        gmeCySi_D.transform.localPosition = new Vector3((jss[3].L * 0.5f - 0.5f), 0.13f, -0.019f);

        if (jss[3].strName == "银")
        {
            gmeCySi_D.GetComponent<Renderer>().material = Resources.Load("Materials/银") as Material;
        }
        else if (jss[3].strName == "金")
        {
            gmeCySi_D.GetComponent<Renderer>().material = Resources.Load("Materials/金") as Material;
        }
        else if (jss[3].strName == "铜")
        {
            gmeCySi_D.GetComponent<Renderer>().material = Resources.Load("Materials/铜") as Material;
        }
        else if (jss[3].strName == "钼")
        {
            gmeCySi_D.GetComponent<Renderer>().material = Resources.Load("Materials/钼") as Material;
        }
        else if (jss[3].strName == "铂")
        {
            gmeCySi_D.GetComponent<Renderer>().material = Resources.Load("Materials/铂") as Material;
        }
        else
        {
            gmeCySi_D.GetComponent<Renderer>().material = Resources.Load("Materials/DEFAULT") as Material;
        }

        gmeTextD_L.GetComponent<RectTransform>().anchoredPosition = new Vector2(jss[3].L, -0.1739682f);
        gmeJieXianZhu007.transform.localPosition = new Vector3(-0.5f + jss[3].L, 0.13f, -0.0215f);



        // 更改电阻
        cells[0].r = jss[0].getResistance();
        // value receives the same number as r. Both are rewritten for all four cells on every
        // call, so a changed metal, width or length reaches the circuit only through this method.
        cells[0].value = cells[0].r;

        cells[1].r = jss[1].getResistance();
        cells[1].value = cells[1].r;

        cells[2].r = jss[2].getResistance();
        cells[2].value = cells[2].r;

        cells[3].r = jss[3].getResistance();
        cells[3].value = cells[3].r;
    }

    private void XiuFu()
    {
    }

    /// <summary>
    /// Rebuilds the shared Lab3D panel from an empty list: one name row, then three rows per wire
    /// in the order metal, width, length, thirteen rows in all. ApplyPropertyPanel reads them back
    /// purely by position, so the order here and there has to stay the same.
    /// </summary>
    protected override void SetPropertyPanel()
    {
        Lab3D.propertySets.Clear();

        Lab3D.rectPropertyRect = new Rect(0, 0, 230, 230);


        PropertySet propertySet;



        propertySet = new PropertySet();
        // Name row, filled from showName; isStrCannotEmpty marks it as not allowed to be empty.
        propertySet.strName = "NAME_LABEL";
        propertySet.strType = "TEXT_TYPE";
        propertySet.strProperty = labObj.showName;
        propertySet.strPlaceholder = "";
        propertySet.strEnd = "";
        propertySet.isStrCannotEmpty = true;
        propertySet.isNameOrder = true;
        Lab3D.propertySets.Add(propertySet);



        // All eleven dropdown metals exist in DaoDianLv, so any choice made here gives a nonzero
        // P; the table's 铁 entry is not offered.
        propertySet = new PropertySet();
        propertySet.strName = "材料";
        propertySet.strType = "下拉列表";
        propertySet.strProperty = jss[0].strName;
        propertySet.strPlaceholder = "";
        propertySet.strEnd = "";
        propertySet.dropdownLists.Add("银");
        propertySet.dropdownLists.Add("铜");
        propertySet.dropdownLists.Add("金");
        propertySet.dropdownLists.Add("铝");
        propertySet.dropdownLists.Add("钼");
        propertySet.dropdownLists.Add("钨");
        propertySet.dropdownLists.Add("锌");
        propertySet.dropdownLists.Add("铂");
        propertySet.dropdownLists.Add("锡");
        propertySet.dropdownLists.Add("铬");
        propertySet.dropdownLists.Add("锰");
        propertySet.isCanInit = true;
        // Init values for each wire's rows repeat that wire's defaults from InitCircuit.
        propertySet.strInitProperty = "锡";
        Lab3D.propertySets.Add(propertySet);

        propertySet = new PropertySet();
        propertySet.strName = "宽";
        propertySet.strType = "浮点型";
        propertySet.fProperty = jss[0].R;
        propertySet.fInitProperty = 0.2f;
        propertySet.strPlaceholder = "";
        propertySet.strEnd = "毫米";
        // Width accepted from 0 to 1 with both ends included; every width and length row uses
        // these same bounds.
        propertySet.dmin = 0.0d;
        propertySet.isdminInclude = true;
        propertySet.dmax = 1.0d;
        propertySet.isdmaxInclude = true;
        propertySet.isdMinMax = true;
        propertySet.isStrCannotEmpty = true;
        propertySet.isCanInit = true;
        Lab3D.propertySets.Add(propertySet);

        propertySet = new PropertySet();
        propertySet.strName = "长";
        propertySet.strType = "浮点型";
        propertySet.fProperty = jss[0].L;
        propertySet.fInitProperty = 0.5f;
        propertySet.strPlaceholder = "";
        propertySet.strEnd = "米";
        propertySet.dmin = 0.0d;
        propertySet.isdminInclude = true;
        propertySet.dmax = 1.0d;
        propertySet.isdmaxInclude = true;
        propertySet.isdMinMax = true;
        propertySet.isStrCannotEmpty = true;
        propertySet.isCanInit = true;
        Lab3D.propertySets.Add(propertySet);




        propertySet = new PropertySet();
        propertySet.strName = "材料";
        propertySet.strType = "下拉列表";
        propertySet.strProperty = jss[1].strName;
        propertySet.strPlaceholder = "";
        propertySet.strEnd = "";
        propertySet.dropdownLists.Add("银");
        propertySet.dropdownLists.Add("铜");
        propertySet.dropdownLists.Add("金");
        propertySet.dropdownLists.Add("铝");
        propertySet.dropdownLists.Add("钼");
        propertySet.dropdownLists.Add("钨");
        propertySet.dropdownLists.Add("锌");
        propertySet.dropdownLists.Add("铂");
        propertySet.dropdownLists.Add("锡");
        propertySet.dropdownLists.Add("铬");
        propertySet.dropdownLists.Add("锰");
        propertySet.isCanInit = true;
        propertySet.strInitProperty = "锡";
        Lab3D.propertySets.Add(propertySet);

        propertySet = new PropertySet();
        propertySet.strName = "宽";
        propertySet.strType = "浮点型";
        propertySet.fProperty = jss[1].R;
        propertySet.fInitProperty = 0.2f;
        propertySet.strPlaceholder = "";
        propertySet.strEnd = "毫米";
        propertySet.dmin = 0.0d;
        propertySet.isdminInclude = true;
        propertySet.dmax = 1.0d;
        propertySet.isdmaxInclude = true;
        propertySet.isdMinMax = true;
        propertySet.isStrCannotEmpty = true;
        propertySet.isCanInit = true;
        Lab3D.propertySets.Add(propertySet);

        propertySet = new PropertySet();
        propertySet.strName = "长";
        propertySet.strType = "浮点型";
        propertySet.fProperty = jss[1].L;
        // Init length 1.0 matches jss[1]'s default, the only wire longer than 0.5.
        propertySet.fInitProperty = 1.0f;
        propertySet.strPlaceholder = "";
        propertySet.strEnd = "米";
        propertySet.dmin = 0.0d;
        propertySet.isdminInclude = true;
        propertySet.dmax = 1.0d;
        propertySet.isdmaxInclude = true;
        propertySet.isdMinMax = true;
        propertySet.isStrCannotEmpty = true;
        propertySet.isCanInit = true;
        Lab3D.propertySets.Add(propertySet);




        propertySet = new PropertySet();
        propertySet.strName = "材料";
        propertySet.strType = "下拉列表";
        propertySet.strProperty = jss[2].strName;
        propertySet.strPlaceholder = "";
        propertySet.strEnd = "";
        propertySet.dropdownLists.Add("银");
        propertySet.dropdownLists.Add("铜");
        propertySet.dropdownLists.Add("金");
        propertySet.dropdownLists.Add("铝");
        propertySet.dropdownLists.Add("钼");
        propertySet.dropdownLists.Add("钨");
        propertySet.dropdownLists.Add("锌");
        propertySet.dropdownLists.Add("铂");
        propertySet.dropdownLists.Add("锡");
        propertySet.dropdownLists.Add("铬");
        propertySet.dropdownLists.Add("锰");
        propertySet.isCanInit = true;
        propertySet.strInitProperty = "锡";
        Lab3D.propertySets.Add(propertySet);

        propertySet = new PropertySet();
        propertySet.strName = "宽";
        propertySet.strType = "浮点型";
        propertySet.fProperty = jss[2].R;
        // Init width 0.4 matches jss[2]'s default.
        propertySet.fInitProperty = 0.4f;
        propertySet.strPlaceholder = "";
        propertySet.strEnd = "毫米";
        propertySet.dmin = 0.0d;
        propertySet.isdminInclude = true;
        propertySet.dmax = 1.0d;
        propertySet.isdmaxInclude = true;
        propertySet.isdMinMax = true;
        propertySet.isStrCannotEmpty = true;
        propertySet.isCanInit = true;
        Lab3D.propertySets.Add(propertySet);

        propertySet = new PropertySet();
        propertySet.strName = "长";
        propertySet.strType = "浮点型";
        propertySet.fProperty = jss[2].L;
        propertySet.fInitProperty = 0.5f;
        propertySet.strPlaceholder = "";
        propertySet.strEnd = "米";
        propertySet.dmin = 0.0d;
        propertySet.isdminInclude = true;
        propertySet.dmax = 1.0d;
        propertySet.isdmaxInclude = true;
        propertySet.isdMinMax = true;
        propertySet.isStrCannotEmpty = true;
        propertySet.isCanInit = true;
        Lab3D.propertySets.Add(propertySet);





        propertySet = new PropertySet();
        propertySet.strName = "材料";
        propertySet.strType = "下拉列表";
        propertySet.strProperty = jss[3].strName;
        propertySet.strPlaceholder = "";
        propertySet.strEnd = "";
        propertySet.dropdownLists.Add("银");
        propertySet.dropdownLists.Add("铜");
        propertySet.dropdownLists.Add("金");
        propertySet.dropdownLists.Add("铝");
        propertySet.dropdownLists.Add("钼");
        propertySet.dropdownLists.Add("钨");
        propertySet.dropdownLists.Add("锌");
        propertySet.dropdownLists.Add("铂");
        propertySet.dropdownLists.Add("锡");
        propertySet.dropdownLists.Add("铬");
        propertySet.dropdownLists.Add("锰");
        propertySet.isCanInit = true;
        // Init metal 铂 matches jss[3]'s default; the other three wires default to 锡.
        propertySet.strInitProperty = "铂";
        Lab3D.propertySets.Add(propertySet);

        propertySet = new PropertySet();
        propertySet.strName = "宽";
        propertySet.strType = "浮点型";
        propertySet.fProperty = jss[3].R;
        propertySet.fInitProperty = 0.2f;
        propertySet.strPlaceholder = "";
        propertySet.strEnd = "毫米";
        propertySet.dmin = 0.0d;
        propertySet.isdminInclude = true;
        propertySet.dmax = 1.0d;
        propertySet.isdmaxInclude = true;
        propertySet.isdMinMax = true;
        propertySet.isStrCannotEmpty = true;
        propertySet.isCanInit = true;
        Lab3D.propertySets.Add(propertySet);

        propertySet = new PropertySet();
        propertySet.strName = "长";
        propertySet.strType = "浮点型";
        propertySet.fProperty = jss[3].L;
        propertySet.fInitProperty = 0.5f;
        propertySet.strPlaceholder = "";
        propertySet.strEnd = "米";
        propertySet.dmin = 0.0d;
        propertySet.isdminInclude = true;
        propertySet.dmax = 1.0d;
        propertySet.isdmaxInclude = true;
        propertySet.isdMinMax = true;
        propertySet.isStrCannotEmpty = true;
        propertySet.isCanInit = true;
        Lab3D.propertySets.Add(propertySet);




        Lab3D.isPropertySetsFormHasInitButton = true;
    }

    /// <summary>
    /// Reads rows back with a running index in the order SetPropertyPanel added them, so a mismatch
    /// would shift values into the wrong fields. P is refreshed before UpdateAllWire so the new
    /// metals take effect. labObj's slots are then overwritten in place at the indexes InitCircuit
    /// appended, which keeps Start's reads consistent.
    /// </summary>
    protected override void ApplyPropertyPanel()
    {
        int index = 0;

        // Row 0 is the name row; the wires follow from row 1.
        labObj.showName = Lab3D.propertySets[index++].strProperty;

        jss[0].strName = Lab3D.propertySets[index++].strProperty;
        jss[0].R = Lab3D.propertySets[index++].fProperty;
        jss[0].L = Lab3D.propertySets[index++].fProperty;

        jss[1].strName = Lab3D.propertySets[index++].strProperty;
        jss[1].R = Lab3D.propertySets[index++].fProperty;
        jss[1].L = Lab3D.propertySets[index++].fProperty;

        jss[2].strName = Lab3D.propertySets[index++].strProperty;
        jss[2].R = Lab3D.propertySets[index++].fProperty;
        jss[2].L = Lab3D.propertySets[index++].fProperty;

        jss[3].strName = Lab3D.propertySets[index++].strProperty;
        jss[3].R = Lab3D.propertySets[index++].fProperty;
        jss[3].L = Lab3D.propertySets[index++].fProperty;



        // Must run before UpdateAllWire, which computes resistance from P.
        jss[0].P = DaoDianLv.getPByName(jss[0].strName);
        jss[1].P = DaoDianLv.getPByName(jss[1].strName);
        jss[2].P = DaoDianLv.getPByName(jss[2].strName);
        jss[3].P = DaoDianLv.getPByName(jss[3].strName);







        // Same layout as the appends in InitCircuit: metal in strDates[k], width in
        // floatDates[2k], length in floatDates[2k+1].
        labObj.strDates[0] = jss[0].strName;
        labObj.floatDates[0] = jss[0].R;
        labObj.floatDates[1] = jss[0].L;

        labObj.strDates[1] = jss[1].strName;
        labObj.floatDates[2] = jss[1].R;
        labObj.floatDates[3] = jss[1].L;

        labObj.strDates[2] = jss[2].strName;
        labObj.floatDates[4] = jss[2].R;
        labObj.floatDates[5] = jss[2].L;

        labObj.strDates[3] = jss[3].strName;
        labObj.floatDates[6] = jss[3].R;
        labObj.floatDates[7] = jss[3].L;


        UpdateAllWire();

        // Raised only after UpdateAllWire has written the new resistances into the cells.
        RunElectrics.Circuit.hasChanged = true;
    }
}
