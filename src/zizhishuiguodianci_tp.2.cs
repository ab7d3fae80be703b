using UnityEngine;

// The drag limits of zizhishuiguodianci_tp and the positions it records once and returns to.
public partial class zizhishuiguodianci_tp : MonoBehaviour
{
    private Vector3 maxpos, minpos;
}
