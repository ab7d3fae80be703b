using UnityEngine;

// The positions JD_VR_Ctr keeps between frames (where a move or drag began, its target and offsets).
public partial class JD_VR_Ctr : MonoBehaviour
{
    private Vector3 arcSpeed, localPosition, pos0;
}
