using UnityEngine;

// The positions _PanelShow_S_090 keeps between frames (where a move or drag began, its target and offsets).
public partial class _PanelShow_S_090 : MonoBehaviour
{
    private Vector3 v3MouseWhenDown, v3OldPosition;
}
