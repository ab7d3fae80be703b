/*
 * Declares two private Vector3 fields, both Vector3.zero until first assigned.
 */
using UnityEngine;

public partial class zizhishuiguodianci_tp : MonoBehaviour
{
    private Vector3 maxpos, minpos;
}
