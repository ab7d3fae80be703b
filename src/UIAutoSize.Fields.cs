using UnityEngine;

// The offset UIAutoSize sets in Awake (0, 0.781, 0.585); nothing reads it.
public partial class UIAutoSize : MonoBehaviour
{
    private Vector3 offset;
}
