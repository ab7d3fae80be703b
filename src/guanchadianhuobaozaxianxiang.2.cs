using UnityEngine;

// The start poses and positions that guanchadianhuobaozaxianxiang records once and returns to.
public partial class guanchadianhuobaozaxianxiang : MonoBehaviour
{
    private Vector3 gzysd, jjysd, scale, vecTarget;
}
