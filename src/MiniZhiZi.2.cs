using UnityEngine;

// The positions MiniZhiZi keeps between frames (where a move or drag began, its target and offsets).
public partial class MiniZhiZi : MonoBehaviour
{
    private Vector3 RecordLocalPos;
}
