/*
 * Moves a dragged object to follow the mouse, resets the lab scene, and switches display modes.
 * MoveGameObjectByMouse first looks in Lab3D.tranCtrls for a translate control bound to the
 * object. Control type 0 drags freely at camera depth. Other types raycast the mouse onto the
 * helper plane TCControlPlane, then clamp the result or project it onto a line. With no control, a
 * "線" link is tried, then a plain free drag. The fields RayCastPoint, RayCastPointToPosition,
 * tmpMouseX and tmpMouseY are read but not assigned here.
 */
using UnityEngine;
using Valve.VR.InteractionSystem;

#pragma warning disable
public partial class CameraMain_S : MonoBehaviour {

	/// <summary>
	/// Recurses only into children tagged "TCControlPlane", so an untagged child and its whole
	/// subtree keep their layers.
	/// </summary>
	private void SetChildLayer(GameObject tmpGmeObj, string str) {
		foreach (Transform tmpGme in tmpGmeObj.transform) { 
			if (tmpGme.gameObject.tag != "TCControlPlane") {
				continue;
			}
			tmpGme.gameObject.layer = LayerMask.NameToLayer(str);
			SetChildLayer (tmpGme.gameObject, str);
		}
	}

    /// <summary>
    /// 滑鼠控制 GameObject 移動
    /// </summary>
	void MoveGameObjectByMouse(GameObject tmpGmeObj, float oldMouseX, float oldMouseY, float newMouseX, float newMouseY) {
		Vector3 oldPosition = new Vector3 (0, 0, 0);
		Vector3 newPosition = new Vector3 (0, 0, 0);

		bool isHoverOrCollisionTCControlPlane = false;
		// srcObj can be null; in that case the linked-object fallback below is skipped.
		LabObject srcObj = Lab3D.FindLabObjectByName(tmpGmeObj.name);
		// Only the first control whose gameObject matches is used, because every matching path
		// ends in break.
		foreach (Lab3D.TranslateControl tranCtrl in Lab3D.tranCtrls) {
			if (tranCtrl.gameObject != tmpGmeObj) {
				continue;
			}

			// Both mouse points are unprojected at the object's distance from this camera, so
			// their difference is the world-space drag at that depth.
			if (tranCtrl.type == 0) {
				//原始 A 點往 B 點的移動, 求 Vector A - Vector B, 得到 B 對於 A 的向量
				oldPosition = cameraMain.ScreenToWorldPoint( new Vector3( oldMouseX,  oldMouseY, Vector3.Distance (transform.position, tmpGmeObj.transform.position) ) );
				newPosition = cameraMain.ScreenToWorldPoint( new Vector3( newMouseX,  newMouseY, Vector3.Distance (transform.position, tmpGmeObj.transform.position) ) );
				//用新滑鼠位置對於原始滑鼠位置的向量, 移動物件
				tmpGmeObj.transform.Translate(newPosition - oldPosition, Space.World);

				// Clamping uses localPosition, so min and max are in the parent's space. For
				// example, local x 5 with min 0 and max 3 becomes 3.
				if (tranCtrl.isCheckMinMax) {
					float x = Mathf.Clamp (tmpGmeObj.transform.localPosition.x, tranCtrl.min.x, tranCtrl.max.x);
					float y = Mathf.Clamp (tmpGmeObj.transform.localPosition.y, tranCtrl.min.y, tranCtrl.max.y);
					float z = Mathf.Clamp (tmpGmeObj.transform.localPosition.z, tranCtrl.min.z, tranCtrl.max.z);
					tmpGmeObj.transform.localPosition = new Vector3 (x, y, z);
				}
				isHoverOrCollisionTCControlPlane = true;
				break;
			}

			//設置 TCControlPlane 的座標空間
			TCControlPlane.transform.SetParent(tmpGmeObj.transform.parent);
			TCControlPlane.transform.localRotation = Quaternion.identity;
			TCControlPlane.transform.localPosition = tranCtrl.position;
			TCControlPlane.transform.Rotate(tranCtrl.rotate);

			// On the first move with a non-local control, the object is snapped onto the plane
			// along the plane's up axis. The grab offset is then reduced by that same shift, so
			// the later raycast placement stays consistent.
			if (isFirstMove && !tranCtrl.isLocal) {
				//算出物件移動後的差距
				Vector3 bfrMove = tmpGmeObj.transform.position;
				tmpGmeObj.transform.position = Math3D.GetFootOfPlane3D(tmpGmeObj.transform.position, TCControlPlane.transform.TransformDirection(0, 1, 0), TCControlPlane.transform.position);
				RayCastPointToPosition -= tmpGmeObj.transform.position - bfrMove;
			}
			// The plane keeps its orientation but is moved to pass through RayCastPoint.
			TCControlPlane.transform.position = RayCastPoint;

			// The ray uses tmpMouseX and tmpMouseY, not the newMouse parameters. It is limited to
			// 100 units and to the TCControlPlane layer, and a miss leaves the position unchanged.
			Ray ray = cameraMain.ScreenPointToRay(new Vector3(tmpMouseX, tmpMouseY, 0));
			int layerMask = 1 << LayerMask.NameToLayer("TCControlPlane");
			RaycastHit hit;

			if (Physics.Raycast(ray, out hit, 100, layerMask)) {
				tmpGmeObj.transform.position = hit.point - RayCastPointToPosition;
			}

			// Only type 1 is clamped here, per axis in local space. For example, local y -2 with
			// min y 0 becomes 0.
			if (tranCtrl.type == 1 && tranCtrl.isCheckMinMax) {
				float x = tmpGmeObj.transform.localPosition.x;
				float y = tmpGmeObj.transform.localPosition.y;
				float z = tmpGmeObj.transform.localPosition.z;
				if (x < tranCtrl.min.x) {
					x = tranCtrl.min.x;
				}
				if (x > tranCtrl.max.x) {
					x = tranCtrl.max.x;
				}
				if (y < tranCtrl.min.y) {
					y = tranCtrl.min.y;
				}
				if (y > tranCtrl.max.y) {
					y = tranCtrl.max.y;
				}
				if (z < tranCtrl.min.z) {
					z = tranCtrl.min.z;
				}
				if (z > tranCtrl.max.z) {
					z = tranCtrl.max.z;
				}
				tmpGmeObj.transform.localPosition = new Vector3 (x, y, z);
			}
			if (tranCtrl.type == 2 || tranCtrl.type == 3) {
				// Projects the local position onto the line through lineBegin and lineEnd. The
				// last argument is true only for type 3.
				tmpGmeObj.transform.localPosition = Math3D.GetFootOfLine3D(tmpGmeObj.transform.localPosition, tranCtrl.lineBegin, tranCtrl.lineEnd, tranCtrl.type == 3);
			}
			isHoverOrCollisionTCControlPlane = true;
			break;
		}

		// The fallback runs only when no translate control claimed the object.
		if (srcObj != null && !isHoverOrCollisionTCControlPlane) {
			foreach (Lab3D.LinkedTo linkedTo in srcObj.linkedTos) {
				if (linkedTo.linkType != "線") {
					continue;
				}
				// Copies the linked object's world z, so the object is dragged in the same z as
				// the linked object.
				tmpGmeObj.transform.position = new Vector3 (tmpGmeObj.transform.position.x, tmpGmeObj.transform.position.y, Lab3D.FindLabObjectByGuid(linkedTo.guid).gmeObj.transform.position.z);

				LabObject linkObj = Lab3D.FindLabObjectByGuid(linkedTo.guid);
				TCControlPlane.transform.position = linkObj.gmeObj.transform.position;
				TCControlPlane.transform.rotation = Quaternion.identity;
				// Rotating 90 degrees about X turns the plane's up axis from Y to Z, so the
				// raycast below hits a plane of constant z.
				TCControlPlane.transform.Rotate(90, 0, 0);
				TCControlPlane.transform.position = RayCastPoint;

				// Shifts the grab offset by how far the object moved since the previous call,
				// including the z change just applied.
				RayCastPointToPosition -= tmpGmeObj.transform.position - oldPositionUsedByMove;

				Ray checkRay = cameraMain.ScreenPointToRay(new Vector3(tmpMouseX, tmpMouseY, 0));
				int checkLayerMask = 1 << LayerMask.NameToLayer("TCControlPlane");
				RaycastHit checkHit;

				if (Physics.Raycast(checkRay, out checkHit, 100, checkLayerMask)) {
					tmpGmeObj.transform.position = checkHit.point - RayCastPointToPosition;
				}
				isHoverOrCollisionTCControlPlane = true;
				break;
			}
		}

		// Free drag when neither a control nor a "線" link handled the object.
		if (!isHoverOrCollisionTCControlPlane) {
			//原始 A 點往 B 點的移動, 求 Vector A - Vector B, 得到 B 對於 A 的向量
			oldPosition = cameraMain.ScreenToWorldPoint( new Vector3( oldMouseX,  oldMouseY, Vector3.Distance (transform.position, tmpGmeObj.transform.position) ) );
			newPosition = cameraMain.ScreenToWorldPoint( new Vector3( newMouseX,  newMouseY, Vector3.Distance (transform.position, tmpGmeObj.transform.position) ) );
			//用新滑鼠位置對於原始滑鼠位置的向量, 移動物件
			tmpGmeObj.transform.Translate(newPosition - oldPosition, Space.World);
		}

		Lab3D.FixPosition(srcObj);
		// Records the final position for the next call's offset correction. Clearing isFirstMove
		// stops the plane snap from repeating until the flag is set true again.
		oldPositionUsedByMove = tmpGmeObj.transform.position;
		isFirstMove = false;
	}

