/*
 * Runs the pointer editing of a circuit grid each frame: mouse-wheel zoom, a snapped placement
 * preview for a new element, dragging a placed element, hovering element terminals to start or end
 * a wire, and dragging a wire's control dot. Each mode turns the pointer into gmePanelGrid local
 * space and snaps it to an integer cell, with columns -28..28 and rows -14..14 scaled by
 * labObjDianLuTu.fScalePixel. A snapped cell counts only if its world position lies strictly
 * between the gmePanelLeftTop and gmePanelRightBottom markers. The mode flags are tested in one
 * else-if chain, so at most one mode runs per frame. Results go back into labObjDianLuTu's
 * element, wire and control-dot data and are shown through ReFreshDianLuTu and the gmeImageBtn and
 * gmeImageWireRect markers.
 */
using UnityEngine;
using UnityEngine.UI;

public partial class _PanelDianLuTuGrid_S : MonoBehaviour {
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	private void Update() {
		// Cleared every frame and set again only by the wiring-mode branch, so the pre-dot drawn
		// by ReFreshDianLuTu goes away on any frame where the pointer is over nothing usable.
		isPreDotEnabled = false;
		if(UnityEngine.Input.touchCount==1) {
			Debug.Log(vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(23832));
		}
		// Zoom runs only while this object sits on the layer named by the looked-up string, and it
		// runs before the mode branches, so they snap against the new scale in the same frame.
		if(gameObject.layer==LayerMask.NameToLayer(vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(216))) {
			float fScroll = UnityEngine.Input.GetAxis(vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(23878));
			if(fScroll>0) {
				// Each wheel step scales the cell size geometrically, e.g. 20 becomes 22 going up
				// or 18 going down; a step up followed by a step down gives 19.8, so the two steps
				// do not cancel exactly. Open menus are hidden because their anchors no longer
				// match the rescaled grid.
				labObjDianLuTu.fScalePixel = labObjDianLuTu.fScalePixel*1.1f;
				ReFreshGrid(1);
				ReFreshDianLuTu(1);
				gmePanelMenu.SetActive(false);
				gmePanelMenuWire.SetActive(false);
			}
			else if(fScroll<0) {
				labObjDianLuTu.fScalePixel = labObjDianLuTu.fScalePixel*0.9f;
				ReFreshGrid(1);
				ReFreshDianLuTu(1);
				gmePanelMenu.SetActive(false);
				gmePanelMenuWire.SetActive(false);
			}
		}

		if(isCreating) {
			// Pointer coordinates are world-space, so they are brought into grid-local space,
			// where cell (x, y) sits at (x, y) * fScalePixel.
			vctLocalPosition_ForCreat = gmePanelGrid.transform.InverseTransformPoint(new Vector3(Lab3D.mouseX, Lab3D.mouseY, 0));
			float fSnapX = 0;
			float fSnapY = 0;
			isCanCreat = false;
			bool isXFound = false;
			bool isYFound = false;
			// Snapping takes the first column within half a cell of the pointer, e.g. with
			// fScalePixel 20 a local x of 47 gives |47-40|*2 = 14 <= 20, so x = 2 and fSnapX = 40.
			// On an exact half-way point the lower index wins, because the scan climbs from -28. A
			// pointer beyond the range leaves isXFound false.
			for(int x = -28; x<=28; x++) {
				if(Mathf.Abs(vctLocalPosition_ForCreat.x-x*labObjDianLuTu.fScalePixel)*2<=labObjDianLuTu.fScalePixel) {
					fSnapX = x*labObjDianLuTu.fScalePixel;
					iGridX_ForCreat = x;
					isXFound = true;
					break;
				}
			}
			for(int y = -14; y<=14; y++) {
				if(Mathf.Abs(vctLocalPosition_ForCreat.y-y*labObjDianLuTu.fScalePixel)*2<=labObjDianLuTu.fScalePixel) {
					fSnapY = y*labObjDianLuTu.fScalePixel;
					iGridY_ForCreat = y;
					isYFound = true;
					break;
				}
			}
			// If no cell matched, the snap stays at 0, but isXFound or isYFound is then false, so
			// the bounds test below rejects it.
			vctLocalPosition_ForCreat = new Vector3(fSnapX, fSnapY, 0);
			gmeImageBtn.transform.position = gmePanelGrid.transform.TransformPoint(vctLocalPosition_ForCreat);
			// The corner markers bound the usable area in world space: x must lie between left-top
			// and right-bottom, and y must lie below left-top and above right-bottom.
			if(gmeImageBtn.transform.position.x<gmePanelRightBottom.transform.position.x
				&& gmeImageBtn.transform.position.x>gmePanelLeftTop.transform.position.x
				&& gmeImageBtn.transform.position.y<gmePanelLeftTop.transform.position.y
				&& gmeImageBtn.transform.position.y>gmePanelRightBottom.transform.position.y
				&& isXFound && isYFound) {
				isCanCreat = true;
				isOverlay = false;
				// Elements are blocked when their grid centres are at most one cell apart on both
				// axes, since the strict -2/+2 bounds on integer cells allow differences of -1, 0
				// or 1. A new element therefore needs a free 3x3 block.
				for(int k = 0; k<labObjDianLuTu.elecObjs.Count; k++) {
					if(iGridX_ForCreat>labObjDianLuTu.elecObjs[k].position.x-2
						&& iGridX_ForCreat<labObjDianLuTu.elecObjs[k].position.x+2
						&& iGridY_ForCreat>labObjDianLuTu.elecObjs[k].position.y-2
						&& iGridY_ForCreat<labObjDianLuTu.elecObjs[k].position.y+2) {
						isOverlay = true;
						break;
					}
				}
				// A blocked spot tints the preview red and makes its first child fully
				// transparent. A free spot tints the preview cyan and recolours the named children
				// with labObjDianLuTu.colObj.
				if(isOverlay) {
					isCanCreat = false;
					gmeImageBtn.GetComponent<UnityEngine.UI.Image>().color = new Color(1, 0, 0, 0.3764706f);
					gmeImageBtn.transform.GetChild(0).gameObject.GetComponent<UnityEngine.UI.Image>().color = new Color(1, 1, 1, 0);
				}
				else {
					gmeImageBtn.GetComponent<UnityEngine.UI.Image>().color = new Color(0.5f, 1, 1, 0.627451f);
					// Any of the four looked-up children may be absent on a given preview, hence
					// the null checks below.
					GameObject objChild1 = Lab3D.GetChildGameObjectByName(gmeImageBtn, vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(23916));
					GameObject objChild2 = Lab3D.GetChildGameObjectByName(gmeImageBtn, vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(23936));
					GameObject objChild3 = Lab3D.GetChildGameObjectByName(gmeImageBtn, vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(23962));
					GameObject objChild4 = Lab3D.GetChildGameObjectByName(gmeImageBtn, vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(23984));
					if(objChild1!=null) {
						objChild1.GetComponent<UnityEngine.UI.Image>().color = labObjDianLuTu.colObj;
					}
					if(objChild2!=null) {
						objChild2.GetComponent<UnityEngine.UI.Image>().color = labObjDianLuTu.colObj;
					}
					if(objChild3!=null) {
						objChild3.GetComponent<UnityEngine.UI.Image>().color = labObjDianLuTu.colObj;
					}
					if(objChild4!=null) {
						objChild4.GetComponent<UnityEngine.UI.Image>().color = labObjDianLuTu.colObj;
					}
				}
			}
		}
		else if(!isWireCreating && gmeImageObjSelected!=null && isImageObjDown) {
			// Dragging a placed element: vctOffset is taken away so the point where the element
			// was grabbed stays under the pointer, rather than the element's centre jumping to it.
			vctLocalPosition_ForMove = gmePanelGrid.transform.InverseTransformPoint(new Vector3(Lab3D.mouseX, Lab3D.mouseY, 0));
			vctLocalPosition_ForMove -= vctOffset;
			float fSnapX = 0;
			float fSnapY = 0;
			isCanMove = false;
			bool isXFound = false;
			bool isYFound = false;
			for(int x = -28; x<=28; x++) {
				if(Mathf.Abs(vctLocalPosition_ForMove.x-x*labObjDianLuTu.fScalePixel)*2<=labObjDianLuTu.fScalePixel) {
					fSnapX = x*labObjDianLuTu.fScalePixel;
					iGridX_ForCreat = x;
					isXFound = true;
					break;
				}
			}
			for(int y = -14; y<=14; y++) {
				if(Mathf.Abs(vctLocalPosition_ForMove.y-y*labObjDianLuTu.fScalePixel)*2<=labObjDianLuTu.fScalePixel) {
					fSnapY = y*labObjDianLuTu.fScalePixel;
					iGridY_ForCreat = y;
					isYFound = true;
					break;
				}
			}
			vctLocalPosition_ForMove = new Vector3(fSnapX, fSnapY, 0);
			Vector3 vctWorld = gmePanelGrid.transform.TransformPoint(vctLocalPosition_ForMove);
			if(vctWorld.x<gmePanelRightBottom.transform.position.x
				&& vctWorld.x>gmePanelLeftTop.transform.position.x
				&& vctWorld.y<gmePanelLeftTop.transform.position.y
				&& vctWorld.y>gmePanelRightBottom.transform.position.y
				&& isXFound && isYFound) {
				isCanMove = true;
				// The selected element's position among gmeElecObjs' children is used as its index
				// into labObjDianLuTu.elecObjs, so the two lists must keep the same order.
				for(int z = 0; z<gmeElecObjs.transform.childCount; z++) {
					if(gmeImageObjSelected.transform==gmeElecObjs.transform.GetChild(z)) {
						isOverlay = false;
						for(int other = 0; other<labObjDianLuTu.elecObjs.Count; other++) {
							// The element being dragged is skipped, so it never blocks itself when
							// it stays in or near its own cell.
							if(other==z) {
								continue;
							}
							if(iGridX_ForCreat>labObjDianLuTu.elecObjs[other].position.x-2
								&& iGridX_ForCreat<labObjDianLuTu.elecObjs[other].position.x+2
								&& iGridY_ForCreat>labObjDianLuTu.elecObjs[other].position.y-2
								&& iGridY_ForCreat<labObjDianLuTu.elecObjs[other].position.y+2) {
								isOverlay = true;
								break;
							}
						}
						if(!isOverlay) {
							// isMoved is raised only when the snapped cell differs from the stored
							// one, so a press and release without moving leaves it unset.
							if((int)(labObjDianLuTu.elecObjs[z].position.x)!=iGridX_ForCreat || (int)(labObjDianLuTu.elecObjs[z].position.y)!=iGridY_ForCreat) {
								isMoved = true;
							}
							// The model position is updated and redrawn only when the target cell
							// is free. On overlap the element stays at its last valid cell.
							labObjDianLuTu.elecObjs[z].position = new Vector2(iGridX_ForCreat, iGridY_ForCreat);
							ReFreshDianLuTu(1);
						}
						break;
					}
				}
				// The red preview is reused as a marker for the rejected cell. When the move is
				// allowed it is hidden and parked at -10000 so it cannot catch pointer hits.
				if(isOverlay) {
					gmeImageBtn.SetActive(true);
					gmeImageBtn.GetComponent<UnityEngine.UI.Image>().color = new Color(1, 0, 0, 0.3764706f);
					gmeImageBtn.transform.GetChild(0).gameObject.GetComponent<UnityEngine.UI.Image>().color = new Color(1, 1, 1, 0);
					gmeImageBtn.transform.position = gmePanelGrid.transform.TransformPoint(vctLocalPosition_ForMove);
				}
				else {
					gmeImageBtn.SetActive(false);
					gmeImageBtn.transform.GetChild(0).gameObject.GetComponent<UnityEngine.UI.Image>().color = new Color(1, 1, 1, 1);
					gmeImageBtn.transform.position = new Vector3(-10000, -10000);
				}
			}
		}
		else if((Lab3D.mouseState==0 || Lab3D.mouseState==3) && !isWireCreating) {
			// Resetting the last drawn pre-dot to -10000 makes sure the first wiring frame after
			// hovering sees a change and calls ReFreshDianLuTu(0).
			fGirdX_PreDot_old = -10000;
			fGirdY_PreDot_old = -10000;
			Vector3 vctMouse = gmePanelGrid.transform.InverseTransformPoint(new Vector3(Lab3D.mouseX, Lab3D.mouseY, 0));
			float fDotX = 0;
			float fDotY = 0;
			bool isDotFound = false;
			gmeImageWireRect.SetActive(false);
			gmeImageWireRect.transform.localPosition = new Vector3(-10000, -10000, 0);
			// Hover hit test: each enabled terminal sits at the part's position plus
			// vctJXZ_Position[terminal] in cells, and it is hit when the pointer is within half a
			// cell on both axes. E.g. a part at (3, 1) with a terminal offset (-1, 0) is tested at
			// cell (2, 1).
			for(int part = 0; part<labObjDianLuTu.elecObjs.Count; part++) {
				for(int terminal = 0; terminal<labObjDianLuTu.elecObjs[part].iJXZCount; terminal++) {
					if(!labObjDianLuTu.elecObjs[part].vctJXZ_Enable[terminal]) {
						continue;
					}
					if(Mathf.Abs(vctMouse.x-(labObjDianLuTu.elecObjs[part].position.x+labObjDianLuTu.elecObjs[part].vctJXZ_Position[terminal].x)*labObjDianLuTu.fScalePixel)*2<=labObjDianLuTu.fScalePixel
						&& Mathf.Abs(vctMouse.y-(labObjDianLuTu.elecObjs[part].position.y+labObjDianLuTu.elecObjs[part].vctJXZ_Position[terminal].y)*labObjDianLuTu.fScalePixel)*2<=labObjDianLuTu.fScalePixel) {
						fDotX = (labObjDianLuTu.elecObjs[part].position.x+labObjDianLuTu.elecObjs[part].vctJXZ_Position[terminal].x)*labObjDianLuTu.fScalePixel;
						fDotY = (labObjDianLuTu.elecObjs[part].position.y+labObjDianLuTu.elecObjs[part].vctJXZ_Position[terminal].y)*labObjDianLuTu.fScalePixel;
						// The terminal's integer cell becomes the wire start that ImageWireRect_S
						// will use.
						iGridX_ForWireCreat = (int)(labObjDianLuTu.elecObjs[part].position.x+labObjDianLuTu.elecObjs[part].vctJXZ_Position[terminal].x);
						iGridY_ForWireCreat = (int)(labObjDianLuTu.elecObjs[part].position.y+labObjDianLuTu.elecObjs[part].vctJXZ_Position[terminal].y);
						gmeImageWireRect.SetActive(true);
						gmeImageWireRect.GetComponent<ImageWireRect_S>().isFirstDown = true;
						gmeImageWireRect.GetComponent<ImageWireRect_S>().isDotting = false;
						gmeImageWireRect.GetComponent<ImageWireRect_S>().iXGrid_Start = iGridX_ForWireCreat;
						gmeImageWireRect.GetComponent<ImageWireRect_S>().iYGrid_Start = iGridY_ForWireCreat;
						vctMouse = new Vector3(fDotX, fDotY, 0);
						gmeImageWireRect.transform.position = gmePanelGrid.transform.TransformPoint(vctMouse);
						gmeImageWireRect.GetComponent<UnityEngine.RectTransform>().sizeDelta = new Vector2(labObjDianLuTu.fScalePixel, labObjDianLuTu.fScalePixel);
						// With exactly one touch there is no separate hover step, so the press
						// handler is called directly to start the wire on the same contact.
						if(UnityEngine.Input.touchCount==1) {
							gmeImageWireRect.GetComponent<ImageWireRect_S>().OnImageWireRectDown();
						}
						isDotFound = true;
						break;
					}
					if(isDotFound) {
						break;
					}
				}
			}
		}
		else if(isWireCreating && Lab3D.mouseState==0) {
			// While a wire is being built, the same terminal hit test sets the wire's end cell
			// instead of its start.
			Vector3 vctMouse = gmePanelGrid.transform.InverseTransformPoint(new Vector3(Lab3D.mouseX, Lab3D.mouseY, 0));
			float fDotX = 0;
			float fDotY = 0;
			bool isDotFound = false;
			gmeImageWireRect.SetActive(false);
			gmeImageWireRect.transform.localPosition = new Vector3(-10000, -10000, 0);
			for(int part = 0; part<labObjDianLuTu.elecObjs.Count; part++) {
				for(int terminal = 0; terminal<labObjDianLuTu.elecObjs[part].iJXZCount; terminal++) {
					if(!labObjDianLuTu.elecObjs[part].vctJXZ_Enable[terminal]) {
						continue;
					}
					if(Mathf.Abs(vctMouse.x-(labObjDianLuTu.elecObjs[part].position.x+labObjDianLuTu.elecObjs[part].vctJXZ_Position[terminal].x)*labObjDianLuTu.fScalePixel)*2<=labObjDianLuTu.fScalePixel
						&& Mathf.Abs(vctMouse.y-(labObjDianLuTu.elecObjs[part].position.y+labObjDianLuTu.elecObjs[part].vctJXZ_Position[terminal].y)*labObjDianLuTu.fScalePixel)*2<=labObjDianLuTu.fScalePixel) {
						fDotX = (labObjDianLuTu.elecObjs[part].position.x+labObjDianLuTu.elecObjs[part].vctJXZ_Position[terminal].x)*labObjDianLuTu.fScalePixel;
						fDotY = (labObjDianLuTu.elecObjs[part].position.y+labObjDianLuTu.elecObjs[part].vctJXZ_Position[terminal].y)*labObjDianLuTu.fScalePixel;
						iGridX_ForWireCreat = (int)(labObjDianLuTu.elecObjs[part].position.x+labObjDianLuTu.elecObjs[part].vctJXZ_Position[terminal].x);
						iGridY_ForWireCreat = (int)(labObjDianLuTu.elecObjs[part].position.y+labObjDianLuTu.elecObjs[part].vctJXZ_Position[terminal].y);
						isDotFound = true;
						gmeImageWireRect.SetActive(true);
						gmeImageWireRect.GetComponent<ImageWireRect_S>().isFirstDown = true;
						gmeImageWireRect.GetComponent<ImageWireRect_S>().isDotting = false;
						gmeImageWireRect.GetComponent<ImageWireRect_S>().iXGrid_End = iGridX_ForWireCreat;
						gmeImageWireRect.GetComponent<ImageWireRect_S>().iYGrid_End = iGridY_ForWireCreat;
						vctMouse = new Vector3(fDotX, fDotY, 0);
						gmeImageWireRect.transform.position = gmePanelGrid.transform.TransformPoint(vctMouse);
						gmeImageWireRect.GetComponent<UnityEngine.RectTransform>().sizeDelta = new Vector2(labObjDianLuTu.fScalePixel, labObjDianLuTu.fScalePixel);
						isPreDotEnabled = true;
						fGirdX_PreDot = fDotX;
						fGirdY_PreDot = fDotY;
						// ReFreshDianLuTu(0) runs only when the pre-dot moves to a new point, not
						// every frame the pointer rests on the same terminal.
						if(fGirdX_PreDot_old!=fGirdX_PreDot || fGirdY_PreDot_old!=fGirdY_PreDot) {
							ReFreshDianLuTu(0);
							fGirdX_PreDot_old = fGirdX_PreDot;
							fGirdY_PreDot_old = fGirdY_PreDot;
						}
						if(UnityEngine.Input.touchCount==1) {
							gmeImageWireRect.GetComponent<ImageWireRect_S>().OnImageWireRectDown();
						}
						break;
					}
					if(isDotFound) {
						break;
					}
				}
			}
			// With no terminal under the pointer, the end can fall on a free grid point, which
			// becomes a bend or free end of the wire.
			if(!isDotFound) {
				isCanCreat = false;
				int iGridX = 0;
				int iGridY = 0;
				bool isXFound = false;
				bool isYFound = false;
				for(int x = -28; x<=28; x++) {
					if(Mathf.Abs(vctMouse.x-x*labObjDianLuTu.fScalePixel)*2<=labObjDianLuTu.fScalePixel) {
						fDotX = x*labObjDianLuTu.fScalePixel;
						iGridX = x;
						isXFound = true;
						break;
					}
				}
				for(int y = -14; y<=14; y++) {
					if(Mathf.Abs(vctMouse.y-y*labObjDianLuTu.fScalePixel)*2<=labObjDianLuTu.fScalePixel) {
						fDotY = y*labObjDianLuTu.fScalePixel;
						iGridY = y;
						isYFound = true;
						break;
					}
				}
				vctMouse = new Vector3(fDotX, fDotY, 0);
				gmeImageWireRect.transform.position = gmePanelGrid.transform.TransformPoint(vctMouse);
				if(gmeImageWireRect.transform.position.x<gmePanelRightBottom.transform.position.x
					&& gmeImageWireRect.transform.position.x>gmePanelLeftTop.transform.position.x
					&& gmeImageWireRect.transform.position.y<gmePanelLeftTop.transform.position.y
					&& gmeImageWireRect.transform.position.y>gmePanelRightBottom.transform.position.y
					&& isXFound && isYFound) {
					isCanCreat = true;
					isOverlay = false;
					for(int part = 0; part<labObjDianLuTu.elecObjs.Count; part++) {
						// This test uses inclusive ±1 bounds, the same 3x3 block of cells as the
						// strict ±2 test used for placing elements.
						if(iGridX>=labObjDianLuTu.elecObjs[part].position.x-1
							&& iGridX<=labObjDianLuTu.elecObjs[part].position.x+1
							&& iGridY>=labObjDianLuTu.elecObjs[part].position.y-1
							&& iGridY<=labObjDianLuTu.elecObjs[part].position.y+1) {
							isOverlay = true;
							break;
						}
					}
					if(isOverlay) {
						isCanCreat = false;
					}
					else {
						gmeImageWireRect.SetActive(true);
						gmeImageWireRect.GetComponent<ImageWireRect_S>().isFirstDown = true;
						// isDotting true marks the end as a free grid point. The terminal branches
						// set it to false.
						gmeImageWireRect.GetComponent<ImageWireRect_S>().isDotting = true;
						gmeImageWireRect.GetComponent<ImageWireRect_S>().iXGrid_End = iGridX;
						gmeImageWireRect.GetComponent<ImageWireRect_S>().iYGrid_End = iGridY;
						vctMouse = new Vector3(fDotX, fDotY, 0);
						gmeImageWireRect.transform.position = gmePanelGrid.transform.TransformPoint(vctMouse);
						gmeImageWireRect.GetComponent<UnityEngine.RectTransform>().sizeDelta = new Vector2(labObjDianLuTu.fScalePixel, labObjDianLuTu.fScalePixel);
						isPreDotEnabled = true;
						fGirdX_PreDot = fDotX;
						fGirdY_PreDot = fDotY;
						if(fGirdX_PreDot_old!=fGirdX_PreDot || fGirdY_PreDot_old!=fGirdY_PreDot) {
							ReFreshDianLuTu(0);
							fGirdX_PreDot_old = fGirdX_PreDot;
							fGirdY_PreDot_old = fGirdY_PreDot;
						}
						if(UnityEngine.Input.touchCount==1) {
							gmeImageWireRect.GetComponent<ImageWireRect_S>().OnImageWireRectDown();
						}
					}
				}
			}
		}
		else if(isMoveWireDot && Lab3D.mouseState==1) {
			// Dragging a wire control dot uses the same grab offset and snapping as dragging an
			// element.
			vctLocalPosition_ForMove = gmePanelGrid.transform.InverseTransformPoint(new Vector3(Lab3D.mouseX, Lab3D.mouseY, 0));
			vctLocalPosition_ForMove -= vctOffset;
			float fSnapX = 0;
			float fSnapY = 0;
			isCanMove = false;
			bool isXFound = false;
			bool isYFound = false;
			for(int x = -28; x<=28; x++) {
				if(Mathf.Abs(vctLocalPosition_ForMove.x-x*labObjDianLuTu.fScalePixel)*2<=labObjDianLuTu.fScalePixel) {
					fSnapX = x*labObjDianLuTu.fScalePixel;
					iGridX_ForCreat = x;
					isXFound = true;
					break;
				}
			}
			for(int y = -14; y<=14; y++) {
				if(Mathf.Abs(vctLocalPosition_ForMove.y-y*labObjDianLuTu.fScalePixel)*2<=labObjDianLuTu.fScalePixel) {
					fSnapY = y*labObjDianLuTu.fScalePixel;
					iGridY_ForCreat = y;
					isYFound = true;
					break;
				}
			}
			vctLocalPosition_ForMove = new Vector3(fSnapX, fSnapY, 0);
			Vector3 vctWorld = gmePanelGrid.transform.TransformPoint(vctLocalPosition_ForMove);
			if(vctWorld.x<gmePanelRightBottom.transform.position.x
				&& vctWorld.x>gmePanelLeftTop.transform.position.x
				&& vctWorld.y<gmePanelLeftTop.transform.position.y
				&& vctWorld.y>gmePanelRightBottom.transform.position.y
				&& isXFound && isYFound) {
				isCanMove = true;
				// isWireDotMoved is raised only when the snapped local position differs from the
				// dot's current one.
				if(gmeImageWireDotSelected.transform.localPosition.x!=fSnapX || gmeImageWireDotSelected.transform.localPosition.y!=fSnapY) {
					isWireDotMoved = true;
				}
				gmeImageWireDotSelected.transform.localPosition = new Vector3(fSnapX, fSnapY, 0);
				// The dot's PanelWireDot_S names its wire and index, and that JieControlDots entry
				// receives the new integer cell, so the model matches the moved image.
				gmeImageWireDotSelected.GetComponent<PanelWireDot_S>().wireObj.JieControlDots[gmeImageWireDotSelected.GetComponent<PanelWireDot_S>().iWireDotIndex] = new Vector2(iGridX_ForCreat, iGridY_ForCreat);
				// Only a flag is set here for a level-1 refresh; ReFreshDianLuTu is not called on
				// each drag frame.
				isNeedReFreshDianLuTu1 = true;
			}
		}

		// In mouse state 0 the placement or overlap preview is hidden, its first child's alpha is
		// restored to 1, and it is parked off-screen.
		if(Lab3D.mouseState==0 && gmeImageBtn.activeSelf) {
			gmeImageBtn.SetActive(false);
			gmeImageBtn.transform.GetChild(0).gameObject.GetComponent<UnityEngine.UI.Image>().color = new Color(1, 1, 1, 1);
			gmeImageBtn.transform.position = new Vector3(-10000, -10000);
		}
		// Mouse state 2 cancels the wire under construction, clears the wiring state and hides its
		// controls.
		if(Lab3D.mouseState==2 && isWireCreating) {
			isWireCreating = false;
			// The wire being built is taken to be the last entry of wireObjs, so it must be the
			// one most recently appended.
			labObjDianLuTu.wireObjs.RemoveAt(labObjDianLuTu.wireObjs.Count-1);
			gmeButtonCancelWire.SetActive(false);
			gmeImageWireRect.SetActive(false);
			Debug.Log(vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(24002));
			ReFreshDianLuTu(0);
		}
	}
}
