using UnityEngine;

// The start poses and positions that bijiaobutongwuzhidexirenengli records once and returns to.
public partial class bijiaobutongwuzhidexirenengli : MonoBehaviour
{
    private Vector3 yskedu, yskedu2;
}
