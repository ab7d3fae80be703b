using UnityEngine;

// The point the mouse ray hit when a drag began, and the world point under the mouse in the last frame.
public partial class _YiDong_S : MonoBehaviour
{
    private Vector3 hitPosition, mouseOldPosition;
}
