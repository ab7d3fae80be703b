/*
 * Tracks CameraMain_S.IsChange the same way as CanvasWorldSpace but only touches the canvas event
 * camera: when IsChange turns false the canvas worldCamera is cleared, while switching to World
 * only stores the mode.
 */
using UnityEngine;
using UnityEngine.UI;

public class CanvasWorldSpace_EventCamera : MonoBehaviour
{
    public enum CanvasRayCast
    {
        Graphic,
        World,
    }

    private CanvasRayCast curRayCast = CanvasRayCast.Graphic;

    void Update()
    {
        if (CameraMain_S.IsChange)
        {
            SelectRayCast(CanvasRayCast.World);
        }
        else
        {
            SelectRayCast(CanvasRayCast.Graphic);
        }
    }

    void SelectRayCast(CanvasRayCast rayCast)
    {
        // Returning on an unchanged mode means worldCamera is cleared once per transition, not
        // every frame.
        if (rayCast == curRayCast)
        {
            return;
        }
        curRayCast = rayCast;
        DisPoseCanvasEventCamera();
    }

    void DisPoseCanvasEventCamera()
    {

        switch (curRayCast)
        {
            case CanvasRayCast.Graphic:
                {
                    GetComponent<Canvas>().worldCamera = null;
                }
                break;
            case CanvasRayCast.World:
                {

                }
                break;
        }
    }
}
