/*
 * Declares four private Vector3 fields, all Vector3.zero until first assigned.
 */
using UnityEngine;

public partial class tanjiuxzztduizhiliangshifouyouyingxiang_taldano : MonoBehaviour
{
    private Vector3 initShaoBeiPosition, yspos, ysscale, ysxpnpos;
}
