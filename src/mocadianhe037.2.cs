using UnityEngine;

// The start poses and positions that mocadianhe037 records once and returns to.
public partial class mocadianhe037 : MonoBehaviour
{
    private Vector3 startLocalPos, targetPos;
}
