using UnityEngine;

public class LookAtCamera : MonoBehaviour
{
    public GameObject gmeCamera;
    // Use this for initialization
    void Start()
    {
        // Overwrites any Inspector assignment; the rig object must be named exactly this.
        gmeCamera = GameObject.Find("[CameraRig]");
    }

    // Update is called once per frame
    void Update()
    {
        this.transform.LookAt(gmeCamera.transform);
    }
}
