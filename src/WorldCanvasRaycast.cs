using UnityEngine;

/// <summary>
/// Marks a world-space canvas whose UI is hit by the VR pointer instead of the GraphicRaycaster;
/// the scripts only add, find, enable and disable it.
/// </summary>
public class WorldCanvasRaycast : MonoBehaviour
{
}
