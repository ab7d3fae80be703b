/*
 * Holds two private Vector3 fields, each Vector3.zero until first assigned.
 */
using UnityEngine;

public partial class _PanelShow_S : MonoBehaviour
{
    private Vector3 v3MouseWhenDown, v3OldPosition;
}
