using UnityEngine;

// The positions _YiDong_S keeps between frames (where a move or drag began, its target and offsets).
public partial class _YiDong_S : MonoBehaviour
{
    private Vector3 hitPosition, mouseOldPosition;
}
