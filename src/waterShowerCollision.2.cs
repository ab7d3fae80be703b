using UnityEngine;

// The start poses and positions that waterShowerCollision records once and returns to.
public partial class waterShowerCollision : MonoBehaviour
{
    private Vector3 LightSoptPos;
}
