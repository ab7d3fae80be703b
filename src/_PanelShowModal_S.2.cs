using UnityEngine;

// The positions _PanelShowModal_S keeps between frames (where a move or drag began, its target and offsets).
public partial class _PanelShowModal_S : MonoBehaviour
{
	private Vector3 v3MouseWhenDown, v3OldPosition;
}
