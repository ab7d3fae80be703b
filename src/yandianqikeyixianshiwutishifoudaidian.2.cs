using UnityEngine;

// The start poses and positions that yandianqikeyixianshiwutishifoudaidian records once and returns to.
public partial class yandianqikeyixianshiwutishifoudaidian : MonoBehaviour
{
    private Vector3 dot1, dot2, ysd;
}
