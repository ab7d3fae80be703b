/*
 * Exposes endPos as a public field, so Unity serializes it and shows it in the Inspector.
 */
using UnityEngine;

public partial class phy_velverio_062 : MonoBehaviour
{
    public Vector3 endPos;
}
