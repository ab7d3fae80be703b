/*
 * Declares three private Vector3 fields as state for the partial _JDUIWorldCanvas component.
 */
using UnityEngine;

public partial class _JDUIWorldCanvas : MonoBehaviour
{
    /// <summary>
    /// Without SerializeField, Unity neither saves nor shows these private fields, so each starts
    /// as Vector3.zero.
    /// </summary>
    private Vector3 beforeClickPos, localScale, offsetWorld;
}
