using UnityEngine;

// The start poses and positions that guangshizhengyangchuanbode records once and returns to.
public partial class guangshizhengyangchuanbode : MonoBehaviour
{
    private Vector3 pos, pos1;
}
