using UnityEngine;

// The start poses and positions that xitiesizaiyangqiliranshao records once and returns to.
public partial class xitiesizaiyangqiliranshao : MonoBehaviour
{
    private Vector3 ysxiaoguo;
}
