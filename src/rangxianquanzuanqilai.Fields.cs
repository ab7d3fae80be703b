/*
 * Declares two private Vector3 fields, both Vector3.zero until first assigned.
 */
using UnityEngine;

public partial class rangxianquanzuanqilai : MonoBehaviour
{
    private Vector3 d1, d2;
}
