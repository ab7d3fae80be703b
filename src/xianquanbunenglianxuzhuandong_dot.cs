using UnityEngine;

public class xianquanbunenglianxuzhuandong_dot : MonoBehaviour
{
    public Transform curydot;

    // Update is called once per frame
    void Update()
    {
        // Copies this object's position onto curydot each frame, so the marker tracks a moving
        // coil point.
        curydot.position = this.transform.position;
    }
}
