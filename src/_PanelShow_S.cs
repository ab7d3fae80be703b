/*
 * Runs a floating UI panel that can take focus, close, and be resized from its edges and corners,
 * sharing static state through Lab3D. Clicking or pressing inside the panel makes it the current
 * panel in Lab3D.gmePanelControlDown and raises Lab3D.isMouseCtrlButton. Update then draws the
 * current panel's title opaque and every other panel's title faint. A resize handle calls an Enter
 * method to swap the cursor, PanelSizeControlDown once on press, a drag method on every move, and
 * OnEndDrag at release. Each drag method rebuilds size and position from the values taken at
 * press, not from the previous frame, and clamps them to fMinWidth and fMinHeight.
 */
using UnityEngine;
using UnityEngine.UI;

public partial class _PanelShow_S : MonoBehaviour
{
    public GameObject gmePanelTitle;
    public GameObject gmeParent;
    /// <summary>
    /// Gate that lets the mouse hit test in FixedUpdate run once per rendered frame; Update raises
    /// it and FixedUpdate lowers it.
    /// </summary>
    public bool isCanFixedUpdate;
    /// <summary>
    /// Panel width and height in local units, captured by PanelSizeControlDown and read by every
    /// drag method as the starting size.
    /// </summary>
    public float fOldWidth;
    public float fOldHeight;
    /// <summary>
    /// Lower size limits for resizing; they are not set in this code, so they keep whatever the
    /// inspector gives them.
    /// </summary>
    public float fMinWidth;
    public float fMinHeight;
    /// <summary>
    /// Cursor images shared by the resize handles: the corner pairs and the edge pairs reuse the
    /// same textures with different hotspots.
    /// </summary>
    public Texture2D cursorTexture1;
    public Texture2D cursorTexture2;
    public Texture2D cursorTexture3;
    public Texture2D cursorTexture4;
    /// <summary>
    /// True while a resize drag is in progress, so that leaving a handle mid-drag does not reset
    /// the cursor.
    /// </summary>
    public bool isDraging = false;
    public GameObject gmeCameraMain;
    public CameraMain_S cameraMain_S;
    public GameObject gmeRunScript;
    void Awake()
    {
        // 找相机
        gmeCameraMain = GameObject.Find("CameraMain");
        if (gmeCameraMain == null)
        {
            Debug.Log("CameraMain not found");
        }
        else
        {
            cameraMain_S = gmeCameraMain.GetComponent<CameraMain_S>();
        }

        // 找全局脚本
        gmeRunScript = GameObject.Find("RunScript");
        if (gmeRunScript == null)
        {
            Debug.Log("fjlasdjflaksdjfsdffh");
        }

        // If a texture is missing, 'as' yields null, and Cursor.SetCursor with null shows the
        // default system cursor instead.
        cursorTexture1 = Resources.Load("Cursors/cursor6") as Texture2D;
        cursorTexture2 = Resources.Load("Cursors/cursor5") as Texture2D;
        cursorTexture3 = Resources.Load("Cursors/cursor4") as Texture2D;
        cursorTexture4 = Resources.Load("Cursors/cursor1") as Texture2D;
    }
    void Start()
    {
        // 获取面板标题
        gmePanelTitle = Lab3D.GetChildGameObjectStartsWith(gameObject, "gmePanelTitle");

        // A panel that has just started becomes the current one, so its title is drawn at full
        // alpha from the first Update.
        Lab3D.gmePanelControlDown = gameObject;

    }

    // 鼠标在面板范围内按下时，屏蔽场景的鼠标操作
    void FixedUpdate()
    {
        if (isCanFixedUpdate == true)
        {
            isCanFixedUpdate = false;
            // GetMouseButtonDown is true only in the frame the button went down, so a held button
            // does not keep setting the flag.
            if (Input.GetMouseButtonDown(0))
            {
                RectTransform rect = gameObject.GetComponent<RectTransform>();
                float fScale = gameObject.transform.lossyScale.x;

                // The bounds assume the pivot is centred and scale width and height by
                // lossyScale.x alone; e.g. position x 500, width 200, scale 1.5 gives a hit range
                // of 350 to 650.
                if ((Input.mousePosition.x >= gameObject.transform.position.x - rect.rect.width * fScale / 2) &&
                    (Input.mousePosition.x <= gameObject.transform.position.x + rect.rect.width * fScale / 2) &&
                    (Input.mousePosition.y >= gameObject.transform.position.y - rect.rect.height * fScale / 2) &&
                    (Input.mousePosition.y <= gameObject.transform.position.y + rect.rect.height * fScale / 2))
                {
                    Lab3D.isMouseCtrlButton = true;
                }
            }
        }
    }

