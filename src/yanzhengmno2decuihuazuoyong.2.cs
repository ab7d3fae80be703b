using UnityEngine;

// The start poses and positions that yanzhengmno2decuihuazuoyong records once and returns to.
public partial class yanzhengmno2decuihuazuoyong : MonoBehaviour
{
    private Vector3 ysmutiao;
}
