/*
 * Private angle and position vectors, visible only inside SuiZiPianCtrl.
 */
using UnityEngine;

public partial class SuiZiPianCtrl : MonoBehaviour
{
    private Vector3 startAngle, startPos, targetAngle, targetPos;
}
