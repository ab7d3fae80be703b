using UnityEngine;

// The start poses and positions that dianhejiangdexianghuzhuoyong records once and returns to.
public partial class dianhejiangdexianghuzhuoyong : MonoBehaviour
{
    private Vector3 dot1, dot2, ysd;
}
