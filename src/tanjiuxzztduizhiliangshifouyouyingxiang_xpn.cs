/*
 * Registers this object with Lab3D as a physics lab item with position bounds and one outgoing
 * link, then keeps that link in step each frame. Awake builds the LabObject, Start restores the
 * recorded transform, and Update sets gravity and velocity by layer and mouse state. Update also
 * snaps the object to whatever it is linked to, calls Lab3D.FixPosition and re-records its
 * position.
 */
using UnityEngine;
using UnityEngine.UI;
public class tanjiuxzztduizhiliangshifouyouyingxiang_xpn : MonoBehaviour
{
LabObject labObj;
GameObject gmeObjMain;
public GameObject gmeShaoBei;

        void Awake()
{
    // 连接物体 <<<<<<<<<
    Lab3D.LinkToProperty linkToProperty= new Lab3D.LinkToProperty();
    linkToProperty.linkNameSW="g6nPMWd29kbbLg.5458";
    linkToProperty.linkType="position";
    // 添加到适当的位置
    linkToProperty.position = new Vector3(0.0f,0.0f,0.0f);
    linkToProperty.ry=0.026f;
    linkToProperty.rangeMin.y=0.01f;    
    linkToProperty.ryRevType=1;
    linkToProperty.yRevType=1;

    // 物理物体 <<<<<<<<
    gmeObjMain = this.gameObject;
    labObj = new LabObject();
    labObj.gmeObj = gmeObjMain;
    // These snapshots are what Start writes back to reset the object.
    labObj.position0 = transform.position;
    labObj.eulerAngles0 = transform.eulerAngles;
    labObj.scale0 = transform.localScale;
    labObj.isRigidbody = true;
    labObj.isKinematic = false;
    labObj.isUseGravity = true;
    labObj.isCastShadows = true;


    // 防止跑偏
    labObj.limitEXType = 0;
    labObj.limitPXType = 2;

    labObj.limitEYType = 0;
    labObj.limitPYType = 2;
    // Bounds span X from -0.7 to 0.7 and Y from 0 to 0.13; both Z bounds are 0.
    labObj.limitMinPosition = new Vector3(-0.7f, 0f, 0f);
    labObj.limitMaxPosition = new Vector3(0.7f, 0.13f, 0f);


    labObj.limitEZType = 0;
    labObj.limitPZType = 2;

    // 防止翻转
    labObj.limitMinEulerAngles = new Vector3(0f, 0f, 0f);

    // >>>>>>>>>>>>>>
    // 记录链接
    labObj.linkToPropertys.Add(linkToProperty);
    // 添加到实体列表中
    Lab3D.labObjs.Add(labObj);
}


void Start()
{
        UpdateLinkByPropertys();

    // 设置归零
    labObj.gmeObj.transform.position=labObj.position0;
    // Rotating from identity by the recorded Euler angles reproduces the starting orientation.
    labObj.gmeObj.transform.rotation=Quaternion.identity;
    labObj.gmeObj.transform.Rotate(labObj.eulerAngles0);
    labObj.gmeObj.transform.localScale=labObj.scale0;
    // Assumes a Rigidbody is attached whenever isRigidbody is set.
    if(labObj.isRigidbody){
        labObj.gmeObj.GetComponent<Rigidbody>().useGravity=labObj.isUseGravity;
        labObj.gmeObj.GetComponent<Rigidbody>().isKinematic=labObj.isKinematic;
    }
    Lab3D.FixPosition(labObj);
    UpdateLinkToPropertys();
}

void Update()
{
    // 更新关联属性
    if(gmeObjMain.layer==LayerMask.NameToLayer("Player") && Lab3D.mouseState==1)
    {
        if(labObj.gmeObj.GetComponent<Rigidbody>()!=null)
        {
            labObj.gmeObj.GetComponent<Rigidbody>().useGravity=false;
            labObj.gmeObj.GetComponent<Rigidbody>().velocity = new Vector3(0f, 0f, 0f);
        }
    }
    else
    {
        if(labObj.gmeObj.GetComponent<Rigidbody>()!=null)
        {
            labObj.gmeObj.GetComponent<Rigidbody>().useGravity=labObj.isUseGravity;
            // Keeps only the vertical speed, so the object drops straight without sideways drift.
            labObj.gmeObj.GetComponent<Rigidbody>().velocity = new Vector3(0f, labObj.gmeObj.GetComponent<Rigidbody>().velocity.y, 0f);
        }
    }
    UpdateLinkByPropertys();
    UpdateLinkToPropertys();
    Lab3D.UpdateLinkTos(labObj);
    UpdateTransFormForLink();
    // Position is recorded again afterwards, so link entry 0 matches the final position for this
    // frame.
    Lab3D.FixPosition(labObj);
    transform.GetComponent<Rigidbody>().freezeRotation=true;
    UpdateLinkByPropertys();
    UpdateLinkToPropertys();
}



public void UpdateLinkByPropertys()
{
    
}
public void UpdateLinkToPropertys()
{
    // Index 0 is the single entry added in Awake.
    labObj.linkToPropertys[0].position=labObj.gmeObj.transform.position;    
}
public void UpdateTransFormForLink()
{
    // Each entry overwrites the position, so with several links the last one wins; a parent at
    // (0,0.1,0) with relative (0,0.02,0) gives (0,0.12,0).
    foreach(Lab3D.LinkedTo linkedTo in labObj.linkedTos)
    {
			labObj.gmeObj.GetComponent<Rigidbody>().Sleep();//告诉物理引擎停止计算施加给这个物体的力
			labObj.gmeObj.transform.position=linkedTo.linkByProperty.position+linkedTo.relativePosition;
    }
}
}
