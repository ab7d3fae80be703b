/*
 * Builds wires from presses on the grid overlay, step by step, storing them in the shared script's
 * `wireObjs` list. The first press looks for an enabled connector at the start cell; if one is
 * found, it appends a new wire with its From side set and shows the cancel button. Later presses
 * act on that last wire. In dotting mode they add a control point; otherwise they attach the To
 * side to a connector at the end cell, or cancel the wire if that cell is the start cell. The grid
 * coordinates and flags are public and are set from outside before each press.
 */
using UnityEngine;
using UnityEngine.UI;

public class ImageWireRect_S : MonoBehaviour {
    
    public _PanelDianLuTuGrid_S script; //脚本
    private float fXGrid_Start;  // 保存鼠标按下时的位置
    private float fYGrid_Start;
    private float fXGrid_End;  // 鼠标当前位置
    private float fYGrid_End;
    /// <summary>
    /// Integer grid cells, compared with connector cells computed from element positions.
    /// </summary>
    public int iXGrid_Start;  // 保存鼠标按下时的位置
    public int iYGrid_Start;
    public int iXGrid_End;  // 鼠标当前位置
    public int iYGrid_End;

    /// <summary>
    /// When true, a press adds a control point instead of trying to finish the wire.
    /// </summary>
    public bool isDotting;  //辅助标记
    public bool isFirstDown;

    private void Start() {
    }

    // 鼠标按下
    public void OnImageWireRectDown() {
        // One-shot gate: the handler runs once and then does nothing until isFirstDown is set true
        // again.
        if (!isFirstDown)
        {
            return;
        }
        isFirstDown = false;
        script.SetWiresUnSelected();
        script.gmePanelMenu.SetActive(false);
        script.gmePanelMenuWire.SetActive(false);
        // A right-button press only clears selection and menus.
        if (UnityEngine.Input.GetMouseButtonDown(1))
        {
            return;
        }
        if (script.isWireCreating == false)
        {
            script.isWireCreating = true;
            //新建线对象
            LabObjectDianLuTu.WireObject labObjWire = new LabObjectDianLuTu.WireObject();
            for (int d = 0; d < script.labObjDianLuTu.elecObjs.Count; d++)
            {
                for (int c = 0; c < script.labObjDianLuTu.elecObjs[d].iJXZCount; c++)
                {
                    if (script.labObjDianLuTu.elecObjs[d].vctJXZ_Enable[c] == false) { continue; }
                    // A connector's cell is the element position plus the connector offset,
                    // truncated to int; for example 3.0 + 1.5 gives column 4.
                    if (iXGrid_Start == (int)(script.labObjDianLuTu.elecObjs[d].position.x + script.labObjDianLuTu.elecObjs[d].vctJXZ_Position[c].x))
                    {
                        if (iYGrid_Start == (int)(script.labObjDianLuTu.elecObjs[d].position.y + script.labObjDianLuTu.elecObjs[d].vctJXZ_Position[c].y))
                        {
                            //关联电力对象
                            labObjWire.JXZ_From_ElecObj = script.labObjDianLuTu.elecObjs[d];
                            labObjWire.str_From_guid = script.labObjDianLuTu.elecObjs[d].guid;
                            labObjWire.JXZ_From_Index = c;   //index隐秘于guid，可以通过guid值进行查找
                            // The wire is added with no To side yet. It stays the last entry,
                            // which the later presses and the cancel handler rely on.
                            script.labObjDianLuTu.wireObjs.Add(labObjWire);
                            script.gmeButtonCancelWire.SetActive(true);
                            Debug.Log("开始创建线/管/缆");
                            return;
                        }
                    }
                }
            }
            // Pressing where no connector lies adds no wire, so isWireCreating is cleared again.
            script.isWireCreating = false;
            return;
        }
        // Guards against indexing an empty list if the flag was set without a wire.
        if (script.labObjDianLuTu.wireObjs.Count == 0)
        {
            return;
        }
        LabObjectDianLuTu.WireObject labObjWireLast = script.labObjDianLuTu.wireObjs[script.labObjDianLuTu.wireObjs.Count - 1]; //新建的线，用于关联
        if (isDotting == true)
        {
            if (labObjWireLast.JieControlDots.Count > 0)
            {
                // Ignores a press on the same cell as the previous control point, so no duplicate
                // consecutive points are added.
                if (iXGrid_End == labObjWireLast.JieControlDots[labObjWireLast.JieControlDots.Count - 1].x && iYGrid_End == labObjWireLast.JieControlDots[labObjWireLast.JieControlDots.Count - 1].y)
                {
                    Debug.Log("与上一个控制点相同");
                    return;
                }
            }
            Vector2 vct = new Vector2(iXGrid_End, iYGrid_End);  //加入控制点
            // Control points are kept in click order after the start connector.
            labObjWireLast.JieControlDots.Add(vct);
            Debug.Log("加入控制点");
            script.ReFreshDianLuTu(0);
            return;
        }
        //关联电力对象
        for (int d = 0; d < script.labObjDianLuTu.elecObjs.Count; d++)
        {
            for (int c = 0; c < script.labObjDianLuTu.elecObjs[d].iJXZCount; c++)
            {
                // Disabled connectors cannot end a wire.
                if (script.labObjDianLuTu.elecObjs[d].vctJXZ_Enable[c] == false) { continue; }
                if (iXGrid_End != (int)(script.labObjDianLuTu.elecObjs[d].position.x + script.labObjDianLuTu.elecObjs[d].vctJXZ_Position[c].x)) { continue; }
                if (iYGrid_End != (int)(script.labObjDianLuTu.elecObjs[d].position.y + script.labObjDianLuTu.elecObjs[d].vctJXZ_Position[c].y)) { continue; }
                // Reached only after the end cell matched an enabled connector, so pressing the
                // start connector again removes the whole wire.
                if (iXGrid_End == iXGrid_Start && iYGrid_End == iYGrid_Start)
                {
                    //点回起点，取消创建
                    script.isWireCreating = false;
                    script.labObjDianLuTu.wireObjs.RemoveAt(script.labObjDianLuTu.wireObjs.Count - 1);
                    script.gmeButtonCancelWire.SetActive(false);
                    Debug.Log("取消创建线/管/缆");
                    script.ReFreshDianLuTu(0);
                    return;
                }
                // If no connector matches the end cell, no branch runs and the wire stays in
                // creation.
                labObjWireLast.JXZ_To_ElecObj = script.labObjDianLuTu.elecObjs[d];
                labObjWireLast.str_To_guid = script.labObjDianLuTu.elecObjs[d].guid;
                labObjWireLast.JXZ_To_Index = c;  //index隐秘于guid，可以通过guid值进行查找
                script.isWireCreating = false;
                script.gmeButtonCancelWire.SetActive(false);
                Debug.Log("线/管/缆创建完成");
                script.ReFreshDianLuTu(0);
                return;
            }
        }
    }

}