    /// <summary>
    /// 當無線按鈕被按下
    /// </summary>
	public void NoMove() {
		// Only sets the shared flag; no object is moved here.
		Lab3D.isMouseCtrlButton = true;
    }

    /// <summary>
    /// 當清除按鈕被按下
    /// </summary>
	public void ClearAll() {
        foreach (GameObject tmpGmeObj in Lab3D.Players) {
			// Destroy takes effect at the end of the frame, so the retagged objects can still be
			// found this frame under "ForClear".
			tmpGmeObj.tag = "ForClear";
			Destroy (tmpGmeObj);
		}
        foreach (GameObject tmpGmeObj in Lab3D.PlayerControllers) {
			tmpGmeObj.tag = "ForClear";
			Destroy (tmpGmeObj);
		}
        Lab3D.labObjs.Clear();
        Lab3D.tranCtrls.Clear();

        // Resets the name counter so new objects are numbered from zero again.
        Lab3D.ObjNameNO = 0;
		if (Lab3D.labScene.isTCBoxA) {
			if (Lab3D.FindLabObjectByNameSW ("線") == null) {
				// Spawns the stage prefab just below the origin, only when isTCBoxA is set and
				// FindLabObjectByNameSW("線") returns null.
				GameObject.Instantiate( Resources.Load("Stages/Stage002(MobilePhone)"), new Vector3(0, -0.0004f, 0), Quaternion.identity);
			}
		}
		// Rebuilds the Players and PlayerControllers lists after the clearing above.
		Lab3D.UpdatePlayerAndPlayerControl();
    }
	
