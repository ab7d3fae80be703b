using UnityEngine;

// The start poses and positions that rangxianquanzuanqilai records once and returns to.
public partial class rangxianquanzuanqilai : MonoBehaviour
{
    private Vector3 d1, d2;
}
