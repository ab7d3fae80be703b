/*
 * Declares one private Vector3 field, vecJianDao, starting at Vector3.zero.
 */
using UnityEngine;

public partial class panduanzhonglidefangxiang : MonoBehaviour
{
    private Vector3 vecJianDao;
}
