using UnityEngine;

// The start poses and positions that kongqiyasuoshileinengzhenda records once and returns to.
public partial class kongqiyasuoshileinengzhenda : MonoBehaviour
{
    private Vector3 oldPos;
}
