/*
 * Each LateUpdate, places this object at the Position offset in the main camera's local space,
 * with Rotation applied on top of the camera's rotation.
 */
using Baidu.VR;
using UnityEngine;

public class KeepPosToMainCam: MonoBehaviour
{
    public Vector3 Position;
    public Vector3 Rotation;
    private void LateUpdate()
    {
        // Without a main camera the object keeps its last pose.
        if(Camera.main != null)
        
        {
            var camTransform = Camera.main.transform;
            transform.position = camTransform.TransformPoint(Position);
            transform.rotation = camTransform.rotation * Quaternion.Euler(Rotation);
        }
    }

}
