/*
 * Declares four private Vector3 fields, kept by value since Vector3 is a struct.
 */
using UnityEngine;

public partial class kongqituidongsaizishileinengjianshao : MonoBehaviour
{
    private Vector3 pos, pos1, pos2, pos3;
}
