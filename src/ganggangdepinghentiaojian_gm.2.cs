using UnityEngine;

// The drag limits of ganggangdepinghentiaojian_gm and the positions it records once and returns to.
public partial class ganggangdepinghentiaojian_gm : MonoBehaviour
{
    private Vector3 maxpos, minpos, ys;
}
