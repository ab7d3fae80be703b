/*
 * Declares two private Vector3 fields, both Vector3.zero until first assigned.
 */
using UnityEngine;

public partial class shuidefeiteng : MonoBehaviour
{
    private Vector3 C_Pos, startPos_HuoChai;
}
