using UnityEngine;

// The positions Movedianhe keeps between frames (where a move or drag began, its target and offsets).
public partial class Movedianhe : MonoBehaviour
{
    private Vector3 startLocalPos, targetPos;
}
