using UnityEngine;

// The positions _JDUIWorldCanvas keeps between frames (where a move or drag began, its target and offsets).
public partial class _JDUIWorldCanvas : MonoBehaviour
{
    private Vector3 beforeClickPos, localScale, offsetWorld;
}
