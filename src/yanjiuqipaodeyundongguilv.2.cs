using UnityEngine;

// The start poses and positions that yanjiuqipaodeyundongguilv records once and returns to.
public partial class yanjiuqipaodeyundongguilv : MonoBehaviour
{
    private Vector3 initQiPaoPosition;
}
