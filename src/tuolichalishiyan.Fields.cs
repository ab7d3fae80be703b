/*
 * Declares two private Vector3 fields, both Vector3.zero until first assigned.
 */
using UnityEngine;

public partial class tuolichalishiyan : MonoBehaviour
{
    private Vector3 initPosition, initPositionZhiChi1m;
}
