using UnityEngine;

// The positions MiniCtrl keeps between frames (where a move or drag began, its target and offsets).
public partial class MiniCtrl : MonoBehaviour
{
    private Vector3 vecLookAt, vecTarget;
}
