/*
 * Declares three private Vector3 fields, all Vector3.zero until first assigned.
 */
using UnityEngine;

public partial class xiaocizhen045 : MonoBehaviour
{
    private Vector3 ys1, ys2, ys3;
}
