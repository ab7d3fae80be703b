/*
 * Each frame, places this object's camera at the main camera's position mirrored through the
 * mirror plane, so its view looks like a reflection. Update first picks the VR head camera or the
 * named scene camera according to the mode flags, then stops if the plane or either camera is
 * missing.
 */
using UnityEngine;
public class Jing_2_Plan : MonoBehaviour
{
    public GameObject mirrorPlane;
    public Camera mainCamera;
    private Camera mirrorCamera;
    private GameObject ThisGam;
    Vector3 ForRayAngle;
    // Use this for initialization
    void Start()
    {
        mainCamera = GameObject.Find("Overall/Company/People/Camera").GetComponent<Camera>();
        mirrorCamera = GetComponent<Camera>();
        ThisGam = Lab3D.GetRootGameObjectFormChild(this.gameObject, 1);
    }

    // Update is called once per frame
    void Update()
    {
        if (CameraMain_S.IsVR == true && mainCamera.name != "VR/Head")
        {
            mainCamera = ShowLine.VR_Head.GetComponent<Camera>();
        }
        else if (true == CameraMain_S.Is3D && mainCamera.name != "Overall/Company/People/Camera")
        {
            mainCamera = GameObject.Find("Overall/Company/People/Camera").GetComponent<Camera>();
        }
        if (null == mirrorPlane)
        {
            return;
        }
        if (null == mirrorCamera)
        {
            return;
        }
        if (null == mainCamera)
        {
            return;
        }
        Vector3 posInPlaneSpace = mirrorPlane.transform.InverseTransformPoint(mainCamera.transform.position);
        ForRayAngle = mainCamera.transform.position - mirrorPlane.transform.position;
        // Flipping the local Y reflects the point across the plane's local XZ surface, so a camera
        // 2 units above the plane ends up 2 units below it.
        posInPlaneSpace.y = -posInPlaneSpace.y;
        mirrorCamera.transform.position = mirrorPlane.transform.TransformPoint(posInPlaneSpace);
    }
}
