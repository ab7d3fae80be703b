/*
 * Declares one private Vector3 field, LightSoptPos, starting at Vector3.zero.
 */
using UnityEngine;

public partial class waterShowerCollision : MonoBehaviour
{
    private Vector3 LightSoptPos;
}
