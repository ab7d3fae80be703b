using UnityEngine;

// The limits that Awake and Refresh copy into this part's Lab3D.TranslateControl entry.
public partial class TCControler : MonoBehaviour
{
    public Vector3 lineBegin;
    public Vector3 lineEnd;
    public Vector3 min;
    public Vector3 max;
    public Vector3 tcRotate;
    public Vector3 tcPosition;
}
