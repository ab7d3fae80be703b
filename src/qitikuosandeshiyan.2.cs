using UnityEngine;

// The start poses and positions that qitikuosandeshiyan records once and returns to.
public partial class qitikuosandeshiyan : MonoBehaviour
{
    private Vector3 initDot;
}
