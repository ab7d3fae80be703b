using UnityEngine;

// The start poses and positions that tanjiutongdianluoxianguancichang records once and returns to.
public partial class tanjiutongdianluoxianguancichang : MonoBehaviour
{
    private Vector3 ys;
}