    public void UpdateShowModel() {
        if (Lab3D.showModel == "LED") {
            // LED is reapplied only when 3D or VR is currently on.
            if (!Is3D && !IsVR) {
                return;
            }
            Lab3D.showModel = "LED";
            ChangeLEDShow(Lab3D.showModel);
        }
        if (Lab3D.showModel == "3DLED") {
            if (Is3D) {
                Lab3D.showModel = "3DLED";
                ChangeLEDShow(Lab3D.showModel);
            } else {
                if (Lab3D.typeOf3D == "Normal") {
                    N3D();
                    Screen.SetResolution(1600, 900, true);
                } else if (Lab3D.typeOf3D == "Column") {
                    All3DChange(Lab3D.typeOf3D);
                    Screen.SetResolution(1600, 900, true);
                    Cursor.visible = false;
                } else if (Lab3D.typeOf3D == "LCube") {
                    // LCube needs at least two displays and UCube at least three. With fewer, the
                    // method returns without changing Is3D or showModel.
                    if (Display.displays.Length < 2) {
                        return;
                    }
                    All3DChange(Lab3D.typeOf3D);
                    if (!Is3D) {
                        Display.displays[1].Activate();
                    }
                    // Full-screen resolution is taken from the second display, which is activated
                    // just above.
                    Screen.SetResolution(Display.displays[1].renderingWidth, Display.displays[1].renderingHeight, true);
                } else if (Lab3D.typeOf3D == "UCube") {
                    if (Display.displays.Length < 3) {
                        return;
                    }
                    All3DChange(Lab3D.typeOf3D);
                    if (!Is3D) {
                        Display.displays[1].Activate();
                    }
                    Display.displays[2].Activate();
                    Screen.SetResolution(Display.displays[1].renderingWidth, Display.displays[1].renderingHeight, true);
                }
                Lab3D.showModel = "3DLED";
                ChangeLEDShow(Lab3D.showModel);
                Is3D = true;
                ChangeLEDShow(Lab3D.showModel);
            }
        }
        if (Lab3D.showModel == "GearVR") {
            if (IsVR) {
                Lab3D.showModel = "GearVR";
                ChangeLEDShow(Lab3D.showModel);
            } else {
                if (gmeCameraMain) {
                    // Disables the main camera's AudioListener before the VR setup, since Unity
                    // expects one active listener.
                    if (gmeCameraMain.GetComponent<AudioListener>()) {
                        gmeCameraMain.GetComponent<AudioListener>().enabled = false;
                    }
                }
                // The VR prefab is loaded only when no "VRSDK" object exists, so repeated calls
                // don't load it twice.
                if (GameObject.Find("VRSDK") == null) {
                    StartCoroutine(ChangeVRSDK("Assets/WallShow/gameManage/VR/Stage002(MobilePhone).prefab"));
                }
                ChangeUI();
                Lab3D.showModel = "GearVR";
                IsVR = true;
            }
        }
    }

}
