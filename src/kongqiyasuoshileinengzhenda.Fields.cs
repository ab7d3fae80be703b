/*
 * Declares one private Vector3 field, oldPos, which starts at Vector3.zero.
 */
using UnityEngine;

public partial class kongqiyasuoshileinengzhenda : MonoBehaviour
{
    private Vector3 oldPos;
}
