/*
 * Switches this canvas between Unity's GraphicRaycaster and a WorldCanvasRaycast component,
 * following CameraMain_S.IsChange each frame. Update picks a mode, SelectRayCast filters out
 * repeats, and only a real change runs DisPoseCanvasRayCast to swap the components.
 */
using UnityEngine;
using UnityEngine.UI;

public class CanvasWorldSpace : MonoBehaviour
{
    public enum CanvasRayCast
    {
        Graphic,
        World,
    }

    /// <summary>
    /// Starts as Graphic, so nothing is swapped until IsChange first turns true.
    /// </summary>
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
        // This guard keeps the add and destroy below from running every frame; without it World
        // mode would add a new WorldCanvasRaycast on each Update.
        if (rayCast == curRayCast)
        {
            return;
        }
        curRayCast = rayCast;
        DisPoseCanvasRayCast();
    }

    void DisPoseCanvasRayCast()
    {
        
        switch (curRayCast)
        {
            case CanvasRayCast.Graphic:
                {
                    GetComponent<Canvas>().worldCamera = null;
                    if (GetComponent<GraphicRaycaster>())
                    {
                        GetComponent<GraphicRaycaster>().enabled = true;
                    }
                }
                break;
            case CanvasRayCast.World:
                {
                    gameObject.AddComponent<WorldCanvasRaycast>();
                    if (GetComponent<GraphicRaycaster>())
                    {
                        GetComponent<GraphicRaycaster>().enabled = false;
                    }
                }
                break;
        }
        // In Graphic mode any WorldCanvasRaycast left over from World mode is destroyed.
        if (GetComponent<WorldCanvasRaycast>())
        {
            switch (curRayCast)
            {
                case CanvasRayCast.Graphic:
                    Destroy(GetComponent<WorldCanvasRaycast>());
                    break;
                case CanvasRayCast.World:
                    break;
            }
        }

        
    }
}
