/*
 * Declares four private Vector3 fields, all Vector3.zero until first assigned.
 */
using UnityEngine;

public partial class zizitaiyangnengresuiqi : MonoBehaviour
{
    private Vector3 initBoli1Position, initBoli2Position, initPosition, initScale;
}