    // 当前面板标题高亮，屏幕尺寸改变时缩放面板
    void Update()
    {
        // A frame without a fixed step has not run the hit test yet, so it runs here, still once
        // per frame; then the flag is raised for the next frame.
        FixedUpdate();
        isCanFixedUpdate = true;
        // The title is fully opaque only for the current panel; others keep the same colour at
        // alpha 0.2.
        if (gmePanelTitle != null)
        {
            if (Lab3D.gmePanelControlDown == gameObject)
            {
                gmePanelTitle.GetComponent<Image>().color = new Color(0.945f, 0.55686f, 0.215686f, 1f);
            }
            else
            {
                gmePanelTitle.GetComponent<Image>().color = new Color(0.945f, 0.55686f, 0.215686f, 0.2f);
            }
        }
        // While Lab3D.isReSized stays true this is applied every frame, as a uniform ratio; e.g.
        // base 1 and scale 1.25 give a local scale of 0.8 on all axes.
        if (Lab3D.isReSized == true)
        {
            gameObject.transform.localScale = new Vector3(Lab3D.PanelFormScaleBase / Lab3D.PanelFormScale, Lab3D.PanelFormScaleBase / Lab3D.PanelFormScale, Lab3D.PanelFormScaleBase / Lab3D.PanelFormScale);
        }
    }

    void OnDisable()
    {
        // Hands current-panel status to gmeParent when this panel is hidden or destroyed; if
        // gmeParent is unset, the current panel becomes null.
        Lab3D.gmePanelControlDown = gmeParent;
    }

    // 点击面板时设为当前面板，并取消场景中选中对象的高亮
    public void OnMouseDown()
    {
        // Marking this panel current makes Update highlight its title, and isMouseCtrlButton is
        // raised as in the FixedUpdate hit test.
        Lab3D.gmePanelControlDown = gameObject;
        Lab3D.isPanelControlDown = true;
        Lab3D.isMouseCtrlButton = true;

        // Turns off the previous scene selection: it moves the object and its children back to the
        // Default layer and switches its highlighter off.
        if (Lab3D.lastSelectedGmeObjName != "")
        {
            GameObject gme = GameObject.Find(Lab3D.lastSelectedGmeObjName);
            if (gme != null)
            {
                gme.layer = LayerMask.NameToLayer("Default");
                Lab3D.SetChildLayer(gme, "Default");
                HighlightingSystem.Highlighter selectedHighlighter = gme.GetComponent<HighlightingSystem.Highlighter>();
                if (selectedHighlighter != null)
                {
                    selectedHighlighter.ConstantOffImmediate();
                }
            }
            // The name is cleared even if no object with that name was found, so a stale name is
            // never retried.
            Lab3D.lastSelectedGmeObjName = "";
        }
    }

    public void OnMouseUp()
    {
        Lab3D.isPanelControlDown = false;
    }

    public void NoMove()
    {
        Lab3D.isMouseCtrlButton = true;
    }

    public void OnClose()
    {
        // Destroy runs OnDisable first, so closing or cancelling also hands focus to gmeParent.
        Destroy(gameObject);
    }

    public void OnCancel()
    {
        Destroy(gameObject);
    }

    public void OnEndDrag()
    {
        isDraging = false;
        // A null texture restores the system cursor once the resize ends.
        Cursor.SetCursor(null, Vector2.zero, CursorMode.Auto);
    }

