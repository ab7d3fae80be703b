/*
 * Declares four private Vector3 fields, kept by value since Vector3 is a struct.
 */
using UnityEngine;

public partial class guanchadianhuobaozaxianxiang : MonoBehaviour
{
    private Vector3 gzysd, jjysd, scale, vecTarget;
}
