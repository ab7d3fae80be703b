using UnityEngine;

// The drag limits of ganggandepinghetiaojian_thc and the positions it records once and returns to.
public partial class ganggandepinghetiaojian_thc : MonoBehaviour
{
    private Vector3 maxpos, minpos, ys;
}