    /// <summary>
    /// Edge handles only change the cursor; the hotspot offsets are fixed per handle and do not
    /// depend on the texture size.
    /// </summary>
    public void PanelSizeControlLeftEnter()
    {
        Cursor.SetCursor(cursorTexture4, new Vector2(64, 12), CursorMode.Auto);
    }

    public void PanelSizeControlRightEnter()
    {
        Cursor.SetCursor(cursorTexture4, new Vector2(45, 12), CursorMode.Auto);
    }

    public void PanelSizeControlTopEnter()
    {
        Cursor.SetCursor(cursorTexture2, new Vector2(12, 64), CursorMode.Auto);
    }

    public void PanelSizeControlBottomEnter()
    {
        Cursor.SetCursor(cursorTexture2, new Vector2(12, 45), CursorMode.Auto);
    }

    /// <summary>
    /// Opposite corners share a texture: top-left and bottom-right use cursorTexture1, and
    /// top-right and bottom-left use cursorTexture3.
    /// </summary>
    public void PanelSizeControlLTEnter()
    {
        Cursor.SetCursor(cursorTexture1, new Vector2(50, 50), CursorMode.Auto);
    }

    public void PanelSizeControlRTEnter()
    {
        Cursor.SetCursor(cursorTexture3, new Vector2(50, 50), CursorMode.Auto);
    }

    public void PanelSizeControlLBEnter()
    {
        Cursor.SetCursor(cursorTexture3, new Vector2(32, 32), CursorMode.Auto);
    }

    public void PanelSizeControlRBEnter()
    {
        Cursor.SetCursor(cursorTexture1, new Vector2(32, 32), CursorMode.Auto);
    }

    public void PanelSizeControlCursorExit()
    {
        // The pointer can slip off a thin handle while dragging, so the resize cursor is kept
        // until OnEndDrag resets it.
        if (isDraging == false)
        {
            Cursor.SetCursor(null, Vector2.zero, CursorMode.Auto);
        }
    }


    // 记录拖动按钮按下时的相关值
    public void PanelSizeControlDown()
    {
        // Must run before any drag method, since they all measure the mouse offset from
        // v3MouseWhenDown and rebuild from v3OldPosition and the old size.
        Lab3D.isMouseCtrlButton = true;
        v3MouseWhenDown = Input.mousePosition;

        v3OldPosition = gameObject.transform.position;
        fOldWidth = gameObject.GetComponent<RectTransform>().rect.width;
        fOldHeight = gameObject.GetComponent<RectTransform>().rect.height;
    }

