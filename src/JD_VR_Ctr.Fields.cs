/*
 * Declares three private vectors that the other parts of the partial class JD_VR_Ctr share.
 */
using UnityEngine;

public partial class JD_VR_Ctr : MonoBehaviour
{
    /// <summary>
    /// Only code inside JD_VR_Ctr can read or set these private fields.
    /// </summary>
    private Vector3 arcSpeed, localPosition, pos0;
}
