/*
 * Declares one private Vector3 field, ysxiaoguo, starting at Vector3.zero.
 */
using UnityEngine;

public partial class yangqidexingzhi : MonoBehaviour
{
    private Vector3 ysxiaoguo;
}
