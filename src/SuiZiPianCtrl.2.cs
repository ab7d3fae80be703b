using UnityEngine;

// The positions SuiZiPianCtrl keeps between frames (where a move or drag began, its target and offsets).
public partial class SuiZiPianCtrl : MonoBehaviour
{
    private Vector3 startAngle, startPos, targetAngle, targetPos;
}
