/*
 * Registers the object's position and Euler angles as editable program variables at start, keeps
 * its axis limits in step with the camera projection each frame, and handles picking and dragging
 * of its eight CubLine handles. A mouse press or VR trigger on a handle sets ParentObj, and a
 * handle on the "地面" layer also sets DrawMash. While DrawMash holds, CubFollow and CreatMesh run
 * every frame. Release clears DrawMash, disables the handle's TCControler, then calls
 * ResetZhongXin, CreatMesh and ResetGuangXianTC in that order. The handles are shown only while
 * this object is ParentObj.
 */
using System.Runtime.CompilerServices;
using UnityEngine;

public partial class _AnHe_S : MonoBehaviour
{
    [MethodImpl(MethodImplOptions.NoInlining)]
    private void Start()
    {
        // Runs before any labObj field is read, so the variables below take their initial strings
        // from labObj as it stands after this call.
        PreparObjDatasForRun();

        // Six entries are appended in the fixed order x, y, z, rx, ry, rz, each starting with
        // strValue equal to strInitValue and an empty strType; with a showName of "Ball" this
        // first name becomes "Ball位置 X".
        LabProgram.BL Item = new LabProgram.BL();
        Item.strInitValue = labObj.x.ToString();
        Item.strValue = Item.strInitValue;
        Item.strType = "";
        Item.name = labObj.showName + "位置 X";
        Item.strNote = "物体坐标:X轴位置 ";
        LabProgram.BLs.Add(Item);

        Item = new LabProgram.BL();
        Item.strInitValue = labObj.y.ToString();
        Item.strValue = Item.strInitValue;
        Item.strType = "";
        Item.name = labObj.showName + "位置 Y";
        Item.strNote = "物体坐标:Y轴位置 ";
        LabProgram.BLs.Add(Item);

        Item = new LabProgram.BL();
        Item.strInitValue = labObj.z.ToString();
        Item.strValue = Item.strInitValue;
        Item.strType = "";
        Item.name = labObj.showName + "位置 Z";
        Item.strNote = "物体坐标:Z轴位置 ";
        LabProgram.BLs.Add(Item);

        Item = new LabProgram.BL();
        Item.strInitValue = labObj.rx.ToString();
        Item.strValue = Item.strInitValue;
        Item.strType = "";
        Item.name = labObj.showName + "欧拉角度 X";
        Item.strNote = "物体坐标:X轴欧拉角度 ";
        LabProgram.BLs.Add(Item);

        Item = new LabProgram.BL();
        Item.strInitValue = labObj.ry.ToString();
        Item.strValue = Item.strInitValue;
        Item.strType = "";
        Item.name = labObj.showName + "欧拉角度 Y";
        Item.strNote = "物体坐标:Y轴欧拉角度 ";
        LabProgram.BLs.Add(Item);

        Item = new LabProgram.BL();
        Item.strInitValue = labObj.rz.ToString();
        Item.strValue = Item.strInitValue;
        Item.strType = "";
        Item.name = labObj.showName + "欧拉角度 Z";
        Item.strNote = "物体坐标:Z轴欧拉角度 ";
        LabProgram.BLs.Add(Item);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void Update()
    {
        DealObjDatasInUpdate_RuningAndPause();
        // Is3D and Is2D act as a latch, so the limit types are rewritten once per change of
        // projection rather than every frame: a perspective camera sets all three to 2, an
        // orthographic one sets them back to 0.
        if (!Camera.main.orthographic)
        {
            if (Is3D)
            {
                labObj.limitPXType = 2;
                labObj.limitPYType = 2;
                labObj.limitPZType = 2;
                Is3D = false;
                Is2D = true;
            }
        }
        else if (Is2D)
        {
            labObj.limitPXType = 0;
            labObj.limitPYType = 0;
            labObj.limitPZType = 0;
            Is3D = true;
            Is2D = false;
        }
        // Both calls come after the latch, so this frame's limit types already apply.
        Lab3D.FixPosition(labObj);
        Lab3D.FixVelocity(labObj);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void LateUpdate()
    {
        // In the VR path a handle sets ParentObj only when it is on the "地面" layer; a handle on
        // any other layer leaves ParentObj as it was. This object is matched by name, not by
        // reference.
        if (ShowLine.TriggerPressedThisFrame && ShowLine.UseObj != null)
        {
            if (ShowLine.UseObj == CubLine_0 || ShowLine.UseObj == CubLine_1 || ShowLine.UseObj == CubLine_2 || ShowLine.UseObj == CubLine_3 || ShowLine.UseObj == CubLine_4 || ShowLine.UseObj == CubLine_5 || ShowLine.UseObj == CubLine_6 || ShowLine.UseObj == CubLine_7)
            {
                obj = ShowLine.UseObj;
                if (obj.layer == LayerMask.NameToLayer("地面"))
                {
                    ParentObj = Lab3D.GetRootGameObjectFormChild(obj, 1);
                    DrawMash = true;
                }
            }
            else if (ShowLine.UseObj.name == base.gameObject.name)
            {
                ParentObj = base.gameObject;
            }
            else
            {
                ParentObj = null;
            }
        }
        if (Input.GetMouseButtonDown(0))
        {
            // Unlike the VR path, a mouse press on any handle sets ParentObj, while the
            // TCControler is enabled and dragging starts only for the "地面" layer.
            if (ForRay.Obj_ForPlayercontroller == CubLine_0 || ForRay.Obj_ForPlayercontroller == CubLine_1 || ForRay.Obj_ForPlayercontroller == CubLine_2 || ForRay.Obj_ForPlayercontroller == CubLine_3 || ForRay.Obj_ForPlayercontroller == CubLine_4 || ForRay.Obj_ForPlayercontroller == CubLine_5 || ForRay.Obj_ForPlayercontroller == CubLine_6 || ForRay.Obj_ForPlayercontroller == CubLine_7)
            {
                obj = ForRay.Obj_ForPlayercontroller;
                ParentObj = Lab3D.GetRootGameObjectFormChild(obj, 1);
                if (obj.layer == LayerMask.NameToLayer("地面"))
                {
                    obj.GetComponent<TCControler>().enabled = true;
                    DrawMash = true;
                }
            }
            else if (Lab3D.lastSelectedGmeObjName == base.gameObject.name)
            {
                ParentObj = base.gameObject;
            }
            else
            {
                ParentObj = null;
            }
        }
        else if (Input.GetMouseButtonUp(0))
        {
            // obj still holds the handle picked on press, so its controller is the one switched
            // off before the reset and final mesh rebuild.
            if (DrawMash)
            {
                DrawMash = false;
                obj.GetComponent<TCControler>().enabled = false;
                ResetZhongXin();
                CreatMesh();
                ResetGuangXianTC();
            }
        }
        else if (CameraMain_S.IsVR && ShowLine.TriggerReleasedThisFrame && DrawMash)
        {
            DrawMash = false;
            obj.GetComponent<TCControler>().enabled = false;
            ResetZhongXin();
            CreatMesh();
            ResetGuangXianTC();
        }
        // Runs in the same frame the drag starts, so the handles follow and the mesh updates from
        // the first frame.
        if (DrawMash)
        {
            CubFollow();
            CreatMesh();
        }
        // CubLine_1.activeSelf stands for all eight handles, so SetActive is called only when the
        // visible state must change. When another object is selected, the handles are hidden
        // unless iShowModalLevel is 1.
        if (ParentObj == null)
        {
            if (CubLine_1.activeSelf)
            {
                CubLine_0.SetActive(false);
                CubLine_1.SetActive(false);
                CubLine_2.SetActive(false);
                CubLine_3.SetActive(false);
                CubLine_4.SetActive(false);
                CubLine_5.SetActive(false);
                CubLine_6.SetActive(false);
                CubLine_7.SetActive(false);
            }
        }
        else if (ParentObj.name == base.gameObject.name)
        {
            if (!CubLine_1.activeSelf)
            {
                CubLine_0.SetActive(true);
                CubLine_1.SetActive(true);
                CubLine_2.SetActive(true);
                CubLine_3.SetActive(true);
                CubLine_4.SetActive(true);
                CubLine_5.SetActive(true);
                CubLine_6.SetActive(true);
                CubLine_7.SetActive(true);
            }
        }
        else if (Lab3D.iShowModalLevel != 1 && CubLine_1.activeSelf)
        {
            CubLine_0.SetActive(false);
            CubLine_1.SetActive(false);
            CubLine_2.SetActive(false);
            CubLine_3.SetActive(false);
            CubLine_4.SetActive(false);
            CubLine_5.SetActive(false);
            CubLine_6.SetActive(false);
            CubLine_7.SetActive(false);
        }
    }
}
