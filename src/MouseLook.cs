using UnityEngine;

/// <summary>
/// 手柄标注点，使得容易在VR端看到
/// </summary>
public class MouseLook : MonoBehaviour
{
    GameObject Cam; // The camera that is filming the scene is
                    // underneath a child of the main camera.
                    // This is used to align the look directions
                    // of the main camera rig and the cloned 
                    // camera that will be used to record.

    void Start()
    {

    }

    void Update()
    {
        // Until CenterEyeAnchor is found, the name search repeats every frame and that frame
        // applies no rotation.
        if (!Cam)
        {
            Cam = GameObject.Find("CenterEyeAnchor");
            return;
        }
        // Align my rotation with the cloned camera
        gameObject.transform.rotation = Cam.transform.rotation;
    }
}
