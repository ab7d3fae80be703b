/*
 * Registers the scene object as a laboratory item. Awake builds a LabObject with its name,
 * starting pose, physics flags, movement limits and a two-entry menu, then adds it to the shared
 * Lab3D.labObjs list. Start applies that recorded pose. Update switches the Rigidbody between a
 * held and a vertical-only state. Both Start and Update end by passing the same LabObject to
 * Lab3D.FixPosition and Lab3D.FixVelocity.
 */
using UnityEngine;
using System.Runtime.CompilerServices;
using vJiGl01UUJfXfNWas3;

public class _ShuiCao_S : MonoBehaviour
{
    bool Is2D;
    bool Is3D;
    GameObject gmeObjMain;
    LabObject labObj;

    [MethodImpl(MethodImplOptions.NoInlining)]
    void Awake()
    {
        gmeObjMain = gameObject;

        // The post-increment gives this instance the current Lab3D.ObjNameNO and advances the
        // shared counter, so a counter of 5 yields suffix 5 and the next instance gets 6.
        gmeObjMain.name = DyyVDbaRvM1YfIq9il.KX0HrYNeb(27096) + Lab3D.ObjNameNO++;

        //建立实验室对象
        labObj = new LabObject();
        labObj.gmeObj = gmeObjMain;
        labObj.name = gmeObjMain.name;
        labObj.parentName = "";

        labObj.prefabName = DyyVDbaRvM1YfIq9il.KX0HrYNeb(27120);
        labObj.type = DyyVDbaRvM1YfIq9il.KX0HrYNeb(27154);
        labObj.iSelectOrder = 2;	//指定点选中顺序

        labObj.position0 = this.transform.position;
        labObj.eulerAngles0 = this.transform.eulerAngles;
        labObj.scale0 = this.transform.localScale;

        //设置属性
        labObj.isCastShadows = true;

        //设置组件属性
        labObj.isRigidbody = false;
        labObj.isUseGravity = false;
        labObj.isKinematic = true;

        //限制移动方向
        if (Camera.main.orthographic == false)
        {
            // A perspective camera sets all three axis limit types to 2; an orthographic camera
            // sets them to 0.
            labObj.limitPXType = 2;
            labObj.limitPYType = 2;
            labObj.limitPZType = 2;
        }
        else
        {
            labObj.limitPXType = 0;
            labObj.limitPYType = 0;
            labObj.limitPZType = 0;
        }
        //移动范围
        labObj.limitMinPosition = new Vector3(
            Lab3D.labScene.desktopMin.x + 1,
            Lab3D.labScene.desktopMin.y + 2,
            Lab3D.labScene.desktopMin.z + 1.25f
        );
        // The allowed box is the desktop bounds shrunk by 1 on x, 1.25 on z, and on y by 2 from
        // below and 1 from above; desktop bounds (0,0,0)-(10,5,10) give (1,2,1.25)-(9,4,8.75).
        labObj.limitMaxPosition = new Vector3(
            Lab3D.labScene.desktopMax.x - 1,
            Lab3D.labScene.desktopMax.y - 1,
            Lab3D.labScene.desktopMax.z - 1.25f
            );
        labObj.limitEXType = 0;
        labObj.limitEYType = 0;
        labObj.limitEZType = 0;
        //限制欧拉角 
        labObj.limitMinEulerAngles = new Vector3(0, 0, 0);

        Lab3D.AddTCBoxA(labObj, DyyVDbaRvM1YfIq9il.KX0HrYNeb(27154));

        labObj.isMenuEnable = true;
        labObj.labMenu = new LabMenu();
        labObj.labMenu.menuPosition = new Vector3(0, 0, 0);
        // iCount matches the length 2 of both strMenu and iMenuState, and each entry starts with
        // state 1.
        labObj.labMenu.iCount = 2;
        labObj.labMenu.strMenu = new string[2];
        labObj.labMenu.strMenu[0] = DyyVDbaRvM1YfIq9il.KX0HrYNeb(14744);
        labObj.labMenu.strMenu[1] = DyyVDbaRvM1YfIq9il.KX0HrYNeb(14834);
        labObj.labMenu.iMenuState = new int[2];
        labObj.labMenu.iMenuState[0] = 1;
        labObj.labMenu.iMenuState[1] = 1;

        labObj.settingDialogName = DyyVDbaRvM1YfIq9il.KX0HrYNeb(27176);

        // Added only after every field above is set, so the shared list receives a fully
        // configured object.
        Lab3D.labObjs.Add(labObj);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    void Start()
    {
        labObj.gmeObj.transform.position = labObj.position0;
        // Resetting to identity before Rotate makes the recorded Euler angles an absolute
        // orientation rather than an addition to the current rotation.
        labObj.gmeObj.transform.rotation = Quaternion.identity;
        labObj.gmeObj.transform.Rotate(labObj.eulerAngles0);
        labObj.gmeObj.transform.localScale = labObj.scale0;

        // Awake sets isRigidbody to false, so this block runs only if that flag changes after
        // Awake.
        if (labObj.isRigidbody)
        {
            labObj.gmeObj.GetComponent<Rigidbody>().useGravity = labObj.isUseGravity;
            labObj.gmeObj.GetComponent<Rigidbody>().isKinematic = labObj.isKinematic;
        }

        if (Camera.main.orthographic == false && Is3D)
        {
            labObj.limitPXType = 2;
            labObj.limitPYType = 2;
            labObj.limitPZType = 2;
            Is3D = false;
            Is2D = true;
        }
        else if (Camera.main.orthographic && Is2D)
        {
            labObj.limitPXType = 0;
            labObj.limitPYType = 0;
            labObj.limitPZType = 0;
            Is3D = true;
            Is2D = false;
        }

        Lab3D.FixPosition(labObj);
        Lab3D.FixVelocity(labObj);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    void Update()
    {
        // While the object is on the named layer and Lab3D.mouseState is 1, its Rigidbody is held
        // still: gravity off, put to sleep and velocity zeroed.
        if (gmeObjMain.layer == LayerMask.NameToLayer(DyyVDbaRvM1YfIq9il.KX0HrYNeb(216)) && Lab3D.mouseState == 1)
        {
            if (labObj.gmeObj.GetComponent<Rigidbody>() != null)
            {
                labObj.gmeObj.GetComponent<Rigidbody>().useGravity = false;
                labObj.gmeObj.GetComponent<Rigidbody>().isKinematic = false;
                labObj.gmeObj.GetComponent<Rigidbody>().Sleep();
                labObj.gmeObj.GetComponent<Rigidbody>().velocity = new Vector3(0, 0, 0);
            }
        }
        else
        {
            if (labObj.gmeObj.GetComponent<Rigidbody>() != null)
            {
                // Otherwise gravity follows isUseGravity and the body is woken, and only vertical
                // velocity is kept, so (3,-2,1) becomes (0,-2,0).
                labObj.gmeObj.GetComponent<Rigidbody>().useGravity = labObj.isUseGravity;
                labObj.gmeObj.GetComponent<Rigidbody>().WakeUp();
                //限制高度方向
                labObj.gmeObj.GetComponent<Rigidbody>().velocity = new Vector3(0, labObj.gmeObj.GetComponent<Rigidbody>().velocity.y, 0);
            }
        }

        Lab3D.FixPosition(labObj);
        Lab3D.FixVelocity(labObj);
    }
}
