/*
 * Declares three private Vector3 fields, kept by value since Vector3 is a struct.
 */
using UnityEngine;

public partial class ganggangdepinghentiaojian_gm : MonoBehaviour
{
    private Vector3 maxpos, minpos, ys;
}
