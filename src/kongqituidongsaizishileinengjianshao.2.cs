using UnityEngine;

// The start poses and positions that kongqituidongsaizishileinengjianshao records once and returns to.
public partial class kongqituidongsaizishileinengjianshao : MonoBehaviour
{
    private Vector3 pos, pos1, pos2, pos3;
}
