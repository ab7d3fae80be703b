using UnityEngine;

// The start poses and positions that yangqidexingzhi records once and returns to.
public partial class yangqidexingzhi : MonoBehaviour
{
    private Vector3 ysxiaoguo;
}
