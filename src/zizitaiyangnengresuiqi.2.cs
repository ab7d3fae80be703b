using UnityEngine;

// The start poses and positions that zizitaiyangnengresuiqi records once and returns to.
public partial class zizitaiyangnengresuiqi : MonoBehaviour
{
    private Vector3 initBoli1Position, initBoli2Position, initPosition, initScale;
}
