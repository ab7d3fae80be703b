/*
 * Keeps three private Vector3 values, all starting at Vector3.zero.
 */
using UnityEngine;

public partial class dianhejiangdexianghuzhuoyong : MonoBehaviour
{
    private Vector3 dot1, dot2, ysd;
}
