/*
 * Turns a UI panel into a stacked, focusable, resizable modal window that coordinates through
 * static state on Lab3D. Start raises Lab3D.iShowModalLevel and pushes this panel as
 * Lab3D.gmePanelControlDown, keeping the previous holder in gmeParent; OnDisable undoes both, so
 * panels opened in sequence unwind in reverse. Update tints the title by focus and applies the
 * global form scale while Lab3D.isReSized is set. Resizing needs PanelSizeControlDown first, which
 * snapshots mouse, size and position; each drag handler then rebuilds the size from that snapshot,
 * clamps it to the minimums and shifts the panel by half the size change.
 */
using System.Runtime.CompilerServices;
using TextTable;
using UnityEngine;
using UnityEngine.UI;

public partial class _PanelShowModal_S : MonoBehaviour
{
	/// <summary>
	/// Nesting depth of this panel, one above the level that was active when it started.
	/// </summary>
	public int iShowModalLevel;

	/// <summary>
	/// Title child whose Image is tinted every frame; Update skips tinting while this is null.
	/// </summary>
	public GameObject gmePanelTitle;

	/// <summary>
	/// Panel that held control before this one started; handed back in OnDisable.
	/// </summary>
	public GameObject gmeParent;

	/// <summary>
	/// Optional layer that Start activates when it is assigned.
	/// </summary>
	public GameObject gmePanelLayer;

	/// <summary>
	/// Width captured by PanelSizeControlDown. Every drag measures from this snapshot, not from the
	/// live size, so repeated drag calls don't compound.
	/// </summary>
	public float fOldWidth;

	public float fOldHeight;

	/// <summary>
	/// Lower bounds that every drag handler clamps width and height to.
	/// </summary>
	public float fMinWidth;

	public float fMinHeight;

