/*
 * One private direction vector, visible only inside the VReye class.
 */
using UnityEngine;

public partial class VReye : MonoBehaviour
{
    private Vector3 Dir;
}
