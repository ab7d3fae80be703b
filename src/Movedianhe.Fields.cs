/*
 * Declares two private Vector3 fields on the Movedianhe MonoBehaviour component.
 */
using UnityEngine;

public partial class Movedianhe : MonoBehaviour
{
    private Vector3 startLocalPos, targetPos;
}
