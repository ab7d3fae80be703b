/*
 * Keeps two private Vector3 values, both starting at Vector3.zero.
 */
using UnityEngine;

public partial class duikongqihehuchuqitidetanjiu : MonoBehaviour
{
    private Vector3 ysjiqiping1, ysjiqiping2;
}
