/*
 * Turns this canvas into a world-space canvas with no camera, sized 800 by 450, and hands pointer
 * hits to a WorldCanvasRaycast component instead of the stock GraphicRaycaster. The static flag
 * records whether an object named "HomeObject" exists in the scene.
 */
using UnityEngine;
using UnityEngine.UI;

public partial class UIAutoSize : MonoBehaviour
{
    private Canvas mCanvas;
    private RectTransform _canvasRect;
    public static bool isCanvasHomeTongBu = false;

    void Awake()
    {
        _canvasRect = GetComponent<RectTransform>();
        mCanvas = transform.GetComponent<Canvas>();
        mCanvas.renderMode = RenderMode.WorldSpace;
        mCanvas.worldCamera = null;
        transform.GetComponent<RectTransform>().sizeDelta = new Vector2(800f, 450f);
        if (transform.GetComponent<GraphicRaycaster>())
        {
            transform.GetComponent<GraphicRaycaster>().enabled = false;
        }
        if (gameObject.GetComponent<WorldCanvasRaycast>() == null)
        {
            gameObject.AddComponent<WorldCanvasRaycast>();
        }
        else
        {
            gameObject.GetComponent<WorldCanvasRaycast>().enabled = true;
        }
        offset = new Vector3(0, 0.781f, 0.585f);
        // The flag is static, so it is shared by every UIAutoSize, and the last one to run Awake
        // sets its value.
        if (GameObject.Find("HomeObject"))
        {
            isCanvasHomeTongBu = true;
        }
        else
        {
            isCanvasHomeTongBu = false;
        }
    }
}
