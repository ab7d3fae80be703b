/*
 * Declares five private Vector3 fields, kept by value since Vector3 is a struct.
 */
using UnityEngine;

public partial class gucedaqiyadezhi : MonoBehaviour
{
    private Vector3 t0, tmp, vecLaTiao, vecTrans, vecZhenTou;
}
