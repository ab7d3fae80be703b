/*
 * Declares two private Vector3 fields on the MiniCtrl MonoBehaviour component.
 */
using UnityEngine;

public partial class MiniCtrl : MonoBehaviour
{
    private Vector3 vecLookAt, vecTarget;
}
