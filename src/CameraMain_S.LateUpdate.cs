using UnityEngine;
using System;

public partial class CameraMain_S : MonoBehaviour
{
	private void LateUpdate()
	{
		// Only the object named "CameraMain" does this per-frame work; any other object carrying
		// this script returns at once.
		if (!base.gameObject.name.Equals("CameraMain"))
		{
			return;
		}
		if (CameraMain_S.IsVR)
		{
			// In VR, IsChange hides the main canvas camera and the PanelCommonButtons panel, while
			// its absence shows them again and re-enables the Canvas on gmeCanvas.
			if (CameraMain_S.IsChange)
			{
				if (this.Cl_CavMainCamer.activeSelf)
				{
					this.Cl_CavMainCamer.gameObject.SetActive(false);
				}
				// The Find result is kept in the field, so the lookup repeats only until it
				// succeeds.
				if (!(bool)this.panelCommonButtons)
				{
					this.panelCommonButtons = this.gme_CanvasMain.transform.Find("PanelCommonButtons");
				}
				if ((bool)this.panelCommonButtons && this.panelCommonButtons.gameObject.activeSelf)
				{
					this.panelCommonButtons.gameObject.SetActive(false);
				}
			}
			else
			{
				if ((bool)this.Cl_CavMainCamer && !this.Cl_CavMainCamer.activeSelf)
				{
					this.Cl_CavMainCamer.gameObject.SetActive(true);
				}
				if ((bool)this.gmeCanvas && !this.gmeCanvas.GetComponent<Canvas>().enabled)
				{
					this.gmeCanvas.GetComponent<Canvas>().enabled = true;
				}
				if ((bool)this.gme_CanvasMain && !(bool)this.panelCommonButtons)
				{
					this.panelCommonButtons = this.gme_CanvasMain.transform.Find("PanelCommonButtons");
				}
				if ((bool)this.panelCommonButtons && !this.panelCommonButtons.gameObject.activeSelf)
				{
					this.panelCommonButtons.gameObject.SetActive(true);
				}
			}
		}
		// Every flag is cleared before the positioning pass, so no object carries this frame a
		// value set during the previous one.
		foreach (LabObject labObj in Lab3D.labObjs)
		{
			labObj.isUpdatedLinkTosPosition = false;
		}
		foreach (LabObject labObj2 in Lab3D.labObjs)
		{
			if (Lab3D.mouseState == Lab3D.MouseState.MoveSkeleton)
			{
				// In MoveSkeleton mode, objects without gmeObj or on the PalmCollider layer are
				// skipped; other mouse states reposition nothing.
				if ((bool)labObj2.gmeObj && labObj2.gmeObj.layer != LayerMask.NameToLayer("PalmCollider"))
				{
					Lab3D.LateFixedPositionForLink(labObj2);
				}
			}
			else if (Lab3D.mouseState == Lab3D.MouseState.FreeMove)
			{
				Lab3D.LateFixedPositionForLink(labObj2);
			}
		}
	}

	private void ReSize()
	{
		// Stores the current screen size in fields.
		this.screenWidth = Screen.width;
		this.screenHeight = Screen.height;
	}

	private void FixedUpdate()
	{
	}
}
