/*
 * Registers a heat-source prop with the lab. Awake fills a LabObject and adds it to Lab3D.labObjs
 * and ElectricsCommon.QiTa_ReYuans, and Start places the object at y 0 with its recorded rotation
 * and scale. Start and Update both derive the spotlight intensity and the wire and reflector
 * colours from labObj.fSwitch1. oldSwitch1 keeps the last value applied, so Update repaints only
 * when that value changes. While ShowLine.IsCreating is set, setup waits and then runs once from
 * Update.
 */
using UnityEngine;

public class _QiTa_ReYuan_S : MonoBehaviour
{
   public Light Spotlight;
    public GameObject gmeDianReSi;
    public GameObject gmeFanSheJing;

    LabObject labObj;
    /// <summary>
    /// With Lab3D.ObjNameNO at 3, the names become _QiTa_ReYuan_S3 and _QT_RY_S3, and the counter
    /// is left at 4.
    /// </summary>
    private void Awake()
    {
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
        labObj.name = "_QiTa_ReYuan_S" + Lab3D.ObjNameNO++;
        //设置游戏物体名称
        gameObject.name = labObj.name;
        //设置物体标识映射名称
        labObj.showName = "_QT_RY_S" + (Lab3D.ObjNameNO - 1);
        //初始父对象名称
        labObj.parentName = "";
        //设置物体预制体的名字
        labObj.prefabName = "QiTa_ReYuan_S";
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

        //增加电阻丝加热程度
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
        ElectricsCommon.QiTa_ReYuans.Add(gameObject);
    }

    void Start()
    {
        if (ShowLine.IsCreating)
        {
            IsVRCreating = true;
            return;
        }

        labObj.gmeObj.transform.position = new Vector3(labObj.position0.x, 0, labObj.position0.z);
        labObj.gmeObj.transform.rotation = Quaternion.identity;
        labObj.gmeObj.transform.Rotate(labObj.eulerAngles0);
        labObj.gmeObj.transform.localScale = labObj.scale0;

        // At the initial fSwitch1 of 1 the intensity is 4.5, and at 0 the light is off.
        Spotlight.intensity = 4.5f * labObj.fSwitch1;

        //电阻丝发亮
        float rm = 0.5f * (1 - labObj.fSwitch1);
        // For any fSwitch1 of 0 or more, 0.5 * (1 - fSwitch1) is at most 0.5, so this floor leaves
        // rm at 0.5; for example, 1 gives 0, which is raised to 0.5. Only a negative fSwitch1
        // brightens it, so -1 gives 1.
        if (rm < 0.5f)
        {
            rm = 0.5f;
        }
        gmeDianReSi.GetComponent<MeshRenderer>().material.color = new Color(rm, rm, rm);
        // The wire and reflector tints scale with fSwitch1: at 1 they are (1, 0.257, 0.257) and
        // (0.65, 0.186, 0.186), and at 0 both are black.
        gmeDianReSi.GetComponent<MeshRenderer>().material.SetColor("_Color", new Color(1.0f * labObj.fSwitch1, 0.2573529f * labObj.fSwitch1, 0.2573529f * labObj.fSwitch1));
        gmeFanSheJing.GetComponent<MeshRenderer>().material.SetColor("_Color", new Color(0.65f * labObj.fSwitch1, 0.186397f * labObj.fSwitch1, 0.186397f * labObj.fSwitch1));
        // Records the value just applied, so Update does not repaint until fSwitch1 moves.
        oldSwitch1 = labObj.fSwitch1;
    }

    bool IsVRCreating = false;

    /// <summary>
    /// Holds the last fSwitch1 applied to the light and materials, which Update compares against to
    /// skip repeated repaints.
    /// </summary>
    float oldSwitch1;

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

        // Changes of 0.001 or less are ignored: going from 1 to 0.9995 keeps the old look, while
        // going from 1 to 0.9 repaints.
        if (Mathf.Abs(oldSwitch1 - labObj.fSwitch1) > 0.001f)
        {
            oldSwitch1 = labObj.fSwitch1;
            Spotlight.intensity = 4.5f * labObj.fSwitch1;

            //电阻丝发亮
            float rm = 0.5f * (1 - labObj.fSwitch1);
            if (rm < 0.5f)
            {
                rm = 0.5f;
            }

            gmeDianReSi.GetComponent<MeshRenderer>().material.color = new Color(rm, rm, rm);
            gmeDianReSi.GetComponent<MeshRenderer>().material.SetColor("_Color", new Color(1.0f * labObj.fSwitch1, 0.2573529f * labObj.fSwitch1, 0.2573529f * labObj.fSwitch1));
            gmeFanSheJing.GetComponent<MeshRenderer>().material.SetColor("_Color", new Color(0.65f * labObj.fSwitch1, 0.186397f * labObj.fSwitch1, 0.186397f * labObj.fSwitch1));
        }
    }
}
