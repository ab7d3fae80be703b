using UnityEngine;

// The start poses and positions that ganggangdepinghetiaojian records once and returns to.
public partial class ganggangdepinghetiaojian : MonoBehaviour
{
    private Vector3 yslml, yslmr, ysthc;
}
