/*
 * Declares one private Vector3 field on the MiniZhiZi MonoBehaviour component.
 */
using UnityEngine;

public partial class MiniZhiZi : MonoBehaviour
{
    private Vector3 RecordLocalPos;
}
