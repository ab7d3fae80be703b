/*
 * Declares one private Vector3 field, initQiPaoPosition, starting at Vector3.zero.
 */
using UnityEngine;

public partial class yanjiuqipaodeyundongguilv : MonoBehaviour
{
    private Vector3 initQiPaoPosition;
}
