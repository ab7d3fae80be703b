/*
 * Sets up a scene object as a movable, gravity-driven lab object and keeps its physics and link
 * position in step each frame. Awake builds a LabObject with position limits, free rotation and
 * one link property, then adds it to the shared Lab3D.labObjs list. Start applies the stored
 * transform and rigidbody flags. Update and LateUpdate clamp the position, stop drift while the
 * object is dragged, publish the current position through the link property and snap the object to
 * any object it is linked to.
 */
using UnityEngine;

public class _NormalObj : MonoBehaviour 
{
    GameObject gmeObjMain; //关联的游戏物体
    LabObject labObj; //图层物理学数据对象

    void Awake()
    {
        // This binds to this object and then renames it. The new name must be unique, so later
        // lookups by this name hit only this object.
        gmeObjMain = this.gameObject;
        // The post-increment gives each instance a new number from the shared counter.
        gmeObjMain.name = "gmeObjMain" + Lab3D.ObjNameNO++;

        labObj = new LabObject();
        labObj.name = this.gmeObjMain.name  ;
        labObj.type = "NPC";
        labObj.prefabName = "";
        labObj.gmeObj = gmeObjMain;
        labObj.parentName = "";

        labObj.position0 = this.transform.position;
        // Limits are x in [-0.74, 0.74], y in [0.01, 3] and z in [-0.39, 0.39].
        labObj.limitPXType = 2; //MinMax: 最小值与最大值限制
        labObj.limitMinPosition = new Vector3(-0.74f, 0.01f, -0.39000003f);
        labObj.limitMaxPosition = new Vector3(0.74f, 3, 0.39000003f);
        labObj.limitPYType = 2; //MinMax: 最小值与最大值限制
        labObj.limitPZType = 2; //MinMax: 最小值与最大值限制

        labObj.scale0 = this.transform.localScale;

        labObj.eulerAngles0 = this.transform.eulerAngles;
        labObj.limitEXType = 1; //Free: 无限制
        labObj.limitMinEulerAngles = new Vector3(0, 0, 0);
        labObj.limitEYType = 1; //Free: 无限制
        labObj.limitEZType = 1; //Free: 无限制

        //正在使用的，使用刚体组件, 使用阴影

        labObj.isRigidbody = true; //拥有刚体的才起作用

        labObj.isKinematic = false; //运动学属性
        labObj.isUseGravity = true; //使用重力属性
        labObj.isCastShadows = true; //实物是否产生阴影

        //开门设置
        Lab3D.LinkToProperty linkToProperty = new Lab3D.LinkToProperty();
        linkToProperty.linkNameSW = "NPC";
        linkToProperty.linkType = "GmeObjYRotation";
        linkToProperty.position = new Vector3(0, 0, 0);
        linkToProperty.rangeMin.y = 0.01f;
        linkToProperty.ry = 0.026f;
        linkToProperty.yRevType = 1; //关联正反
        linkToProperty.ryRevType = 1; //关联正反
        // This becomes element 0, which Start, Update and LateUpdate index directly, so it must be
        // added first.
        labObj.linkToPropertys.Add(linkToProperty);

        Lab3D.labObjs.Add(labObj);
    }

    void Start()
    {
        labObj.gmeObj.transform.position = labObj.position0;
        // Resetting to identity before Rotate makes the final rotation exactly eulerAngles0 rather
        // than adding to the current one.
        labObj.gmeObj.transform.rotation = Quaternion.identity; //对齐
        labObj.gmeObj.transform.Rotate(labObj.eulerAngles0);
        labObj.gmeObj.transform.localScale = labObj.scale0;

        if (labObj.isRigidbody)
        {
            // Reached only when isRigidbody is true; the object needs a Rigidbody component for
            // this.
            labObj.gmeObj.GetComponent<Rigidbody>().useGravity = this.labObj.isUseGravity;
            labObj.gmeObj.GetComponent<Rigidbody>().isKinematic = labObj.isKinematic;
        }

        Lab3D.FixPosition(labObj);
        Lab3D.FixVelocity(labObj);

        //再取一遍位置属性
        this.labObj.linkToPropertys[0].position = this.gmeObjMain.transform.position;
    }

    //----------------------
    // Update is called once per frame
    //----------------------
    void Update()
    {
        Lab3D.FixPosition(labObj);

        // Mouse state 1 on the MouseDragged layer marks an active drag. All motion is cancelled
        // during a drag; otherwise only vertical velocity is kept, so the object falls without
        // sliding sideways.
        if (Lab3D.mouseState == 1 && this.gmeObjMain.layer == LayerMask.NameToLayer("MouseDragged"))
        {
            //被拖动中
            labObj.gmeObj.GetComponent<Rigidbody>().velocity = new Vector3(0, 0, 0);
        }
        else
        {
            // Unlike the checked calls below, this has no null check and needs a Rigidbody.
            labObj.gmeObj.GetComponent<Rigidbody>().velocity = new Vector3(0, labObj.gmeObj.GetComponent<Rigidbody>().velocity.y, 0);
        }

        if (this.gmeObjMain.layer == LayerMask.NameToLayer("MouseDragged") && Lab3D.mouseState == 1)
        {
            if (this.labObj.gmeObj.GetComponent<Rigidbody>() != null)
            {
                this.labObj.gmeObj.GetComponent<Rigidbody>().useGravity = false;
            }
        }
        else
        {
            // Gravity comes back from the stored setting once the drag ends.
            if (this.labObj.gmeObj.GetComponent<Rigidbody>() != null)
            {
                labObj.gmeObj.GetComponent<Rigidbody>().useGravity = this.labObj.isUseGravity;
            }
        }

        //动作坐标取值
        this.labObj.linkToPropertys[0].position = this.labObj.gmeObj.transform.position;

        // The link position is refreshed first so that UpdateLinkTos sees this frame's position.
        Lab3D.UpdateLinkTos(labObj);

        if (labObj.linkedTos.Count > 0)
        {
            foreach (Lab3D.LinkedTo linkedTo in labObj.linkedTos)
            {
                // Sleeping stops the physics step from moving the body away from the snapped
                // position. With several links, the last one sets the final position.
                labObj.gmeObj.GetComponent<Rigidbody>().Sleep();
                labObj.gmeObj.transform.position = linkedTo.linkByProperty.position + linkedTo.relativePosition;
            }
        }

    }

    //----------------------
    // LateUpdate is called once per frame
    //----------------------
    void LateUpdate()
    {
        //取位置
        Lab3D.FixPosition(this.labObj);

        // Running after every Update, this repeats the clamp and the snap so that positions moved
        // by other scripts this frame are corrected before rendering.
        Lab3D.FixVelocity(this.labObj);

        //拾取后，拖动的速度
        if (labObj.linkedTos.Count > 0)
        {
            foreach (Lab3D.LinkedTo linkedTo in labObj.linkedTos)
            {
                labObj.gmeObj.GetComponent<Rigidbody>().Sleep();
                labObj.gmeObj.transform.position = linkedTo.linkByProperty.position + linkedTo.relativePosition;
            }
        }

        //动作坐标取值
        this.labObj.linkToPropertys[0].position = this.labObj.gmeObj.transform.position;
    }
}
