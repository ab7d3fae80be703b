/*
 * Gives a UI panel click capture, edge and corner resizing, and per-frame rescaling, with state
 * shared through static members of Lab3D. Update runs the mouse hit test once per frame through
 * FixedUpdate, and applies Lab3D's panel scale while a resize is flagged. Each edge handler swaps
 * the cursor on enter. PanelSizeControlDown snapshots size, position and mouse point, and each
 * drag method recomputes the size from that snapshot, clamps it to the minimums and shifts the
 * center so the opposite edge or corner stays put. OnEndDrag and PanelSizeControlCursorExit
 * restore the cursor, and OnDisable hands the control-down reference back to gmeParent.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using DG;
using DG.Tweening;
using System;					//String operation.
using HighlightingSystem;

public partial class _PanelShow_S_090 : MonoBehaviour {
    public GameObject gmePanelTitle;
    /// <summary>
    /// Object that Lab3D.gmePanelControlDown falls back to when this panel is disabled or
    /// destroyed.
    /// </summary>
    public GameObject gmeParent;
	
	
	/// <summary>
	/// Armed by Update each frame and consumed by the first FixedUpdate call after it, so the click
	/// test runs once per frame.
	/// </summary>
	public bool isCanFixedUpdate = false;
	 
	//PanelSizeControl
	public float fOldWidth = 0;
	public float fOldHeight = 0;
	/// <summary>
	/// Lower bounds used by the drag methods; at the default 0 the clamp branches run only if a
	/// drag would make a side negative.
	/// </summary>
	public float fMinWidth = 0;
    public float fMinHeight = 0;
    public Texture2D cursorTexture1;
    public Texture2D cursorTexture2;
    public Texture2D cursorTexture3;
    public Texture2D cursorTexture4;
    /// <summary>
    /// True from the first drag call until OnEndDrag; while it is set, leaving an edge handle keeps
    /// the resize cursor.
    /// </summary>
    public bool isDraging = false;


    public GameObject gmeCameraMain;
    public CameraMain_S cameraMain_S;
    public GameObject gmeRunScript;

    
    void Awake()
    {
        // Looked up by exact object name; GameObject.Find returns null when no active object has
        // that name, and that case is only logged here.
        gmeCameraMain = GameObject.Find("MAIN_CAMERA_NAME");
        if (gmeCameraMain == null)
        {
            Debug.Log("Select ggmeCamaramMain you can choose any objects but only one !!!");
        }
        cameraMain_S = gmeCameraMain.GetComponent<CameraMain_S>();
        gmeRunScript = GameObject.Find("gmeRunScript");
        if (gmeRunScript == null)
        {
            Debug.Log("Select GameObject for run script out of this !!!!");
        }
        // The as cast yields null if the asset is absent or is not a Texture2D, and SetCursor with
        // a null texture shows the default cursor.
        cursorTexture1 = Resources.Load("cursor1") as Texture2D;
        cursorTexture2 = Resources.Load("cursor2") as Texture2D;
        cursorTexture3 = Resources.Load("cursor3") as Texture2D;
        cursorTexture4 = Resources.Load("cursor4") as Texture2D;
    }

	// Use this for initialization
	void Start () {
		// Takes the first child whose name starts with the given prefix, as found by Lab3D.
		gmePanelTitle = Lab3D.GetChildGameObjectStartsWith(gameObject,"PanelTitle");
        // Registers this panel as the current control-down target as soon as it starts.
        Lab3D.gmePanelControlDown = gameObject;
        
	}
	/// <summary>
	/// Acts at most once per rendered frame: Update raises isCanFixedUpdate and this method drops
	/// it. GetMouseButtonDown is frame-based, so a frame with several physics steps still runs the
	/// click test once, and a frame with none runs it from Update.
	/// </summary>
	void FixedUpdate()
	{
		if( isCanFixedUpdate )
		{
			isCanFixedUpdate = false;
			if( Input.GetMouseButtonDown(0) )
			{
				RectTransform rectThisPanel = gameObject.GetComponent<RectTransform>();
                // The panel is tested as a box centered on transform.position, with its rect size
                // multiplied by the x world scale on both axes, and the screen-pixel mouse
                // position is compared directly to that position. Example: center (500,300),
                // height 200, scale 1 accepts mouse y from 200 to 400.
                float fScale = this.transform.lossyScale.x;
					if ( Input.mousePosition.y >= this.transform.position.y - 			//down
						rectThisPanel.rect.height * fScale / 2 )
						if ( Input.mousePosition.y <= this.transform.position.y + 		//top
						rectThisPanel.rect.height * fScale / 2 )
						if ( Input.mousePosition.x >= this.transform.position.x -  		//left
						rectThisPanel.rect.width * fScale / 2 )
						if ( Input.mousePosition.x <= this.transform.position.x + 		//right
						rectThisPanel.rect.width * fScale / 2 )
						{
							Lab3D.isMouseCtrlButton = true;
						}
			}
		}	
	}
	// Update is called once per frame
	void Update () {

		// A frame without a fixed step has not run the click test yet, so it runs here.
		FixedUpdate();
		// Arming after the call means this frame's test is already done, and the next frame's
		// first physics step, or its Update, performs the next one.
		isCanFixedUpdate = true;
		if (Lab3D.isReSized)
		{
			// Inverse of the shared scale factor, applied equally on all three axes. With
			// PanelFormScaleBase 1 and PanelFormScale 2 the panel gets scale 0.5. It is reapplied
			// every frame while Lab3D.isReSized stays true.
			gameObject.transform.localScale = new Vector3(
				Lab3D.PanelFormScaleBase/Lab3D.PanelFormScale, 
				Lab3D.PanelFormScaleBase/Lab3D.PanelFormScale,
				Lab3D.PanelFormScaleBase/Lab3D.PanelFormScale);
		}
	}
	void OnDisable()
	{
		// Unity also calls OnDisable when the object is destroyed, so OnClose and OnCancel pass
		// control back to gmeParent through here.
		Lab3D.gmePanelControlDown = gmeParent;
	}


    //left Mouse button click and hold.
    public void OnMouseDown()
    {
        // Claims control for this panel and flags the mouse as taken by the UI.
        Lab3D.gmePanelControlDown = gameObject;
        Lab3D.isPanelControlDown = true;
        Lab3D.isMouseCtrlButton = true;

        Highlighter highlighter;
        // Clears the previous scene selection: the object is found by its stored name, its own
        // layer and its children's are reset to Default, and its highlight is turned off at once.
        if (Lab3D.lastSelectedGmeObjName != "")
        {
            GameObject gmeObjectHighlight = GameObject.Find(Lab3D.lastSelectedGmeObjName);
            if (gmeObjectHighlight != null)     //as bug:have selected none object.
            {
                gmeObjectHighlight.layer = LayerMask.NameToLayer("Default");
                Lab3D.SetChildLayer(gmeObjectHighlight, "Default");
                highlighter = gmeObjectHighlight.GetComponent<Highlighter>();
                if (highlighter != null)
                {
                    highlighter.ConstantOffImmediate();
                }
            }
            // Cleared even when the object was not found, so a stale name is not looked up again.
            Lab3D.lastSelectedGmeObjName = "";
        }
    }
    //left Mouse button Up.
    public void OnMouseUp()
    {
        // Only the pressed flag is dropped; gmePanelControlDown keeps pointing at this panel.
        Lab3D.isPanelControlDown = false;
    }
    public void NoMove()
    {
        Lab3D.isMouseCtrlButton = true;
    }
    public void OnClose()
    {
		Destroy(gameObject);
    }
    public void OnCancel()
	{
		Destroy(gameObject);
	}
	public void OnEndDrag()
	{
		isDraging = false;
        // A null texture restores the system cursor.
        Cursor.SetCursor(null,Vector2.zero,CursorMode.Auto);
	}
    /// <summary>
    /// Each Enter handler shows one of the four loaded textures with a hotspot given in texture
    /// pixels. Left and right edges share cursorTexture4, top and bottom share cursorTexture2, and
    /// opposite corners share a texture.
    /// </summary>
    public void PanelSizeControlLeftEnter()
    {
        //点中窗体边缘处时，开短鼠标新状态 切换鼠标
        Cursor.SetCursor(cursorTexture4, new Vector2(64,12), CursorMode.Auto);
    }
    public void PanelSizeControlRightEnter()
    {
        //点中窗体边缘处时，开短鼠标新状态 切换鼠标
        Cursor.SetCursor(cursorTexture4, new Vector2(45,12), CursorMode.Auto);
    }
    public void PanelSizeControlTopEnter()
    {
        //点中窗体边缘处时，开短鼠标新状态 切换鼠标
        Cursor.SetCursor(cursorTexture2, new Vector2(12,64), CursorMode.Auto);
    }
    public void PanelSizeControlBottomEnter()
    {
        //点中窗体边缘处时，开短鼠标新状态 切换鼠标
        Cursor.SetCursor(cursorTexture2, new Vector2(12,45), CursorMode.Auto);
    }
    public void PanelSizeControlLTEnter()
    {
        //点中窗体边缘处时，开短鼠标新状态 切换鼠标
        Cursor.SetCursor(cursorTexture1, new Vector2(50,50), CursorMode.Auto);
    }
    public void PanelSizeControlRTEnter()
    {
        //点中窗体边缘处时，开短鼠标新状态 切换鼠标
        Cursor.SetCursor(cursorTexture3, new Vector2(50,50), CursorMode.Auto);
    }
    public void PanelSizeControlLBEnter()
    {
        //点中窗体边缘处时，开短鼠标新状态 切换鼠标
        Cursor.SetCursor(cursorTexture3, new Vector2(32,32), CursorMode.Auto);
    }
    public void PanelSizeControlRBEnter()
    {
        //点中窗体边缘处时，开短鼠标新状态 切换鼠标
        Cursor.SetCursor(cursorTexture1, new Vector2(32,32), CursorMode.Auto);
    }
	/// <summary>
	/// Skipped mid-drag so that the pointer leaving the thin handle does not drop the resize
	/// cursor; OnEndDrag restores it later.
	/// </summary>
	public void PanelSizeControlCursorExit()
	{
		if (isDraging == false)
		{
				//恢复鼠标原始状态 切换鼠标
				Cursor.SetCursor(null,Vector2.zero,CursorMode.Auto);
		}
	}
    /// <summary>
    /// Must run before any drag method. Each drag recomputes size and position from these snapshots
    /// rather than adding increments, so without this call a drag would resize from stale values.
    /// </summary>
    public void PanelSizeControlDown()
    {
        Lab3D.isMouseCtrlButton = true;
        fOldWidth = gameObject.GetComponent<RectTransform>().rect.width;           //记录窗体原始的宽度
        v3MouseWhenDown = Input.mousePosition;
        fOldHeight = gameObject.GetComponent<RectTransform>().rect.height;
        v3OldPosition = gameObject.transform.position;
    }
 
    /// <summary>
    /// Left edge: the width grows by the leftward mouse travel divided by the world scale, and the
    /// center moves by half the travel, keeping the right edge fixed. Example: width 400, scale 1
    /// and mouse moved -100 give width 500 and a center shift of -50.
    /// </summary>
    public void PanelSizeControlLeftDrag()
    {
        isDraging = true;
        float fWidth;
        Vector3 iDiffPos = new Vector3();//定义增值变量
        float fSlacleFactor = gameObject.transform.lossyScale.x;
        //拉伸宽度
        gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(fOldWidth-(Input.mousePosition.x - v3MouseWhenDown.x)/fSlacleFactor, gameObject.GetComponent<RectTransform>().rect.height);
        fWidth = gameObject.GetComponent<RectTransform>().rect.width;
        // The position is moved in world units, so the travel is not divided by the scale as it
        // was for the size.
        iDiffPos.x = (Input.mousePosition.x - v3MouseWhenDown.x) / 2;
        if (fWidth < fMinWidth)
        {
            //限制宽度
            gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(fMinWidth, gameObject.GetComponent<RectTransform>().rect.height);
            fWidth = fMinWidth;
            // When clamped, the shift is recomputed from the width actually lost, moving the
            // center right so the right edge still holds. Example: old 400, min 300, scale 1 gives
            // +50.
            iDiffPos.x = (fOldWidth - fWidth) / 2 * fSlacleFactor;
        }
        gameObject.transform.position = v3OldPosition + iDiffPos;       //设置窗体中心点
    }
    /// <summary>
    /// Mirror of the left edge: the width grows with rightward travel and the left edge stays
    /// fixed.
    /// </summary>
    public void PanelSizeControlRightDrag()
    {
        isDraging = true;
        float Width;
        Vector3 iDiffPos = new Vector3();//定义增值变量
        float fSlacle = gameObject.transform.lossyScale.x;
        gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(fOldWidth + (Input.mousePosition.x - v3MouseWhenDown.x)/fSlacle, gameObject.GetComponent<RectTransform>().rect.height);
        Width = gameObject.GetComponent<RectTransform>().rect.width;
        iDiffPos.x = (Input.mousePosition.x - v3MouseWhenDown.x) / 2;
        if (Width < fMinWidth)
        {
            gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(fMinWidth, gameObject.GetComponent<RectTransform>().rect.height);
            Width = fMinWidth;
            // Negative shift, because shrinking from the right pulls the center left toward the
            // fixed left edge.
            iDiffPos.x = -(fOldWidth - Width) / 2 * fSlacle;
        }
        gameObject.transform.position = v3OldPosition + iDiffPos;        //设置窗体中心点
    }

    /// <summary>
    /// Top edge: the height follows upward travel, using the y world scale, and the center shifts
    /// by half the travel so the bottom stays fixed.
    /// </summary>
    public void PanelSizeControlTopDrag()
    {
        isDraging = true;
        float Height;
        Vector3 iDiffPos = new Vector3();//定义增值变量
        float fSlacle = gameObject.transform.lossyScale.y;
        gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(gameObject.GetComponent<RectTransform>().rect.width, fOldHeight+(Input.mousePosition.y - v3MouseWhenDown.y)/fSlacle);
        Height = gameObject.GetComponent<RectTransform>().rect.height;
        iDiffPos.y = (Input.mousePosition.y - v3MouseWhenDown.y) / 2;
        if (Height < fMinHeight)
        {
            gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(gameObject.GetComponent<RectTransform>().rect.width, fMinHeight);
            Height = fMinHeight;
            // When clamped, the center drops by half the lost height. Example: old 300, min 200,
            // scale 1 gives -50.
            iDiffPos.y = -(fOldHeight - Height) / 2 * fSlacle;
        }
        gameObject.transform.position = v3OldPosition + iDiffPos;        //设置窗体中心点
    }
    /// <summary>
    /// Bottom edge: the height grows with downward travel, where screen y decreases, and the top
    /// stays fixed.
    /// </summary>
    public void PanelSizeControlBottomDrag()
    {
        isDraging = true;
        float Width;
        float Height;
        Vector3 iDiffPos = new Vector3();//定义增值变量
        float fSlacle = gameObject.transform.lossyScale.y;
        gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(gameObject.GetComponent<RectTransform>().rect.width, fOldHeight-(Input.mousePosition.y - v3MouseWhenDown.y)/fSlacle);
        Width = gameObject.GetComponent<RectTransform>().rect.width;
        Height = gameObject.GetComponent<RectTransform>().rect.height;
        // Also forces the width up to fMinWidth when it is below it, even though this drag changes
        // only the height.
        if (Width < fMinWidth)
        {
            gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(fMinWidth, gameObject.GetComponent<RectTransform>().rect.height);
        }
        iDiffPos.y = (Input.mousePosition.y - v3MouseWhenDown.y) / 2;
        if (Height < fMinHeight)
        {
            gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(gameObject.GetComponent<RectTransform>().rect.width, fMinHeight);
            Height = fMinHeight;
            // Positive shift, because shrinking from below pushes the center up toward the fixed
            // top.
            iDiffPos.y = (fOldHeight - Height) / 2 * fSlacle;
        }
        gameObject.transform.position = v3OldPosition + iDiffPos;        //设置窗体中心点
    }

    /// <summary>
    /// Top-left corner combines the left and top rules, and both axes divide by lossyScale.x. Each
    /// axis clamps on its own, so one side can sit at its minimum while the other still follows the
    /// mouse.
    /// </summary>
    public void PanelSizeControlLT()
    {
        isDraging = true;
        Vector3 iDiffPos = new Vector3();//定义增值变量
        float Width;
        float Height;

        float fSlacle = gameObject.transform.lossyScale.x;
        //向左拉伸一次，向上拉伸一次
        gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(fOldWidth - (Input.mousePosition.x - v3MouseWhenDown.x) / fSlacle, fOldHeight + (Input.mousePosition.y - v3MouseWhenDown.y) / fSlacle);
        Width = gameObject.GetComponent<RectTransform>().rect.width;
        Height = gameObject.GetComponent<RectTransform>().rect.height;
        iDiffPos.x = (Input.mousePosition.x - v3MouseWhenDown.x) / 2;
        if (Width < fMinWidth)
        {
            //宽度限制
            gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(fMinWidth, gameObject.GetComponent<RectTransform>().rect.height);
            Width = fMinWidth;
            iDiffPos.x = (fOldWidth - Width) / 2 * fSlacle;
        }
        iDiffPos.y = (Input.mousePosition.y - v3MouseWhenDown.y) / 2;
        if (Height < fMinHeight)
        {
            //高度限制
            gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(gameObject.GetComponent<RectTransform>().rect.width, fMinHeight);
            Height = fMinHeight;
            iDiffPos.y = -(fOldHeight - Height) / 2 * fSlacle;
        }
        //设置窗体中心坐标
        gameObject.transform.position = v3OldPosition + iDiffPos;

    }

    /// <summary>
    /// Bottom-left corner uses the left rule for width and the bottom rule for height, keeping the
    /// top-right corner fixed; both clamp shifts are positive.
    /// </summary>
    public void PanelSizeControlLB()
    {
        isDraging = true;
        float Width;
        float Height;
        Vector3 iDiffPos = new Vector3();//定义增值变量
        float fSlacle = gameObject.transform.lossyScale.x;
        gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(fOldWidth - (Input.mousePosition.x - v3MouseWhenDown.x) / fSlacle, fOldHeight - (Input.mousePosition.y - v3MouseWhenDown.y) / fSlacle);
        Width = gameObject.GetComponent<RectTransform>().rect.width;
        Height = gameObject.GetComponent<RectTransform>().rect.height;
        iDiffPos.x = (Input.mousePosition.x - v3MouseWhenDown.x) / 2;
        if (Width < fMinWidth)
        {
            gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(fMinWidth, gameObject.GetComponent<RectTransform>().rect.height);
            Width = fMinWidth;
            iDiffPos.x = (fOldWidth - Width) / 2 * fSlacle;
        }
        iDiffPos.y = (Input.mousePosition.y - v3MouseWhenDown.y) / 2;
        if (Height < fMinHeight)
        {
            gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(gameObject.GetComponent<RectTransform>().rect.width, fMinHeight);
            Height = fMinHeight;
            iDiffPos.y = (fOldHeight - Height) / 2 * fSlacle;
        }
        gameObject.transform.position = v3OldPosition + iDiffPos;        //设置窗体中心点

    }   
    /// <summary>
    /// Top-right corner keeps the bottom-left corner fixed, so both clamp shifts are negative.
    /// </summary>
    public void PanelSizeControlRT()
    {
        isDraging = true;
        float Width;
        float Height;
        Vector3 iDiffPos = new Vector3();//定义增值变量
        float fSlacle = gameObject.transform.lossyScale.x;
        gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(fOldWidth + (Input.mousePosition.x - v3MouseWhenDown.x) / fSlacle, fOldHeight + (Input.mousePosition.y - v3MouseWhenDown.y) / fSlacle);
        Width = gameObject.GetComponent<RectTransform>().rect.width;
        Height = gameObject.GetComponent<RectTransform>().rect.height;
        iDiffPos.x = (Input.mousePosition.x - v3MouseWhenDown.x) / 2;
        if (Width < fMinWidth)
        {
            gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(fMinWidth, gameObject.GetComponent<RectTransform>().rect.height);
            Width = fMinWidth;
            iDiffPos.x = -(fOldWidth - Width) / 2 * fSlacle;
        }
        iDiffPos.y = (Input.mousePosition.y - v3MouseWhenDown.y) / 2;
        if (Height < fMinHeight)
        {
            gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(gameObject.GetComponent<RectTransform>().rect.width, fMinHeight);
            Height = fMinHeight;
            iDiffPos.y = -(fOldHeight - Height) / 2 * fSlacle;
        }
        gameObject.transform.position = v3OldPosition + iDiffPos;        //设置窗体中心点
    }

    /// <summary>
    /// Bottom-right corner keeps the top-left corner fixed: the x clamp shift is negative and the y
    /// clamp shift is positive.
    /// </summary>
    public void PanelSizeControlRB()
    {
        isDraging = true;
        float Width;
        float Height;
        Vector3 iDiffPos = new Vector3();//定义增值变量
        float fSlacle = gameObject.transform.lossyScale.x;
        gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(fOldWidth + (Input.mousePosition.x - v3MouseWhenDown.x) / fSlacle, fOldHeight - (Input.mousePosition.y - v3MouseWhenDown.y) / fSlacle);
        Width = gameObject.GetComponent<RectTransform>().rect.width;
        Height = gameObject.GetComponent<RectTransform>().rect.height;
        iDiffPos.x = (Input.mousePosition.x - v3MouseWhenDown.x) / 2;
        if (Width < fMinWidth)
        {
            gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(fMinWidth, gameObject.GetComponent<RectTransform>().rect.height);
            Width = fMinWidth;
            iDiffPos.x = -(fOldWidth - Width) / 2 * fSlacle;
        }
        iDiffPos.y = (Input.mousePosition.y - v3MouseWhenDown.y) / 2;
        if (Height < fMinHeight)
        {
            gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(gameObject.GetComponent<RectTransform>().rect.width, fMinHeight);
            Height = fMinHeight;
            iDiffPos.y = (fOldHeight - Height) / 2 * fSlacle;
        }
        gameObject.transform.position = v3OldPosition + iDiffPos;        //设置窗体中心点
    }
}
