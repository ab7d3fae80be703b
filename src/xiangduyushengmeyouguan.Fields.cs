/*
 * Declares one private Vector3 field, chushi, starting at Vector3.zero.
 */
using UnityEngine;

public partial class xiangduyushengmeyouguan : MonoBehaviour
{
    private Vector3 chushi;
}
