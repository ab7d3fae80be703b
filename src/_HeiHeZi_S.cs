/*
 * Sets up a box-shaped lab object whose width, depth and height in centimetres, kept in
 * floatDates, drive its local scale. Awake registers a LabObject in Lab3D.labObjs with a unique
 * short display name, movement limits and a two-entry menu. Start and ApplyPropertyPanel turn the
 * sizes into scale. Update switches the position limits each frame according to boolDates[0].
 * SetPropertyPanel fills Lab3D.propertySets in a fixed order, and ApplyPropertyPanel reads that
 * list back by the same positions.
 */
using UnityEngine;

public class _HeiHeZi_S : MonoBehaviour {
    public LabObject labObj;

    void Awake() {
        labObj = new LabObject();
        labObj.gmeObj = gameObject;
        // ObjNameNO is read and then incremented here, so the display name below uses ObjNameNO -
        // 1. For example, if it was 5, the object is named "_HeiHeZi_S5" and the first candidate
        // display name is "H5".
        gameObject.name = "_HeiHeZi_S" + Lab3D.ObjNameNO++;
        labObj.name = gameObject.name;

        int nameOffset = 0;
        labObj.showName = "H" + (Lab3D.ObjNameNO - 1 + nameOffset);
        for (int i = 0; i < Lab3D.labObjs.Count; i++) {
            if (Lab3D.labObjs[i] == labObj) {
                continue;
            }
            if (labObj.showName == Lab3D.labObjs[i].showName) {
                nameOffset++;
                labObj.showName = "H" + (Lab3D.ObjNameNO - 1 + nameOffset);
                // On a clash, the next number is tried and the scan restarts from index 0, because
                // the loop's i++ turns -1 into 0. The name is only kept once no other object has
                // it. If "H5" is taken, "H6" is checked against every object again.
                i = -1;
            }
        }
        labObj.parentName = "";
        labObj.prefabName = "_HeiHeZi_S";
        labObj.type = "_HeiHeZi_S";
        labObj.position0 = transform.position;
        labObj.eulerAngles0 = transform.eulerAngles;
        labObj.scale0 = transform.localScale;
        labObj.isCastShadows = true;
        labObj.isRigidbody = false;
        labObj.isSeparateXZ = false;
        labObj.limitPXType = 2;
        labObj.limitPYType = 2;
        labObj.limitPZType = 2;
        labObj.limitEXType = 1;
        labObj.limitEYType = 1;
        labObj.limitEZType = 1;
        labObj.limitMinPosition = new Vector3(-1.2f, 0f, -0.35f);
        labObj.limitMaxPosition = new Vector3(1.2f, 1.0f, 0.35f);
        labObj.limitMinEulerAngles = Vector3.zero;
        labObj.limitVXType = 0;
        labObj.limitVYType = 0;
        labObj.limitVZType = 0;
        // The three sizes in centimetres are width, depth and height, in that order. The defaults
        // 38, 38 and 16 give a scale of (0.76, 0.8, 0.76).
        labObj.floatDates.Add(38);
        labObj.floatDates.Add(38);
        labObj.floatDates.Add(16);
        labObj.boolDates.Add(false);
        labObj.isMenuEnable = true;
        labObj.labMenu = new LabMenu();
        labObj.labMenu.menuPosition = new Vector3(30, 30, 0);
        labObj.labMenu.iCount = 2;
        labObj.labMenu.strMenu = new string[2];
        labObj.labMenu.iMenuState = new int[2];
        labObj.labMenu.isShowing = false;
        labObj.labMenu.strMenu[0] = "自动收起目录";
        labObj.labMenu.iMenuState[0] = 2;
        labObj.labMenu.strMenu[1] = "宽度和深度联动";
        labObj.labMenu.iMenuState[1] = 2;
        labObj.settingDialogName = "PropertySetsForm";
        // Registration comes last, so the duplicate-name scan above runs over the other objects
        // only.
        Lab3D.labObjs.Add(labObj);
    }

    // Use this for initialization
    void Start() {
        // X uses width / 50, Y uses height / 20 and Z uses depth / 50. Note that depth (index 1)
        // maps to Z and height (index 2) maps to Y.
        gameObject.transform.localScale = new Vector3(labObj.floatDates[0] / 50, labObj.floatDates[2] / 20, labObj.floatDates[1] / 50);
    }