	[MethodImpl(MethodImplOptions.NoInlining)]
	private void Start()
	{
		// The title child is found by a name prefix taken from TextLookup.
		gmePanelTitle = Lab3D.GetChildGameObjectStartsWith(base.gameObject, TextLookup.Get(9728));
		// Claim the next modal level and publish it, so a panel opened from this one gets a higher
		// level.
		iShowModalLevel = Lab3D.iShowModalLevel + 1;
		Lab3D.iShowModalLevel = iShowModalLevel;
		if (gmePanelLayer != null)
		{
			gmePanelLayer.SetActive(true);
		}
		// Remember the current holder before taking control, so OnDisable can restore it like a
		// stack pop.
		gmeParent = Lab3D.gmePanelControlDown;
		Lab3D.gmePanelControlDown = base.gameObject;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	private void Update()
	{
		if (gmePanelTitle != null)
		{
			// Only the panel holding Lab3D.gmePanelControlDown gets an opaque title; others get
			// the same color at alpha 0.2.
			if (Lab3D.gmePanelControlDown == base.gameObject)
			{
				gmePanelTitle.GetComponent<Image>().color = new Color(0.945f, 0.55686f, 0.215686f, 1f);
			}
			else
			{
				gmePanelTitle.GetComponent<Image>().color = new Color(0.945f, 0.55686f, 0.215686f, 0.2f);
			}
		}
		if (Lab3D.isReSized)
		{
			// Counter the global form scale uniformly: with PanelFormScaleBase 1 and
			// PanelFormScale 2, every axis becomes 0.5.
			base.gameObject.transform.localScale = new Vector3(Lab3D.PanelFormScaleBase / Lab3D.PanelFormScale, Lab3D.PanelFormScaleBase / Lab3D.PanelFormScale, Lab3D.PanelFormScaleBase / Lab3D.PanelFormScale);
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	private void OnDisable()
	{
		// Destroying through OnClose or OnCancel also runs this, so closing lowers the level,
		// never below 0, and returns control to the remembered parent.
		Lab3D.iShowModalLevel--;
		if (Lab3D.iShowModalLevel < 0)
		{
			Lab3D.iShowModalLevel = 0;
		}
		Lab3D.gmePanelControlDown = gmeParent;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void OnMouseDown()
	{
		// Clicking gives this panel control, which Update shows as the opaque title.
		Lab3D.gmePanelControlDown = base.gameObject;
		Lab3D.isPanelControlDown = true;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void OnMouseUp()
	{
		// Clears the press flag that OnMouseDown raised.
		Lab3D.isPanelControlDown = false;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void NoMove()
	{
		// Raises the same shared flag that PanelSizeControlDown sets.
		Lab3D.isMouseCtrlButton = true;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void OnClose()
	{
		UnityEngine.Object.Destroy(base.gameObject);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void OnCancel()
	{
		UnityEngine.Object.Destroy(base.gameObject);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void PanelSizeControlLeftEnter()
	{
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void PanelSizeControlLeftExit()
	{
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void PanelSizeControlDown()
	{
		// Must run before any drag handler, because it fills the mouse, size and position snapshot
		// they all read.
		Lab3D.isMouseCtrlButton = true;
		v3MouseWhenDown = Input.mousePosition;
		Rect rect = base.gameObject.GetComponent<RectTransform>().rect;
		fOldWidth = rect.width;
		rect = base.gameObject.GetComponent<RectTransform>().rect;
		fOldHeight = rect.height;
		v3OldPosition = base.gameObject.transform.position;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void PanelSizeControlLeftDrag()
	{
		RectTransform rectTransform = base.gameObject.GetComponent<RectTransform>();
		// New width is the old width minus half the scaled mouse travel in x; with fOldWidth 400,
		// parent scale 1 and the mouse 100 units left, the width becomes 450.
		rectTransform.sizeDelta = new Vector2(fOldWidth - (Input.mousePosition.x - v3MouseWhenDown.x) * base.transform.parent.localScale.x / 2f, rectTransform.rect.height);
		Rect rect = rectTransform.rect;
		float width = rect.width;
		float height = rect.height;
		// Each clamp re-reads rect, so the height clamp keeps an already clamped width; the
		// clamped width then feeds the position step.
		if (width < fMinWidth)
		{
			rectTransform.sizeDelta = new Vector2(fMinWidth, rectTransform.rect.height);
			width = fMinWidth;
		}
		if (height < fMinHeight)
		{
			rectTransform.sizeDelta = new Vector2(rectTransform.rect.width, fMinHeight);
		}
		// Shift left by half the width gain: in the example, (450 - 400) * 1 / 2 moves the panel
		// 25 units left of its snapshot position.
		base.gameObject.transform.position = v3OldPosition - new Vector3((width - fOldWidth) * base.transform.parent.localScale.x / 2f, 0f, 0f);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void PanelSizeControlRightDrag()
	{
		RectTransform rectTransform = base.gameObject.GetComponent<RectTransform>();
		// Mirror of the left handler: the mouse 100 units right gives width 450 and a 25-unit
		// shift to the right.
		rectTransform.sizeDelta = new Vector2(fOldWidth + (Input.mousePosition.x - v3MouseWhenDown.x) * base.transform.parent.localScale.x / 2f, rectTransform.rect.height);
		Rect rect = rectTransform.rect;
		float width = rect.width;
		float height = rect.height;
		if (width < fMinWidth)
		{
			rectTransform.sizeDelta = new Vector2(fMinWidth, rectTransform.rect.height);
			width = fMinWidth;
		}
		if (height < fMinHeight)
		{
			rectTransform.sizeDelta = new Vector2(rectTransform.rect.width, fMinHeight);
		}
		base.gameObject.transform.position = v3OldPosition + new Vector3((width - fOldWidth) * base.transform.parent.localScale.x / 2f, 0f, 0f);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void PanelSizeControlTopDrag()
	{
		RectTransform rectTransform = base.gameObject.GetComponent<RectTransform>();
		// Upward mouse travel grows the height, and the panel moves up by half the gain.
		rectTransform.sizeDelta = new Vector2(rectTransform.rect.width, fOldHeight + (Input.mousePosition.y - v3MouseWhenDown.y) * base.transform.parent.localScale.y / 2f);
		Rect rect = rectTransform.rect;
		float width = rect.width;
		float height = rect.height;
		if (width < fMinWidth)
		{
			rectTransform.sizeDelta = new Vector2(fMinWidth, rectTransform.rect.height);
		}
		if (height < fMinHeight)
		{
			rectTransform.sizeDelta = new Vector2(rectTransform.rect.width, fMinHeight);
			height = fMinHeight;
		}
		base.gameObject.transform.position = v3OldPosition + new Vector3(0f, (height - fOldHeight) * base.transform.parent.localScale.y / 2f, 0f);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void PanelSizeControlBottomDrag()
	{
		RectTransform rectTransform = base.gameObject.GetComponent<RectTransform>();
		// Downward mouse travel grows the height, and the panel moves down by half the gain.
		rectTransform.sizeDelta = new Vector2(rectTransform.rect.width, fOldHeight - (Input.mousePosition.y - v3MouseWhenDown.y) * base.transform.parent.localScale.y / 2f);
		Rect rect = rectTransform.rect;
		float width = rect.width;
		float height = rect.height;
		if (width < fMinWidth)
		{
			rectTransform.sizeDelta = new Vector2(fMinWidth, rectTransform.rect.height);
		}
		if (height < fMinHeight)
		{
			rectTransform.sizeDelta = new Vector2(rectTransform.rect.width, fMinHeight);
			height = fMinHeight;
		}
		base.gameObject.transform.position = v3OldPosition - new Vector3(0f, (height - fOldHeight) * base.transform.parent.localScale.y / 2f, 0f);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void PanelSizeControlLT()
	{
		RectTransform rectTransform = base.gameObject.GetComponent<RectTransform>();
		// Corner handlers combine two edge rules; here left and top, so width follows leftward
		// travel and height follows upward travel.
		rectTransform.sizeDelta = new Vector2(fOldWidth - (Input.mousePosition.x - v3MouseWhenDown.x) * base.transform.parent.localScale.x / 2f, fOldHeight + (Input.mousePosition.y - v3MouseWhenDown.y) * base.transform.parent.localScale.y / 2f);
		Rect rect = rectTransform.rect;
		float width = rect.width;
		float height = rect.height;
		if (width < fMinWidth)
		{
			rectTransform.sizeDelta = new Vector2(fMinWidth, rectTransform.rect.height);
			width = fMinWidth;
		}
		if (height < fMinHeight)
		{
			rectTransform.sizeDelta = new Vector2(rectTransform.rect.width, fMinHeight);
			height = fMinHeight;
		}
		// Negating the y term inside the subtraction turns the vertical shift upward while the
		// horizontal shift stays leftward.
		base.gameObject.transform.position = v3OldPosition - new Vector3((width - fOldWidth) * base.transform.parent.localScale.x / 2f, -(height - fOldHeight) * base.transform.parent.localScale.y / 2f, 0f);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void PanelSizeControlLB()
	{
		RectTransform rectTransform = base.gameObject.GetComponent<RectTransform>();
		// Left and bottom: both terms are subtracted directly, so the panel moves left and down by
		// half of each gain.
		rectTransform.sizeDelta = new Vector2(fOldWidth - (Input.mousePosition.x - v3MouseWhenDown.x) * base.transform.parent.localScale.x / 2f, fOldHeight - (Input.mousePosition.y - v3MouseWhenDown.y) * base.transform.parent.localScale.y / 2f);
		Rect rect = rectTransform.rect;
		float width = rect.width;
		float height = rect.height;
		if (width < fMinWidth)
		{
			rectTransform.sizeDelta = new Vector2(fMinWidth, rectTransform.rect.height);
			width = fMinWidth;
		}
		if (height < fMinHeight)
		{
			rectTransform.sizeDelta = new Vector2(rectTransform.rect.width, fMinHeight);
			height = fMinHeight;
		}
		base.gameObject.transform.position = v3OldPosition - new Vector3((width - fOldWidth) * base.transform.parent.localScale.x / 2f, (height - fOldHeight) * base.transform.parent.localScale.y / 2f, 0f);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void PanelSizeControlRT()
	{
		RectTransform rectTransform = base.gameObject.GetComponent<RectTransform>();
		// Right and top: travel right and up grows the panel.
		rectTransform.sizeDelta = new Vector2(fOldWidth + (Input.mousePosition.x - v3MouseWhenDown.x) * base.transform.parent.localScale.x / 2f, fOldHeight + (Input.mousePosition.y - v3MouseWhenDown.y) * base.transform.parent.localScale.y / 2f);
		Rect rect = rectTransform.rect;
		float width = rect.width;
		float height = rect.height;
		if (width < fMinWidth)
		{
			rectTransform.sizeDelta = new Vector2(fMinWidth, rectTransform.rect.height);
			width = fMinWidth;
		}
		if (height < fMinHeight)
		{
			rectTransform.sizeDelta = new Vector2(rectTransform.rect.width, fMinHeight);
			height = fMinHeight;
		}
		// Both terms are negated inside the subtraction, so the panel moves right and up by half
		// of each gain.
		base.gameObject.transform.position = v3OldPosition - new Vector3(-(width - fOldWidth) * base.transform.parent.localScale.x / 2f, -(height - fOldHeight) * base.transform.parent.localScale.y / 2f, 0f);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void PanelSizeControlRB()
	{
		RectTransform rectTransform = base.gameObject.GetComponent<RectTransform>();
		// Right and bottom: travel right and down grows the panel.
		rectTransform.sizeDelta = new Vector2(fOldWidth + (Input.mousePosition.x - v3MouseWhenDown.x) * base.transform.parent.localScale.x / 2f, fOldHeight - (Input.mousePosition.y - v3MouseWhenDown.y) * base.transform.parent.localScale.y / 2f);
		Rect rect = rectTransform.rect;
		float width = rect.width;
		float height = rect.height;
		if (width < fMinWidth)
		{
			rectTransform.sizeDelta = new Vector2(fMinWidth, rectTransform.rect.height);
			width = fMinWidth;
		}
		if (height < fMinHeight)
		{
			rectTransform.sizeDelta = new Vector2(rectTransform.rect.width, fMinHeight);
			height = fMinHeight;
		}
		// Only the x term is negated, so the panel moves right and down by half of each gain.
		base.gameObject.transform.position = v3OldPosition - new Vector3(-(width - fOldWidth) * base.transform.parent.localScale.x / 2f, (height - fOldHeight) * base.transform.parent.localScale.y / 2f, 0f);
	}
}
