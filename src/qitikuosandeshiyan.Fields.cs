/*
 * Declares one private Vector3 field, initDot, starting at Vector3.zero.
 */
using UnityEngine;

public partial class qitikuosandeshiyan : MonoBehaviour
{
    private Vector3 initDot;
}
