using UnityEngine;

// The start poses and positions that shuidefeiteng records once and returns to.
public partial class shuidefeiteng : MonoBehaviour
{
    private Vector3 C_Pos, startPos_HuoChai;
}
