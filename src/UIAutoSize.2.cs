using UnityEngine;

// The positions UIAutoSize keeps between frames (where a move or drag began, its target and offsets).
public partial class UIAutoSize : MonoBehaviour
{
    private Vector3 offset;
}