    // Update is called once per frame
    void Update() {
        // When the flag is set, every limit type becomes 1 and the minimum position is pinned to
        // where the object stands each frame. Otherwise the fixed box from Awake is restored.
        if (labObj.boolDates[0]) {
            labObj.limitPXType = 1;
            labObj.limitPYType = 1;
            labObj.limitPZType = 1;
            labObj.limitEXType = 1;
            labObj.limitEYType = 1;
            labObj.limitEZType = 1;
            labObj.limitMinPosition = gameObject.transform.position;
        }
        else {
            labObj.limitPXType = 2;
            labObj.limitPYType = 2;
            labObj.limitPZType = 2;
            labObj.limitMinPosition = new Vector3(-1.20f, 0f, -0.35f);
            labObj.limitMaxPosition = new Vector3(1.20f, 1.0f, 0.35f);
        }
        // Rotation is reset every frame, so any turn applied elsewhere lasts at most one frame.
        gameObject.transform.eulerAngles = Vector3.zero;
    }

    public void SetPropertyPanel() {
        PropertySet ps;

        Lab3D.propertySets.Clear();
        Lab3D.rectPropertyRect = new Rect(0, 0, 230, 180);
        Lab3D.isPropertySetsFormHasBLButton = false;

        ps = new PropertySet();
        // The order of the entries added here (name, width, depth, height, toggle) is the contract
        // that ApplyPropertyPanel reads back by index.
        ps.strName = "显示名称";
        ps.strEnd = "";
        ps.strType = "Label";
        ps.strPlaceholder = "";
        ps.strProperty = labObj.showName;
        ps.isStrCannotEmpty = true;
        ps.isNameOrder = true;
        Lab3D.propertySets.Add(ps);

        ps = new PropertySet();
        ps.strName = "宽";
        ps.strEnd = "厘米";
        ps.strType = "Slider";
        ps.strPlaceholder = "";
        ps.fProperty = labObj.floatDates[0];
        ps.isStrCannotEmpty = true;
        ps.isdMinMax = true;
        // The slider bounds are inclusive: width 10–150, depth 10–80, height 5–50 centimetres.
        ps.dmin = 10;
        ps.isdminInclude = true;
        ps.dmax = 150;
        ps.isdmaxInclude = true;
        Lab3D.propertySets.Add(ps);

        ps = new PropertySet();
        ps.strName = "深";
        ps.strEnd = "厘米";
        ps.strType = "Slider";
        ps.strPlaceholder = "";
        ps.fProperty = labObj.floatDates[1];
        ps.isStrCannotEmpty = true;
        ps.isdMinMax = true;
        ps.dmin = 10;
        ps.isdminInclude = true;
        ps.dmax = 80;
        ps.isdmaxInclude = true;
        Lab3D.propertySets.Add(ps);

        ps = new PropertySet();
        ps.strName = "高";
        ps.strEnd = "厘米";
        ps.strType = "Slider";
        ps.strPlaceholder = "";
        ps.fProperty = labObj.floatDates[2];
        ps.isStrCannotEmpty = true;
        ps.isdMinMax = true;
        ps.dmin = 5;
        ps.isdminInclude = true;
        ps.dmax = 50;
        ps.isdmaxInclude = true;
        Lab3D.propertySets.Add(ps);

        ps = new PropertySet();
        ps.strName = "预览圆柱";
        ps.strType = "Toggle";
        ps.bProperty = labObj.boolDates[0];
        Lab3D.propertySets.Add(ps);
    }

    public void ApplyPropertyPanel() {
        int i = 0;
        // This reads by position and needs at least five entries, in the order SetPropertyPanel
        // wrote them. Reordering either method silently swaps the values.
        labObj.showName = Lab3D.propertySets[i++].strProperty;
        labObj.floatDates[0] = Lab3D.propertySets[i++].fProperty;
        labObj.floatDates[1] = Lab3D.propertySets[i++].fProperty;
        labObj.floatDates[2] = Lab3D.propertySets[i++].fProperty;
        labObj.boolDates[0] = Lab3D.propertySets[i++].bProperty;
        // This uses the same formula as Start, so new sizes take effect immediately without
        // waiting for another Start.
        gameObject.transform.localScale = new Vector3(labObj.floatDates[0] / 50, labObj.floatDates[2] / 20, labObj.floatDates[1] / 50);
    }
}
