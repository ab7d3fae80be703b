/*
 * Declares one private Vector3 field, ys, starting at Vector3.zero.
 */
using UnityEngine;

public partial class tanjiutongdianluoxianguancichang : MonoBehaviour
{
    private Vector3 ys;
}
