/*
 * A component that also runs in edit mode, with an empty Start.
 */
using UnityEngine;


[ExecuteInEditMode]
public class AddAll : MonoBehaviour
{

    void Start()
    {
    }
}
