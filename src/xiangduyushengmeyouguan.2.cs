using UnityEngine;

// The start poses and positions that xiangduyushengmeyouguan records once and returns to.
public partial class xiangduyushengmeyouguan : MonoBehaviour
{
    private Vector3 chushi;
}
