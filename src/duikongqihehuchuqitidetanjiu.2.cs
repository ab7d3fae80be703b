using UnityEngine;

// The start poses and positions that duikongqihehuchuqitidetanjiu records once and returns to.
public partial class duikongqihehuchuqitidetanjiu : MonoBehaviour
{
    private Vector3 ysjiqiping1, ysjiqiping2;
}
