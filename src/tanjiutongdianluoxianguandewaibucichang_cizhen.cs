/*
 * Registers this object with Lab3D as a lab object on Awake, with position limits of x from -0.25
 * to 0.25 and z from -0.08 to 0.3, and each frame sets its Rigidbody's gravity and velocity
 * depending on its layer and Lab3D.mouseState.
 */
using UnityEngine;

public class tanjiutongdianluoxianguandewaibucichang_cizhen : MonoBehaviour {
    private GameObject gmeObjMain;
    private LabObject labObj;
    public LensFlare dengpao;
    /// <summary>
    /// Registration happens in Awake so the entry is in Lab3D.labObjs before any Start method runs.
    /// </summary>
    void Awake()
    {
        gmeObjMain = gameObject;

        labObj = new LabObject();

        labObj.name = gmeObjMain.name;
        labObj.gmeObj = gmeObjMain;

        // Both limits use the current y, so the allowed y range is the single starting height.
        labObj.limitMinPosition = new Vector3(-0.25f, transform.position.y, -0.08f);
        labObj.limitMaxPosition = new Vector3(0.25f, transform.position.y, 0.3f);

        labObj.limitEZType = 0;
        labObj.limitEXType = 0;
        labObj.limitEYType = 0;
        labObj.limitMinEulerAngles = new Vector3(0, 0, 0);

        labObj.limitPXType = 2;
        labObj.limitPYType = 2;
        labObj.limitPZType = 2;

        labObj.isKinematic = true;
        labObj.isUseGravity = false;

        Lab3D.labObjs.Add(labObj);

    }
    void Update()
    {
        // While the object is on the named layer and Lab3D.mouseState is 1, gravity is off and all
        // motion is cleared.
        if (gmeObjMain.layer == LayerMask.NameToLayer(vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(886)) && Lab3D.mouseState == 1)
        {
            if (labObj.gmeObj.GetComponent<Rigidbody>() != null)
            {
                labObj.gmeObj.GetComponent<Rigidbody>().useGravity = false;
                labObj.gmeObj.GetComponent<Rigidbody>().velocity = new Vector3(0, 0, 0);
            }
        }
        else
        {
            // Otherwise gravity follows labObj.isUseGravity, false here, and only the vertical
            // velocity is kept, stopping horizontal drift.
            if (labObj.gmeObj.GetComponent<Rigidbody>() != null)
            {
                labObj.gmeObj.GetComponent<Rigidbody>().useGravity = labObj.isUseGravity;
                labObj.gmeObj.GetComponent<Rigidbody>().velocity = new Vector3(0, labObj.gmeObj.GetComponent<Rigidbody>().velocity.y, 0);
            }
        }
    }
}
