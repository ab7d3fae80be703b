/*
 * Registers a light-source prop with the lab. Awake fills a LabObject with names, the starting
 * transform, rigidbody data and a one-entry settings menu, then adds it to Lab3D.labObjs and
 * ElectricsCommon.QiTa_GuangYuans. Start places the object at height 0.2, and Update sets the
 * spotlight brightness from labObj.fSwitch1 on every frame. While ShowLine.IsCreating is set,
 * Awake and Start only raise IsVRCreating, and Update runs both once after the flag clears.
 */
using UnityEngine;

public class _QiTa_GuanYuan_S : MonoBehaviour
{
    public Light Spotlight;
    LabObject labObj;

    /// <summary>
    /// The object name uses the counter value from before the increment, and showName subtracts 1
    /// to reuse that value. With Lab3D.ObjNameNO at 5, the object becomes _QiTa_GuanYuan_S5 and
    /// _QT_GY_S5, and the counter is left at 6.
    /// </summary>
    void Awake()
    {
        // Setup is deferred here, so labObj stays unset and nothing is registered until Update
        // finishes the setup.
        if (ShowLine.IsCreating)
        {
            IsVRCreating = true;
            return;
        }

        //实验创建时对物体初始化
        labObj = new LabObject();

        //添加游戏物体对象
        labObj.gmeObj = gameObject;
        //设置物体名称
        labObj.name = "_QiTa_GuanYuan_S" + Lab3D.ObjNameNO++;
        //设置游戏物体名称
        gameObject.name = labObj.name;
        //设置物体标识映射名称
        labObj.showName = "_QT_GY_S" + (Lab3D.ObjNameNO - 1);
        //初始父对象名称
        labObj.parentName = "";
        //设置物体预制体的名字
        labObj.prefabName = "QiTa_GuanYuan_S";
        //设置游戏物体位置、旋转、缩放初始值
        labObj.position0 = transform.position;
        labObj.eulerAngles0 = transform.eulerAngles;
        labObj.scale0 = transform.localScale;

        //设置渲染属性
        labObj.isCastShadows = true;

        labObj.isSeparateXZ = true;

        Rigidbody rgd = labObj.gmeObj.GetComponent<Rigidbody>();
        if (rgd != null)
        {
            labObj.isRigidbody = true;
            labObj.isUseGravity = rgd.useGravity;
            labObj.isKinematic = rgd.isKinematic;
            labObj.mass = rgd.mass;
        }
        else
        {
            labObj.isRigidbody = false;
            labObj.isUseGravity = false;
            labObj.isKinematic = false;
            labObj.mass = 1;
        }

        labObj.limitVXType = 1;
        labObj.limitVYType = 2;
        labObj.limitVZType = 1;
        labObj.limitMinVelocity = new Vector3(0, -10f, 0);
        labObj.limitMaxVelocity = new Vector3(0, 0, 0);

        labObj.fSwitch1 = 1;

        //是否允许菜单
        labObj.isMenuEnable = true;
        //设置菜单
        labObj.labMenu = new LabMenu();
        labObj.labMenu.menuPosition = new Vector3(30, 30, 0);
        labObj.labMenu.iCount = 1;
        labObj.labMenu.strMenu = new string[1];
        labObj.labMenu.iMenuState = new int[1];
        labObj.labMenu.isShowing = false;
        labObj.labMenu.strMenu[0] = "设置";
        labObj.labMenu.iMenuState[0] = 2;

        //设置弹出对话框地址
        labObj.settingDialogName = "Dialog/DialogSetingParams";

        //将实验对象添加到列表
        Lab3D.labObjs.Add(labObj);

        //添加实验室仪器列表
        ElectricsCommon.QiTa_GuangYuans.Add(gameObject);
    }

    void Start()
    {
        if (ShowLine.IsCreating)
        {
            IsVRCreating = true;
            return;
        }

        // The height is forced to 0.2 while x and z keep their recorded values, and the rotation
        // is reset to identity and then rebuilt from the recorded Euler angles.
        labObj.gmeObj.transform.position = new Vector3(labObj.position0.x, 0.2f, labObj.position0.z);
        labObj.gmeObj.transform.rotation = Quaternion.identity;
        labObj.gmeObj.transform.Rotate(labObj.eulerAngles0);
        labObj.gmeObj.transform.localScale = labObj.scale0;
    }

    bool IsVRCreating = false;

    void Update()
    {
        if (IsVRCreating)
        {
            if (ShowLine.IsCreating) return;

            IsVRCreating = false;
            Awake();
            Start();
            return;
        }

        // Brightness scales linearly with fSwitch1: the initial value of 1 gives 2.35, and 0.5
        // would give 1.175.
        Spotlight.intensity = 2.35f * labObj.fSwitch1;
    }
}
