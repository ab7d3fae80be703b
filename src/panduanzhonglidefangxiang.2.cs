using UnityEngine;

// The start poses and positions that panduanzhonglidefangxiang records once and returns to.
public partial class panduanzhonglidefangxiang : MonoBehaviour
{
    private Vector3 vecJianDao;
}
