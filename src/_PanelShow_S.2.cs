using UnityEngine;

// The positions _PanelShow_S keeps between frames (where a move or drag began, its target and offsets).
public partial class _PanelShow_S : MonoBehaviour
{
    private Vector3 v3MouseWhenDown, v3OldPosition;
}
