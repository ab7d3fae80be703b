/*
 * Declares three private Vector3 fields, kept by value since Vector3 is a struct.
 */
using UnityEngine;

public partial class ganggangdepinghetiaojian : MonoBehaviour
{
    private Vector3 yslml, yslmr, ysthc;
}
