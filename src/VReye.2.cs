using UnityEngine;

// The positions VReye keeps between frames (where a move or drag began, its target and offsets).
public partial class VReye : MonoBehaviour
{
    private Vector3 Dir;
}
