/*
 * A world-space canvas that floats beside its parent object, pops open when the parent is clicked
 * and shrinks shut on a click elsewhere. Each frame, Update uses CameraMain_S.IsChange to pick a
 * raycaster and the camera to follow. It then reads Lab3D.mouseState to move between four states
 * (closed, opening, opened, closing) and runs the matching scale animation. LateUpdate places the
 * canvas to the camera's right of the parent and turns it to match the camera. Start must run
 * first: it records the authored scale and offset and hides the canvas at zero scale.
 */
using UnityEngine;
using UnityEngine.UI;

public partial class _JDUIWorldCanvas : MonoBehaviour
{
    private _JDUICanvasRayCast curRayCast;

    private GraphicRaycaster graphicRaycaster;
    private WorldCanvasRaycast worldCanvasRaycast;
    private Canvas canvas;
    private Transform mainCamera;

    /// <summary>
    /// At most one of these four flags is true at a time.
    /// </summary>
    private bool isOpened;
    private bool isOpening;
    private bool isClosed;
    private bool isClosing;
    private bool isTouchMax;
    private bool isClicked;

    private float maxScale;
    private float lerpSpeed;
    private float offsetScale;

    private void Start()
    {
        if (GetComponent<GraphicRaycaster>())
        {
            graphicRaycaster = GetComponent<GraphicRaycaster>();
        }
        else
        {
            graphicRaycaster = gameObject.AddComponent<GraphicRaycaster>();
        }

        if (GetComponent<WorldCanvasRaycast>())
        {
            worldCanvasRaycast = GetComponent<WorldCanvasRaycast>();
            worldCanvasRaycast.enabled = false;
        }
        else
        {
            worldCanvasRaycast = gameObject.AddComponent<WorldCanvasRaycast>();
            worldCanvasRaycast.enabled = false;
        }

        canvas = GetComponent<Canvas>();
        canvas.enabled = true;

        localScale = transform.localScale;
        transform.localScale = Vector3.zero;

        // lerpSpeed is used as the Lerp factor, which Lerp clamps to 1. For a scale of 0.01, the
        // snap tolerance is 0.00004 and the factor is 0.08, so each frame closes 8% of the gap.
        // Any scale of 0.125 or more jumps straight to the target.
        offsetScale = localScale.x / 250;
        lerpSpeed = localScale.x * 8;
        // Opening overshoots to 120% of the authored size, then settles back.
        maxScale = 1.2f;

        isClosed = true;
        isOpened = isOpening = isClosing = false;

        mainCamera = Camera.main.transform;
        // Only the length of this offset is used later, so its direction is dropped.
        offsetWorld = transform.position - transform.parent.position;
    }

    private void Update()
    {
        if (!CameraMain_S.IsChange)
        {
            SelectRayCast(_JDUICanvasRayCast.Graphic);
            mainCamera = Camera.main.transform;
        }
        else
        {
            SelectRayCast(_JDUICanvasRayCast.World);
            mainCamera = ShowLine.VR_Head.transform;
        }

        if (Lab3D.mouseState == 1)
        {
            if (transform.parent.gameObject.layer == 8)
            {
                // With IsChange set, a state-1 frame over a layer-8 parent opens a closed canvas
                // at once.
                if (CameraMain_S.IsChange && isClosed)
                {
                    isOpening = true;
                    isOpened = isClosed = isClosing = false;
                }

                isClicked = true;
            }
            else if (isOpened)
            {
                // Resetting isTouchMax makes the next opening overshoot again.
                isClosing = true;
                isClosed = isOpened = isOpening = isTouchMax = false;
            }
        }
        else if (Lab3D.mouseState == 0)
        {
            // Otherwise the canvas opens on the next state-0 frame after such a click, but only if
            // the parent is still where it was before the click, so dragging it does not open the
            // canvas. Unity's Vector3 == is an approximate comparison.
            if (!CameraMain_S.IsChange && beforeClickPos == transform.parent.position && isClicked && isClosed)
            {
                isOpening = true;
                isOpened = isClosed = isClosing = false;
            }

            isClicked = false;
            beforeClickPos = transform.parent.position;
        }

        if (isOpening)
        {
            OpenWorldCanvasAnimation();
        }
        else if (isClosing)
        {
            CloseWorldCanvasAnimation();
        }
    }

    private void LateUpdate()
    {
        transform.position = transform.parent.position + offsetWorld.magnitude * mainCamera.right;
        transform.rotation = mainCamera.rotation;
    }

    /// <summary>
    /// 选择相应RayCast
    /// </summary>
    /// <param name="rayCast">Ray cast.</param>
    void SelectRayCast(_JDUICanvasRayCast rayCast)
    {
        // curRayCast starts at the enum's zero value, so selecting that value first returns here
        // and the setup from Start stays in place.
        if (rayCast == curRayCast)
            return;

        curRayCast = rayCast;
        DisPoseCanvasRayCast();
    }

    /// <summary>
    /// Disposes the canvas ray cast.
    /// </summary>
    void DisPoseCanvasRayCast()
    {
        if (curRayCast == 0)
        {
            GetComponent<Canvas>().worldCamera = null;
            graphicRaycaster.enabled = true;
            worldCanvasRaycast.enabled = false;
            return;
        }

        if (curRayCast == _JDUICanvasRayCast.World)
        {
            graphicRaycaster.enabled = false;
            worldCanvasRaycast.enabled = true;
        }
    }

    void OpenWorldCanvasAnimation()
    {
        if (!isTouchMax)
        {
            // Only the x component is lerped and then applied to all axes. The final snap restores
            // the full authored vector.
            transform.localScale = Vector3.one * Mathf.Lerp(transform.localScale.x, localScale.x * maxScale, lerpSpeed);

            if (Mathf.Abs(transform.localScale.x - localScale.x * maxScale) < offsetScale)
            {
                transform.localScale = localScale * maxScale;
                isTouchMax = true;
            }
        }
        else
        {
            transform.localScale = Vector3.one * Mathf.Lerp(transform.localScale.x, localScale.x, lerpSpeed);

            if (Mathf.Abs(transform.localScale.x - localScale.x) < offsetScale)
            {
                isOpening = false;
                isOpened = true;
                transform.localScale = localScale;
            }
        }
    }

    void CloseWorldCanvasAnimation()
    {
        // The close animation uses the same factor and tolerance as opening, but has no overshoot.
        transform.localScale = Vector3.one * Mathf.Lerp(transform.localScale.x, 0, lerpSpeed);

        if (Mathf.Abs(transform.localScale.x - 0) < offsetScale)
        {
            transform.localScale = Vector3.zero;
            isClosing = false;
            isClosed = true;
        }
    }
}
