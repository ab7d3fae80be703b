/*
 * Keeps two private Vector3 values, both starting at Vector3.zero.
 */
using UnityEngine;

public partial class bijiaobutongwuzhidexirenengli : MonoBehaviour
{
    private Vector3 yskedu, yskedu2;
}
