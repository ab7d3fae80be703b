/*
 * Declares one private Vector3 field, ysmutiao, starting at Vector3.zero.
 */
using UnityEngine;

public partial class yanzhengmno2decuihuazuoyong : MonoBehaviour
{
    private Vector3 ysmutiao;
}
