/*
 * Declares two private Vector3 fields, kept by value since Vector3 is a struct.
 */
using UnityEngine;

public partial class guangshizhengyangchuanbode : MonoBehaviour
{
    private Vector3 pos, pos1;
}
