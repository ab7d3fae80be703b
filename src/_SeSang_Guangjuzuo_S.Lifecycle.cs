/*
 * Registers labObj's position and rotation as six editable program variables when the behaviour
 * starts. Each frame it runs the per-frame data handling, switches labObj's axis limit types when
 * the main camera's projection changes, and then applies the Lab3D position and velocity fixes.
 */
using LitJson;
using UnityEngine;
using UnityEngine.Networking;
using UnityEngine.UI;

public partial class _SeSang_Guangjuzuo_S : MonoBehaviour
{
    private void Start()
    {
        // This runs before any labObj coordinates are read, so the variables below take whatever
        // values it leaves.
        PreparObjDatasForRun();
        // One variable is reused, but each entry gets a fresh BL before being added, so the six
        // list entries stay separate objects.
        LabProgram.BL modifyingBind;
        modifyingBind = new LabProgram.BL();
        modifyingBind.strType = "";
        modifyingBind.name = labObj.showName + "X坐标";
        modifyingBind.strInitValue = labObj.x.ToString();
        // The current value starts equal to the initial value.
        modifyingBind.strValue = modifyingBind.strInitValue;
        modifyingBind.strNote = "物体的x坐标，用于修改物体在空间中的位置";
        LabProgram.BLs.Add(modifyingBind);
        modifyingBind = new LabProgram.BL();
        modifyingBind.strType = "";
        modifyingBind.name = labObj.showName + "Y坐标";
        modifyingBind.strInitValue = labObj.y.ToString();
        modifyingBind.strValue = modifyingBind.strInitValue;
        modifyingBind.strNote = "物体的y坐标，用于修改物体在空间中的位置";
        LabProgram.BLs.Add(modifyingBind);
        modifyingBind = new LabProgram.BL();
        modifyingBind.strType = "";
        modifyingBind.name = labObj.showName + "Z坐标";
        modifyingBind.strInitValue = labObj.z.ToString();
        modifyingBind.strValue = modifyingBind.strInitValue;
        modifyingBind.strNote = "物体的z坐标，用于修改物体在空间中的位置";
        LabProgram.BLs.Add(modifyingBind);
        modifyingBind = new LabProgram.BL();
        modifyingBind.strType = "";
        modifyingBind.name = labObj.showName + "X旋转角度";
        modifyingBind.strInitValue = labObj.rx.ToString();
        modifyingBind.strValue = modifyingBind.strInitValue;
        modifyingBind.strNote = "物体在x轴上的旋转角度，用于修改物体的方向";
        LabProgram.BLs.Add(modifyingBind);
        modifyingBind = new LabProgram.BL();
        modifyingBind.strType = "";
        modifyingBind.name = labObj.showName + "Y旋转角度";
        modifyingBind.strInitValue = labObj.ry.ToString();
        modifyingBind.strValue = modifyingBind.strInitValue;
        modifyingBind.strNote = "物体在y轴上的旋转角度，用于修改物体的方向";
        LabProgram.BLs.Add(modifyingBind);
        modifyingBind = new LabProgram.BL();
        modifyingBind.strType = "";
        modifyingBind.name = labObj.showName + "Z旋转角度";
        modifyingBind.strInitValue = labObj.rz.ToString();
        modifyingBind.strValue = modifyingBind.strInitValue;
        modifyingBind.strNote = "物体在z轴上的旋转角度，用于修改物体的方向";
        LabProgram.BLs.Add(modifyingBind);
    }

    private void Update()
    {
        DealObjDatasInUpdate_RuningAndPause();
        // The Is3D/Is2D pair acts as a latch: with a perspective camera and Is3D true, the limits
        // become 2 and the flags flip. Later perspective frames then match neither branch, so
        // limits are rewritten only when the projection changes.
        bool isOrthographic = Camera.main.orthographic;
        if (!isOrthographic && Is3D)
        {
            labObj.limitPXType = 2;
            labObj.limitPYType = 2;
            labObj.limitPZType = 2;
            Is3D = false;
            Is2D = true;
        }
        else if (isOrthographic && Is2D)
        {
            labObj.limitPXType = 0;
            labObj.limitPYType = 0;
            labObj.limitPZType = 0;
            Is3D = true;
            Is2D = false;
        }
        // These run every frame after the limit types may have changed, so new limits take effect
        // in the same frame.
        Lab3D.FixPosition(labObj);
        Lab3D.FixVelocity(labObj);
    }
}
