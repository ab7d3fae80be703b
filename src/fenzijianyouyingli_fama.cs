/*
 * Registers its game object with Lab3D as a LabObject with gravity and position limits, and
 * attaches it to the dot Transform when it touches the 台面 collider while gz.b is set. While
 * attached, Update copies dot's position every frame. The first frame with the object on the lab
 * layer and Lab3D.mouseState 1 detaches it and moves gz.qian's TCControler minimum y from 0.17
 * back to 0.12. Lab3D.FixPosition runs on labObj every frame.
 */
using UnityEngine;

public class fenzijianyouyingli_fama : MonoBehaviour {

    public fenzijianyouyingli gz;
    /// <summary>
    /// True while attached to dot; set in OnTriggerEnter, and cleared by a lab-layer frame or by
    /// ReNew.
    /// </summary>
    bool b;
    public Transform dot;
    GameObject gmeObjMain;
    LabObject labObj;
    void Awake()
    {
        gmeObjMain = this.gameObject;

        labObj = new LabObject();
        labObj.gmeObj = gmeObjMain;
        labObj.limitEXType = 0;
        labObj.limitPXType = 2;
        labObj.limitMinEulerAngles = new Vector3(0, 0, 0);
        labObj.limitEZType = 0;
        // Together with limitMaxPosition below, this gives x from -1 to 1, y from 0.028 to 1 and z
        // at 0.
        labObj.limitMinPosition = new Vector3(-1f, 0.028f, 0);

        gmeObjMain.name = "抽拉物体" + Lab3D.ObjNameNO++;
        labObj.name = gmeObjMain.name;

        labObj.limitMaxPosition = new Vector3(1f, 1f, 0);
        labObj.limitEYType = 0;
        labObj.limitPYType = 2;
        labObj.limitPZType = 2;
        labObj.isUseGravity = true;
        labObj.isKinematic = false;

        Lab3D.labObjs.Add(labObj);
    }

    void Update () {

        if (b)
        {
            // Runs before the mouse check, so on the release frame the object first snaps to dot
            // and then has its z set to 0.
            transform.position = dot.position;
            GetComponent<Rigidbody>().velocity = Vector3.zero;
        }
        if (gmeObjMain.layer == LayerMask.NameToLayer("lab") && Lab3D.mouseState ==1)
        {
            if (labObj.gmeObj.GetComponent<Rigidbody>() != null)
            {
                labObj.gmeObj.GetComponent<Rigidbody>().useGravity = false;
                labObj.gmeObj.GetComponent<Rigidbody>().velocity = new Vector3(0, 0, 0);
                transform.rotation = Quaternion.identity;
                transform.position = new Vector3(transform.position.x, transform.position.y, 0);
                if (b)
                {
                    b = false;
                    labObj.isUseGravity = true;
                    gz.qian.GetComponent<TCControler>().min = new Vector3(-1f, 0.12f, 0f);
                    gz.qian.GetComponent<TCControler>().Refresh();
                }
            }
        }else
        {
            if (labObj.gmeObj.GetComponent<Rigidbody>() != null)
            {
                // Outside that state the rigidbody follows labObj.isUseGravity, which stays false
                // while attached.
                labObj.gmeObj.GetComponent<Rigidbody>().useGravity = labObj.isUseGravity;
            }
        }

        Lab3D.FixPosition(labObj);

    }
    void OnTriggerEnter(Collider other)
    {
        if (other.name=="台面" && gz.b && b==false)
        {
            // Moved to layer 0, so Update's lab-layer branch cannot detach it until its layer
            // changes back.
            gmeObjMain.transform.parent = null;
            gmeObjMain.layer = 0;
            ShowLine.IsResUse = true;
            labObj.isUseGravity = false;

            b = true;
            transform.position = dot.position;

            gz.qian.GetComponent<TCControler>().min = new Vector3(-1f, 0.17f, 0f);
            gz.qian.GetComponent<TCControler>().Refresh();

            if (ShowLine.UseObj != null && ShowLine.UseObj.name == "滴管")
            {
                ShowLine.IsResUse = true;
                base.gameObject.layer = 0;
            }
        }
    }
    public void ReNew()
    {
        b = false;
    }
}