    // 缩放面板
    public void PanelSizeControlLeftDrag()
    {

        // Screen-pixel mouse motion is divided by lossyScale to get local width, while the
        // position shift stays in screen units.
        float fScale = gameObject.transform.lossyScale.x;
        float width;
        // Example: old width 400, scale 2, mouse moved +100 px gives width 350 local (700 px on
        // screen, 100 less), and the centre moves +50 px, so the right edge stays put.
        width = fOldWidth - (Input.mousePosition.x - v3MouseWhenDown.x) / fScale;
        float deltaWidth = (Input.mousePosition.x - v3MouseWhenDown.x) / 2;

        // With the width clamped, the shift is taken from the clamped size instead: old 400, min
        // 300, scale 2 gives +100 px, which still keeps the right edge fixed.
        if (width < fMinWidth)
        {
            width = fMinWidth;
            deltaWidth = (fOldWidth - width) / 2 * fScale;
        }

        // Writing rect.height back as sizeDelta leaves the height as it is while the anchors
        // coincide, so that sizeDelta equals the rect size.
        gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(width, gameObject.GetComponent<RectTransform>().rect.height);
        gameObject.transform.position = v3OldPosition + new Vector3(deltaWidth, 0, 0);

        isDraging = true;
    }
    public void PanelSizeControlRightDrag()
    {

        float fScale = gameObject.transform.lossyScale.x;
        float width;
        // Dragging the right edge grows the width with the mouse, and the centre follows by half
        // so the left edge stays fixed.
        width = fOldWidth + (Input.mousePosition.x - v3MouseWhenDown.x) / fScale;
        float deltaWidth = (Input.mousePosition.x - v3MouseWhenDown.x) / 2;

        if (width < fMinWidth)
        {
            width = fMinWidth;
            // The negative shift moves the centre left, toward the fixed left edge, by half the
            // width lost down to the minimum.
            deltaWidth = -(fOldWidth - width) / 2 * fScale;
        }

        gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(width, gameObject.GetComponent<RectTransform>().rect.height);
        gameObject.transform.position = v3OldPosition + new Vector3(deltaWidth, 0, 0);

        isDraging = true;
    }
    public void PanelSizeControlTopDrag()
    {

        float fScale = gameObject.transform.lossyScale.y;
        float height;
        // Vertical resizes use lossyScale.y, unlike the corner methods, which use x for both axes.
        height = fOldHeight + (Input.mousePosition.y - v3MouseWhenDown.y) / fScale;
        float deltaHeight = (Input.mousePosition.y - v3MouseWhenDown.y) / 2;

        if (height < fMinHeight)
        {
            height = fMinHeight;
            // Clamped: the centre moves down toward the fixed bottom edge by half the height lost,
            // converted to screen units.
            deltaHeight = -(fOldHeight - height) / 2 * fScale;
        }

        gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(gameObject.GetComponent<RectTransform>().rect.width, height);
        gameObject.transform.position = v3OldPosition + new Vector3(0, deltaHeight, 0);

        isDraging = true;
    }
    public void PanelSizeControlBottomDrag()
    {

        float fScale = gameObject.transform.lossyScale.y;
        float height;
        // Moving the mouse down (negative dy) grows the height, and the centre shifts down by
        // half, so the top edge stays fixed.
        height = fOldHeight - (Input.mousePosition.y - v3MouseWhenDown.y) / fScale;
        float deltaHeight = (Input.mousePosition.y - v3MouseWhenDown.y) / 2;

        if (height < fMinHeight)
        {
            height = fMinHeight;
            deltaHeight = (fOldHeight - height) / 2 * fScale;
        }

        gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(gameObject.GetComponent<RectTransform>().rect.width, height);
        gameObject.transform.position = v3OldPosition + new Vector3(0, deltaHeight, 0);

        // This width check runs only after a bottom-edge drag and only raises a width below
        // fMinWidth; it does not move the panel.
        if (gameObject.GetComponent<RectTransform>().rect.width < fMinWidth)
        {
            gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(fMinWidth, gameObject.GetComponent<RectTransform>().rect.height);
        }
        isDraging = true;
    }
    public void PanelSizeControlLT()
    {
        // Corner drags set sizeDelta first and then read the rect back, so each clamp compares the
        // size actually applied.
        isDraging = true;

        float fScale = gameObject.transform.lossyScale.x;
        // Width follows the left edge (minus dx) and height follows the top edge (plus dy), both
        // divided by the x scale.
        gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(fOldWidth - (Input.mousePosition.x - v3MouseWhenDown.x) / fScale, fOldHeight + (Input.mousePosition.y - v3MouseWhenDown.y) / fScale);

        float width = gameObject.GetComponent<RectTransform>().rect.width;
        float height = gameObject.GetComponent<RectTransform>().rect.height;
        float deltaWidth = (Input.mousePosition.x - v3MouseWhenDown.x) / 2;

        // The width clamp keeps the unclamped height; the height clamp below then reads the
        // already clamped width, so both limits hold at the end.
        if (width < fMinWidth)
        {
            gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(fMinWidth, gameObject.GetComponent<RectTransform>().rect.height);
            width = fMinWidth;
            deltaWidth = (fOldWidth - width) / 2 * fScale;
        }

        float deltaHeight = (Input.mousePosition.y - v3MouseWhenDown.y) / 2;
        if (height < fMinHeight)
        {
            gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(gameObject.GetComponent<RectTransform>().rect.width, fMinHeight);
            height = fMinHeight;
            deltaHeight = -(fOldHeight - height) / 2 * fScale;
        }

        // Both shifts are half the screen movement, or are taken from the clamped size, so the
        // bottom-right corner stays fixed.
        gameObject.transform.position = v3OldPosition + new Vector3(deltaWidth, deltaHeight, 0);
    }
    public void PanelSizeControlLB()
    {
        isDraging = true;

        float fScale = gameObject.transform.lossyScale.x;
        // Left and bottom edges move, so a clamped width or height shifts the centre positively,
        // toward the fixed right and top edges.
        gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(fOldWidth - (Input.mousePosition.x - v3MouseWhenDown.x) / fScale, fOldHeight - (Input.mousePosition.y - v3MouseWhenDown.y) / fScale);

        float width = gameObject.GetComponent<RectTransform>().rect.width;
        float height = gameObject.GetComponent<RectTransform>().rect.height;
        float deltaWidth = (Input.mousePosition.x - v3MouseWhenDown.x) / 2;

        if (width < fMinWidth)
        {
            gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(fMinWidth, gameObject.GetComponent<RectTransform>().rect.height);
            width = fMinWidth;
            deltaWidth = (fOldWidth - width) / 2 * fScale;
        }

        float deltaHeight = (Input.mousePosition.y - v3MouseWhenDown.y) / 2;
        if (height < fMinHeight)
        {
            gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(gameObject.GetComponent<RectTransform>().rect.width, fMinHeight);
            height = fMinHeight;
            deltaHeight = (fOldHeight - height) / 2 * fScale;
        }

        gameObject.transform.position = v3OldPosition + new Vector3(deltaWidth, deltaHeight, 0);
    }
    public void PanelSizeControlRT()
    {
        isDraging = true;

        float fScale = gameObject.transform.lossyScale.x;
        // Right and top edges move, so both clamped shifts are negative, keeping the bottom-left
        // corner fixed.
        gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(fOldWidth + (Input.mousePosition.x - v3MouseWhenDown.x) / fScale, fOldHeight + (Input.mousePosition.y - v3MouseWhenDown.y) / fScale);

        float width = gameObject.GetComponent<RectTransform>().rect.width;
        float height = gameObject.GetComponent<RectTransform>().rect.height;
        float deltaWidth = (Input.mousePosition.x - v3MouseWhenDown.x) / 2;

        if (width < fMinWidth)
        {
            gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(fMinWidth, gameObject.GetComponent<RectTransform>().rect.height);
            width = fMinWidth;
            deltaWidth = -(fOldWidth - width) / 2 * fScale;
        }

        float deltaHeight = (Input.mousePosition.y - v3MouseWhenDown.y) / 2;
        if (height < fMinHeight)
        {
            gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(gameObject.GetComponent<RectTransform>().rect.width, fMinHeight);
            height = fMinHeight;
            deltaHeight = -(fOldHeight - height) / 2 * fScale;
        }

        gameObject.transform.position = v3OldPosition + new Vector3(deltaWidth, deltaHeight, 0);
    }
    public void PanelSizeControlRB()
    {
        isDraging = true;

        float fScale = gameObject.transform.lossyScale.x;
        // Right and bottom edges move: a clamped width shifts the centre left and a clamped height
        // shifts it up, keeping the top-left corner fixed.
        gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(fOldWidth + (Input.mousePosition.x - v3MouseWhenDown.x) / fScale, fOldHeight - (Input.mousePosition.y - v3MouseWhenDown.y) / fScale);

        float width = gameObject.GetComponent<RectTransform>().rect.width;
        float height = gameObject.GetComponent<RectTransform>().rect.height;
        float deltaWidth = (Input.mousePosition.x - v3MouseWhenDown.x) / 2;

        if (width < fMinWidth)
        {
            gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(fMinWidth, gameObject.GetComponent<RectTransform>().rect.height);
            width = fMinWidth;
            deltaWidth = -(fOldWidth - width) / 2 * fScale;
        }

        float deltaHeight = (Input.mousePosition.y - v3MouseWhenDown.y) / 2;
        if (height < fMinHeight)
        {
            gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(gameObject.GetComponent<RectTransform>().rect.width, fMinHeight);
            height = fMinHeight;
            deltaHeight = (fOldHeight - height) / 2 * fScale;
        }

        gameObject.transform.position = v3OldPosition + new Vector3(deltaWidth, deltaHeight, 0);
    }
}
