using UnityEngine;

// The start poses and positions that tanjiuxzztduizhiliangshifouyouyingxiang_taldano records once and returns to.
public partial class tanjiuxzztduizhiliangshifouyouyingxiang_taldano : MonoBehaviour
{
    private Vector3 initShaoBeiPosition, yspos, ysscale, ysxpnpos;
}
