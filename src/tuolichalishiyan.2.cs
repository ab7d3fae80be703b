using UnityEngine;

// The start poses and positions that tuolichalishiyan records once and returns to.
public partial class tuolichalishiyan : MonoBehaviour
{
    private Vector3 initPosition, initPositionZhiChi1m;
}
