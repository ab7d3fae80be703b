/*
 * Runs the scene camera each frame: debug hotkeys, VR canvas setup, stereo-eye tuning, a
 * first-frame placement or fly-in, then mouse, keyboard and touch navigation around a shared
 * look-at point. Most of the state lives in Lab3D, including mouseX/mouseY, mouseState, the
 * freeze/lock/init flags and labScene's look-at point, limits and initial pose, so other code can
 * steer the camera by changing those values. Input is first turned into target steps (step_*), and
 * those are eased into speeds (speed_*) using weights that depend on the frame rate. The speeds
 * then orbit, pitch, pan or dolly the transform. Every path that reaches the end clamps the
 * position into labScene's min/max box, re-aims at the look-at point, and stores the touch
 * baselines for the next frame.
 */
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public partial class CameraMain_S : MonoBehaviour
{
    /// <summary>
    /// The order inside Update matters. Parts that any copy of this component runs come before the
    /// name check, and several early returns (fly-in, freeze, camera reset, locked) skip navigation
    /// and the final clamp.
    /// </summary>
    void Update()
    {
        // The frame rate is estimated from this frame's delta time and kept within 30..160. For
        // example, a 0.004 s frame gives 250 and is stored as 160. The value selects the easing
        // weights below and scales the zoom threshold.
        fFrameRate = (1 / Time.deltaTime);
        if (fFrameRate > 160)
        {
            fFrameRate = 160;
        }
        if (fFrameRate < 30)
        {
            fFrameRate = 30;
        }

        // Ctrl+/ fires on key release and starts a coroutine that saves a picture named after the
        // active scene under persistentDataPath.
        if ((Input.GetKey(KeyCode.LeftControl) || Input.GetKey(KeyCode.RightControl)) && Input.GetKeyUp(KeyCode.Slash))
        {
            Debug.Log("CaptureScreen");
            StartCoroutine(Lab3D.getScreenTexture(Application.persistentDataPath + "/" + SceneManager.GetActiveScene().name + "PublicPicSave.jpg"));
        }

        // In VR a left click shows the cursor, clears IsChange and calls ChangeUiControl. IsChange
        // then decides which raycaster drives the world canvas further down.
        if (IsVR && Input.GetMouseButtonDown(0))
        {
            Cursor.visible = true;
            IsChange = false;
            ChangeUiControl();
        }

        // This looks up the object named "(canvas)" until it is found, and only once a UI camera
        // exists. The canvas becomes world-space, is rendered by that camera, is placed and scaled
        // at fixed values, and the main canvas is hidden.
        if (gmeCanvasHomeTongBu == null && Cl_UICamera != null)
        {
            gmeCanvasHomeTongBu = GameObject.Find("(canvas)");
            if (gmeCanvasHomeTongBu != null)
            {
                gmeCanvasHomeTongBu.GetComponent<Canvas>().renderMode = RenderMode.WorldSpace;
                gmeCanvasHomeTongBu.GetComponent<Canvas>().sortingOrder = 0;
                gmeCanvasHomeTongBu.GetComponent<Canvas>().worldCamera = Cl_UICamera.GetComponent<Camera>();
                gmeCanvasHomeTongBu.transform.position = new Vector3(0f, 0.780999958f, 0.600000024f);
                gmeCanvasHomeTongBu.transform.localScale = new Vector3(0.00353f, 0.00353f, 0.00353f);
                gme_CanvasMain.SetActive(false);
                if (IsVR && gmeCanvasHomeTongBu.GetComponent<WorldCanvasRaycast>() == null)
                {
                    gmeCanvasHomeTongBu.AddComponent<WorldCanvasRaycast>();
                    gmeCanvasHomeTongBu.GetComponent<GraphicRaycaster>().enabled = false;
                }
            }
        }
        // In VR exactly one of the two raycasters is enabled. With IsChange false the standard
        // GraphicRaycaster is on; with IsChange true WorldCanvasRaycast is on, and it is added
        // first if it is missing.
        if (IsVR && gmeCanvasHomeTongBu != null)
        {
            gmeCanvasHomeTongBu.GetComponent<GraphicRaycaster>().enabled = !IsChange;
            if (!gmeCanvasHomeTongBu.GetComponent<WorldCanvasRaycast>())
            {
                gmeCanvasHomeTongBu.AddComponent<WorldCanvasRaycast>();
            }
            gmeCanvasHomeTongBu.GetComponent<WorldCanvasRaycast>().enabled = IsChange;
        }

        if (Mouse3D != null)
        {
            // Mouse3D follows the pointer at depth 1 along the main camera's view, converted from
            // screen to world space.
            Mouse3D.transform.localPosition = cameraMain.GetComponent<Camera>().ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 1));
        }

        // Alt+L toggles MyModel. While it is on and ShowText exists, the panel is shown and Q/E
        // change Lab3D.EyeDis by 0.0005 per key press.
        if ((Input.GetKey(KeyCode.LeftAlt) || Input.GetKey(KeyCode.RightAlt)) && Input.GetKeyDown(KeyCode.L))
        {
            MyModel = !MyModel;
        }
        if (ShowText != null && MyModel)
        {
            ShowText.SetActive(true);
            if (Input.GetKeyDown(KeyCode.Q))
            {
                Lab3D.EyeDis += 0.0005f;
            }
            if (Input.GetKeyDown(KeyCode.E))
            {
                Lab3D.EyeDis -= 0.0005f;
            }
            if (L_E != null && R_E != null)
            {
                // The two cameras are placed symmetrically about the rig, at minus and plus
                // EyeDis*ChangeLR on local X. For example, EyeDis 0.03 with ChangeLR 1 gives -0.03
                // and +0.03.
                L_Cam.transform.localPosition = new Vector3(-1 * Lab3D.EyeDis * Lab3D.ChangeLR, 0, 0);
                R_Cam.transform.localPosition = new Vector3(Lab3D.EyeDis * Lab3D.ChangeLR, 0, 0);
            }
            // The shown value is |EyeDis*2000|, so 0.03 is displayed as 60. It is followed by the
            // current touch count.
            UI_Dis.GetComponent<Text>().text = Mathf.Abs(Lab3D.EyeDis * 2000).ToString() + " " + Input.touchCount;
            // Shows the main camera's field of view and its distance to the look-at point, both to
            // two decimals.
            UI_View.GetComponent<Text>().text = cameraMain.GetComponent<Camera>().fieldOfView.ToString("0.00") + ", "
                + Vector3.Distance(cameraMain.transform.position, Lab3D.labScene.lookAtPositionNow1).ToString("0.00");
            if (Display.displays.Length > 1)
            {
                UI_3D.GetComponent<Text>().text = "Display0:" + Display.displays[0].renderingWidth + "x" + Display.displays[0].renderingHeight
                    + " Display1:" + Display.displays[1].renderingWidth + "x" + Display.displays[1].renderingHeight;
            }
        }
        else if (ShowText != null)
        {
            ShowText.SetActive(false);
        }

        // All four eye and mouse cameras copy the main camera's field of view every frame, so zoom
        // changes stay in sync across them.
        if (L_E != null && R_E != null)
        {
            L_E.fieldOfView = gmeCameraMain.GetComponent<Camera>().fieldOfView;
            L_Mouse.GetComponent<Camera>().fieldOfView = gmeCameraMain.GetComponent<Camera>().fieldOfView;
            R_E.fieldOfView = gmeCameraMain.GetComponent<Camera>().fieldOfView;
            R_Mouse.GetComponent<Camera>().fieldOfView = gmeCameraMain.GetComponent<Camera>().fieldOfView;
        }

        // Only the object named "CameraMain" goes on to navigation. Other copies of this component
        // stop after the shared steps above.
        if (gameObject.name != "CameraMain")
        {
            return;
        }
        ReSize();

        if (gmeTextDebug != null)
        {
            gmeTextDebug.GetComponent<Text>().text = Lab3D.strDebug;
        }

        // On the first navigating frame the camera is either snapped to initCameraPosition1 and
        // aimed at the look-at point, or, when isMengTaiQi is set, started at MTQPosition with the
        // offset to the initial position saved for the fly-in below.
        if (isFirstUpdate)
        {
            if (SceneManager.GetActiveScene().name == "MainScene")
            {
                GameObject.Find("(canvas)").GetComponent<Canvas>().enabled = true;
                cameraMain.enabled = true;
            }
            Lab3D.labScene.iniTCamrea(base.GetComponent<Camera>(), 1);
            isFirstUpdate = false;
            if (isMengTaiQi)
            {
                base.gameObject.transform.position = MTQPosition;
                isMengTaiQiing = true;
                MTQDistance = Lab3D.labScene.initCameraPosition1 - MTQPosition;
                fMTQStartTime = Time.realtimeSinceStartup;
            }
            else
            {
                base.gameObject.transform.position = Lab3D.labScene.initCameraPosition1;
                base.transform.LookAt(Lab3D.labScene.lookAtPositionNow1);
            }
        }

        if ((Input.GetKey(KeyCode.LeftControl) || Input.GetKey(KeyCode.RightControl)) && Input.GetKeyUp(KeyCode.M))
        {
            Debug.Log("SaveCamera");
            // Ctrl+M, on release, writes seven lines to "<scene>Save.txt": camera x, y, z, then
            // look-at x, y, z, then the field of view.
            StreamWriter sw = new StreamWriter(Application.persistentDataPath + "/" + SceneManager.GetActiveScene().name + "Save.txt");
            sw.WriteLine(base.transform.position.x);
            sw.WriteLine(base.transform.position.y);
            sw.WriteLine(base.transform.position.z);
            sw.WriteLine(Lab3D.labScene.lookAtPositionNow1.x);
            sw.WriteLine(Lab3D.labScene.lookAtPositionNow1.y);
            sw.WriteLine(Lab3D.labScene.lookAtPositionNow1.z);
            sw.WriteLine(base.GetComponent<Camera>().fieldOfView);
            sw.Flush();
            sw.Close();
        }

        // The fly-in moves the camera to MTQPosition + sin(t)*MTQDistance using real time. It
        // reaches the initial position at t = PI/2 (about 1.57 s), slowing as it arrives. Once t
        // passes that point the camera is snapped exactly to the initial position. Navigation is
        // skipped for the whole fly-in.
        if (isMengTaiQiing)
        {
            float fTime = Time.realtimeSinceStartup - fMTQStartTime;
            if (fTime > Mathf.PI / 2)
            {
                base.gameObject.transform.position = Lab3D.labScene.initCameraPosition1;
                isMengTaiQiing = false;
            }
            else
            {
                base.gameObject.transform.position = MTQPosition + new Vector3(Mathf.Sin(fTime) * MTQDistance.x, Mathf.Sin(fTime) * MTQDistance.y, Mathf.Sin(fTime) * MTQDistance.z);
            }
            return;
        }

        // Update_Frame runs only outside VR, and it runs before the freeze check, so it still runs
        // while Lab3D.isFreeze is set.
        if (!IsVR)
        {
            Update_Frame();
        }
        if (Lab3D.isFreeze)
        {
            return;
        }

        tmpMouseX = Input.mousePosition.x;
        tmpMouseY = Input.mousePosition.y;

        bool isArrowKeyEnabled = true;
        // Coordinates below -1000000 are treated as "no reference yet". They are reset to the
        // current pointer so the next difference starts from zero instead of a huge jump. After a
        // right-button release (state 3) the pending rotation and pitch steps are also cleared.
        if (Lab3D.mouseX < -1000000 || Lab3D.mouseY < -1000000)
        {
            Lab3D.mouseX = tmpMouseX;
            Lab3D.mouseY = tmpMouseY;
            if (Lab3D.mouseState == 3)
            {
                step_SP = 0;
                step_FY = 0;
            }
        }
        else
        {
            // A camera reset moves position, field of view and look-at point 1/k of the remaining
            // way each frame, with k growing with frame rate. At 60 fps (k = 5) a gap of 1.0
            // becomes 0.8, then 0.64, and so on. It finishes once every per-frame step is below
            // 0.001. At that point the camera is re-initialised, mouseState and the steps are
            // cleared, and isCameraInit is dropped.
            if (Lab3D.isCameraInit)
            {
                float k;
                if (fFrameRate >= 120)
                {
                    k = 9f;
                }
                else if (fFrameRate >= 90)
                {
                    k = 7f;
                }
                else if (fFrameRate >= 60)
                {
                    k = 5f;
                }
                else if (fFrameRate >= 30)
                {
                    k = 3f;
                }
                else
                {
                    k = 2f;
                }
                float l = (Lab3D.labScene.initCameraPosition1.x - base.transform.position.x) / k;
                float m = (Lab3D.labScene.initCameraPosition1.y - base.transform.position.y) / k;
                float n = (Lab3D.labScene.initCameraPosition1.z - base.transform.position.z) / k;
                float o = (Lab3D.labScene.initfieldOfView1 - cameraMain.fieldOfView) / k;
                float p = (Lab3D.labScene.initLookAtPosition1.x - Lab3D.labScene.lookAtPositionNow1.x) / k;
                float q = (Lab3D.labScene.initLookAtPosition1.y - Lab3D.labScene.lookAtPositionNow1.y) / k;
                float r = (Lab3D.labScene.initLookAtPosition1.z - Lab3D.labScene.lookAtPositionNow1.z) / k;
                base.transform.Translate(new Vector3(l, m, n), Space.World);
                Lab3D.labScene.lookAtPositionNow1 += new Vector3(p, q, r);
                cameraMain.fieldOfView += o;
                if (Mathf.Abs(l) < 0.001 && Mathf.Abs(m) < 0.001 && Mathf.Abs(n) < 0.001 && Mathf.Abs(o) < 0.001
                    && Mathf.Abs(p) < 0.001 && Mathf.Abs(q) < 0.001 && Mathf.Abs(r) < 0.001)
                {
                    Lab3D.labScene.iniTCamrea(base.GetComponent<Camera>(), 1);
                    Lab3D.mouseState = 0;
                    step_SP = 0;
                    step_FY = 0;
                    Lab3D.isCameraInit = false;
                }
                else
                {
                    base.transform.LookAt(Lab3D.labScene.lookAtPositionNow1);
                }
                return;
            }

            // While a button is being created, the first button flagged isCreating is dragged with
            // the pointer plus a stored offset. The search stops at that first match.
            if (isGloabCreating)
            {
                foreach (LabQJX.QJXButton button in Lab3D.labQJX.buttons)
                {
                    if (button.isCreating)
                    {
                        GameObject.Find(button.gmeObjBtnName).transform.position = new Vector3(tmpMouseX + relativeX, tmpMouseY + relativeY, 0);
                        break;
                    }
                }
            }

            // With Lab3D.isUnlocked false, navigation is blocked. The canvas is hidden, the camera
            // only keeps aiming at the look-at point, and the rest of Update, including the final
            // clamp, is skipped.
            if (!Lab3D.isUnlocked)
            {
                if (gmeCanvas != null)
                {
                    gmeCanvas.SetActive(false);
                }
                gmeCameraMain.transform.LookAt(Lab3D.labScene.lookAtPositionNow1);
                return;
            }
            if (gmeCanvas != null)
            {
                gmeCanvas.SetActive(true);
            }

            // mouseState follows the buttons: 1 while left is held, 0 after left is released, 2
            // while right is held, and 3 after right is released. isFirstMouseDown marks the press
            // frame so that selection and picking run once per press.
            if (Input.GetMouseButtonDown(0))
            {
                Lab3D.mouseState = 1;
                isFirstMouseDown = true;
                Lab3D.mouseX = tmpMouseX;
                Lab3D.mouseY = tmpMouseY;
                // This check applies only when the camera sits near the X/Y origin (within 0.3)
                // with z above 1. In that case a click inside the 20x20 pixel bottom-left corner
                // calls ScreenOperater. Any other click resets iValidCount and destroys the
                // "TmpScreenObject" object if one exists.
                if ((Mathf.Abs(cameraMain.transform.position.x) < 0.3f) && (Mathf.Abs(cameraMain.transform.position.y) < 0.3f) && (cameraMain.transform.position.z > 1f))
                {
                    if ((Input.mousePosition.x < 20f) && (Input.mousePosition.y < 20f))
                    {
                        Lab3D.ScreenOperater();
                    }
                    else
                    {
                        Lab3D.iValidCount = 0;
                        GameObject tmpScreenObject = GameObject.Find("TmpScreenObject");
                        if (tmpScreenObject != null)
                        {
                            DestroyImmediate(tmpScreenObject);
                        }
                    }
                }
            }
            else if (Input.GetMouseButtonUp(0))
            {
                Lab3D.mouseState = 0;
                step_SP = 0;
                step_FY = 0;
            }

            if (Input.GetMouseButtonDown(1))
            {
                Lab3D.mouseState = 2;
                isFirstMouseDown = true;
                Lab3D.mouseX = tmpMouseX;
                Lab3D.mouseY = tmpMouseY;
            }
            else if (Input.GetMouseButtonUp(1))
            {
                Lab3D.mouseState = 3;
            }

            // While a panel is selected, the wheel, the I/O/A/D keys and the left/right arrows are
            // ignored, and W/S and the up/down arrows are disabled through isArrowKeyEnabled.
            if (Lab3D.isHasPanelShowSelected)
            {
                isArrowKeyEnabled = false;
            }
            else
            {
                // The wheel or the I/O keys nudge speed_SF by 0.6 per frame. The dolly code near
                // the end uses that speed and decays it.
                float wheel = Input.GetAxis("Mouse ScrollWheel");
                if (wheel > 0 || Input.GetKey(KeyCode.I))
                {
                    speed_SF += 0.6f;
                }
                else if (wheel < 0 || Input.GetKey(KeyCode.O))
                {
                    speed_SF -= 0.6f;
                }

                if (Input.GetKey(KeyCode.A) || Input.GetKey(KeyCode.LeftArrow))
                {
                    // Side speed grows by 0.00001*fov per frame, up to a limit of 0.0002*fov. At
                    // fov 60 that is 0.0006 per frame, capped at 0.012 after 20 frames. Releasing
                    // the key multiplies the speed by 0.65 each frame.
                    speedLeftArrow -= 0.00001f * cameraMain.fieldOfView;
                    if (speedLeftArrow < -0.0002f * cameraMain.fieldOfView)
                    {
                        speedLeftArrow = -0.0002f * cameraMain.fieldOfView;
                    }
                }
                else if (Input.GetKey(KeyCode.D) || Input.GetKey(KeyCode.RightArrow))
                {
                    speedLeftArrow += 0.00001f * cameraMain.fieldOfView;
                    if (speedLeftArrow > 0.0002f * cameraMain.fieldOfView)
                    {
                        speedLeftArrow = 0.0002f * cameraMain.fieldOfView;
                    }
                }
                else
                {
                    speedLeftArrow *= 0.65f;
                    if (Lab3D.mouseState == 0 || Lab3D.mouseState == 3)
                    {
                        step_SP = 0;
                        step_FY = 0;
                    }
                }
            }
        }

        bool isFrontKeyPitch = false;
        if (isArrowKeyEnabled)
        {
            // S/Down speeds backward movement. If the mouse is idle (state 0 or 3) it also turns
            // pointer motion into orbit steps: dx/10 for rotation and -dy/400 for pitch. Holding
            // the pointer at the left or right screen edge gives a constant rotation of -4 or 4.
            if (Input.GetKey(KeyCode.S) || Input.GetKey(KeyCode.DownArrow))
            {
                speedFrontArrow -= 0.00001f * cameraMain.fieldOfView;
                if (speedFrontArrow < -0.0002f * cameraMain.fieldOfView)
                {
                    speedFrontArrow = -0.0002f * cameraMain.fieldOfView;
                }
                if (Lab3D.mouseState == 0 || Lab3D.mouseState == 3)
                {
                    if (tmpMouseX <= 1)
                    {
                        step_SP = -4;
                    }
                    else if (tmpMouseX >= screenWidth - 1)
                    {
                        step_SP = 4;
                    }
                    else
                    {
                        step_SP = (tmpMouseX - Lab3D.mouseX) / 10;
                    }
                    if (tmpMouseY <= 1)
                    {
                        step_FY = 0.1f;
                    }
                    else if (tmpMouseY >= screenHeight - 1)
                    {
                        step_FY = -0.1f;
                    }
                    else
                    {
                        step_FY = -(tmpMouseY - Lab3D.mouseY) / 400;
                    }
                    Lab3D.mouseX = tmpMouseX;
                    Lab3D.mouseY = tmpMouseY;
                }
            }
            else if (Input.GetKey(KeyCode.W) || Input.GetKey(KeyCode.UpArrow))
            {
                speedFrontArrow += 0.00001f * cameraMain.fieldOfView;
                if (speedFrontArrow > 0.0002f * cameraMain.fieldOfView)
                {
                    speedFrontArrow = 0.0002f * cameraMain.fieldOfView;
                }
                if (Lab3D.mouseState == 0 || Lab3D.mouseState == 3)
                {
                    if (tmpMouseX <= 1)
                    {
                        step_SP = -1;
                    }
                    else if (tmpMouseX >= screenWidth - 1)
                    {
                        step_SP = 1;
                    }
                    else
                    {
                        step_SP = (tmpMouseX - Lab3D.mouseX) / 10;
                    }
                    if (tmpMouseY <= 1)
                    {
                        step_FY = 0.1f;
                    }
                    else if (tmpMouseY >= screenHeight - 1)
                    {
                        step_FY = -0.1f;
                    }
                    else
                    {
                        step_FY = -(tmpMouseY - Lab3D.mouseY) / 400;
                    }
                    Lab3D.mouseX = tmpMouseX;
                    Lab3D.mouseY = tmpMouseY;
                    speed_FY = (5 * speed_FY + step_FY) / 6;
                    isFrontKeyPitch = true;
                }
            }
            else
            {
                // With no forward key held, forward speed decays by 0.65 per frame. Orbit steps
                // are cleared only when no mouse button is held.
                speedFrontArrow *= 0.65f;
                if (Lab3D.mouseState == 0 || Lab3D.mouseState == 3)
                {
                    step_SP = 0;
                    step_FY = 0;
                }
            }
        }

        bool isApplyPitch = isFrontKeyPitch;
        if (!isFrontKeyPitch)
        {
            if (Lab3D.isPanelControlDown)
            {
                OnPanelControlMove();
            }

            // The touch baseline is rebuilt whenever the finger count changes. It holds the
            // centroid and the summed distances between consecutive touches, and it snapshots the
            // camera position. Rebuilding it this way stops a finger lifting or landing from being
            // read as a pinch or pan jump.
            bool isTouchCountChanged = iTouchCount_Old != Input.touchCount;
            iTouchCount_Old = Input.touchCount;
            if (iTouchCount_Old < 2)
            {
                fTouchDistanceAll_Old = 0;
                fTouchDistanceALL_Now = 0;
            }
            else if (isTouchCountChanged)
            {
                fTouchDistanceAll_Old = 0;
                vctFingersPosition_Old = Vector2.zero;
                for (int i = 0; i < iTouchCount_Old; i++)
                {
                    Touch touch = Input.GetTouch(i);
                    vctFingersPosition_Old += touch.position;
                    if (i >= 1)
                    {
                        Touch touchBefore = Input.GetTouch(i - 1);
                        fTouchDistanceAll_Old += Mathf.Sqrt(Mathf.Pow(touch.position.x - touchBefore.position.x, 2) + Mathf.Pow(touch.position.y - touchBefore.position.y, 2));
                    }
                }
                vctFingersPosition_Old /= iTouchCount_Old;
                vctFingersPosition_Now = vctFingersPosition_Old;
                fTouchDistanceALL_Now = fTouchDistanceAll_Old;
                fTouchDistanceAll_Oldest = fTouchDistanceAll_Old;
                vctCameraMainPosition_Before_Zoom_By_Touch = base.gameObject.transform.position;
            }
            else
            {
                // With the same finger count, the new readings are eased toward the previous ones.
                // The centroid uses a 1:2 weight and the spread a 1:9 weight. For example, an old
                // spread of 400 and a raw spread of 500 give 410.
                fTouchDistanceALL_Now = 0;
                vctFingersPosition_Now = Vector2.zero;
                for (int i = 0; i < iTouchCount_Old; i++)
                {
                    Touch touch = Input.GetTouch(i);
                    vctFingersPosition_Now += touch.position;
                    if (i >= 1)
                    {
                        Touch touchBefore = Input.GetTouch(i - 1);
                        fTouchDistanceALL_Now += Mathf.Sqrt(Mathf.Pow(touch.position.x - touchBefore.position.x, 2) + Mathf.Pow(touch.position.y - touchBefore.position.y, 2));
                    }
                }
                vctFingersPosition_Now /= iTouchCount_Old;
                vctFingersPosition_Now = (1 * vctFingersPosition_Now + 2 * vctFingersPosition_Old) / 3;
                fTouchDistanceALL_Now = (1 * fTouchDistanceALL_Now + 9 * fTouchDistanceAll_Old) / 10;
            }

            if ((Lab3D.mouseState == 1 || Lab3D.mouseState == 2) && !Lab3D.isMouseCtrlButton)
            {
                // This runs on the press frame only. Every Player is moved to the unselected layer
                // and every LabObject's control selection is cleared. With several touches nothing
                // is picked; with a single pointer a ray from the cursor, up to 100 units long on
                // layers 0, 1, 3, 4 and 5, decides the selection.
                if (isFirstMouseDown)
                {
                    if (Input.touchCount > 1)
                    {
                        isFirstMouseDown = false;
                        isRaycastObject = false;
                        isFirstMove = true;
                        speed_ALP = 0;
                        speed_AUP = 0;
                        step_ALP = 0;
                        step_AUP = 0;
                        Lab3D.isMouseSelected = false;
                        foreach (GameObject temGme in Lab3D.Players)
                        {
                            temGme.layer = LayerMask.NameToLayer("Player_B");
                        }
                        foreach (GameObject temGme in Lab3D.PlayerControllers)
                        {
                            temGme.layer = LayerMask.NameToLayer("Player");
                        }
                        foreach (LabObject temPlayer in Lab3D.labObjs)
                        {
                            temPlayer.isPlayerControlSelected = false;
                        }
                    }
                    else
                    {
                        isFirstMouseDown = false;
                        isRaycastObject = false;
                        isFirstMove = true;
                        speed_ALP = 0;
                        speed_AUP = 0;
                        step_ALP = 0;
                        step_AUP = 0;
                        if (Lab3D.gmePanelControlDown != null && Lab3D.gmePanelControlDown.GetComponent<_PanelShow_S>() != null)
                        {
                            Lab3D.gmePanelControlDown = null;
                        }
                        Ray ray = cameraMain.ScreenPointToRay(Input.mousePosition);
                        RaycastHit hit;
                        Lab3D.isMouseSelected = false;
                        foreach (GameObject temGme in Lab3D.Players)
                        {
                            temGme.layer = LayerMask.NameToLayer("Player_B");
                        }
                        foreach (GameObject temGme in Lab3D.PlayerControllers)
                        {
                            temGme.layer = LayerMask.NameToLayer("Player_B");
                        }
                        foreach (LabObject temPlayer in Lab3D.labObjs)
                        {
                            temPlayer.isPlayerControlSelected = false;
                        }
                        if (Physics.Raycast(ray, out hit, 100f, 1 << 0 | 1 << 1 | 1 << 3 | 1 << 4 | 1 << 5))
                        {
                            // When the ray hits a Player, its root object and that root's children
                            // are moved to "Player_A". The hit point, the offset from the root and
                            // the start position are stored for dragging. For objects that are not
                            // LabObjects, the rigidbody's gravity and kinematic flags are saved,
                            // and gravity and kinematic are turned off while the object is held.
                            foreach (GameObject temGme in Lab3D.Players)
                            {
                                if (hit.transform == temGme.transform)
                                {
                                    GameObject rootGameObject = Lab3D.GetRootGameObjectFormChild(temGme, 2);
                                    rootGameObject.layer = LayerMask.NameToLayer("Player_A");
                                    Lab3D.isMouseSelected = true;
                                    Lab3D.lastSelectedGmeObjName = rootGameObject.name;
                                    SetChildLayer(rootGameObject, "Player_A");
                                    RayCastPoint = hit.point;
                                    RayCastPointToPosition = RayCastPoint - rootGameObject.transform.position;
                                    oldPositionUsedByMove = rootGameObject.transform.position;
                                    selectedRootGameObject = temGme;
                                    if (Lab3D.FindLabObjectByGameObject(selectedRootGameObject) == null)
                                    {
                                        Rigidbody rigidbody = selectedRootGameObject.GetComponent<Rigidbody>();
                                        if (rigidbody != null)
                                        {
                                            isTmpUseGravity = rigidbody.useGravity;
                                            isTmpKinematic = rigidbody.isKinematic;
                                            rigidbody.useGravity = false;
                                            rigidbody.isKinematic = false;
                                            rigidbody.Sleep();//需要这个否则不能马上拖拽
                                            rigidbody.velocity = new Vector3(0f, 0, 0);
                                        }
                                    }
                                    isRaycastObject = true;
                                    break;
                                }
                            }
                            // Hitting a PlayerController selects that controller alone. It is
                            // moved to "Player_A" and its drag data is stored the same way, while
                            // the name of its root is recorded.
                            foreach (GameObject temGme in Lab3D.PlayerControllers)
                            {
                                if (hit.transform == temGme.transform)
                                {
                                    temGme.layer = LayerMask.NameToLayer("Player_A");
                                    Lab3D.lastSelectedGmeObjName = Lab3D.GetRootGameObjectFormChild(temGme, 1).name;
                                    RayCastPoint = hit.point;
                                    RayCastPointToPosition = RayCastPoint - temGme.transform.position;
                                    oldPositionUsedByMove = temGme.transform.position;
                                    isRaycastObject = true;
                                    break;
                                }
                            }
                        }
                    }
                }

                // Dragging starts only after the pointer moves more than 1 pixel from the stored
                // reference. Parentless Players and PlayerControllers on "Player_A" are dragged.
                // If nothing qualifies, the left drag orbits instead, with steps dx/15 and
                // -dy/540.
                if (Lab3D.mouseState == 1 && (Mathf.Abs(tmpMouseX - Lab3D.mouseX) > 1 || Mathf.Abs(tmpMouseY - Lab3D.mouseY) > 1))
                {
                    bool isMoved = false;
                    foreach (GameObject temGme in Lab3D.Players)
                    {
                        if (temGme.layer == LayerMask.NameToLayer("Player_A") && temGme.transform.parent == null)
                        {
                            isMoved = true;
                            MoveGameObjectByMouse(temGme, Lab3D.mouseX, Lab3D.mouseY, tmpMouseX, tmpMouseY);
                        }
                    }
                    foreach (GameObject temGme in Lab3D.PlayerControllers)
                    {
                        if (temGme.layer == LayerMask.NameToLayer("Player_A"))
                        {
                            isMoved = true;
                            MoveGameObjectByMouse(temGme, Lab3D.mouseX, Lab3D.mouseY, tmpMouseX, tmpMouseY);
                        }
                    }
                    if (!isMoved)
                    {
                        step_SP = (tmpMouseX - Lab3D.mouseX) / 15;
                        step_FY = (-tmpMouseY + Lab3D.mouseY) / 540;
                    }
                }
            }

            if (Lab3D.mouseState == 0)
            {
                // Once the mouse is released, a picked non-LabObject gets its saved gravity and
                // kinematic flags back and is woken. The selection reference is then cleared so
                // this runs only once.
                if (Lab3D.FindLabObjectByGameObject(selectedRootGameObject) == null && selectedRootGameObject != null)
                {
                    Rigidbody rigidbody = selectedRootGameObject.GetComponent<Rigidbody>();
                    if (rigidbody != null)
                    {
                        rigidbody.useGravity = isTmpUseGravity;
                        rigidbody.isKinematic = isTmpKinematic;
                        rigidbody.WakeUp();
                    }
                    selectedRootGameObject = null;
                }
                Lab3D.isMouseCtrlButton = false;
            }
            else if (Lab3D.mouseState == 2 && !Lab3D.isMouseSelected && !Lab3D.isMouseCtrlButton)
            {
                if (isFirstMouseDown)
                {
                    isFirstMouseDown = false;
                }
                else
                {
                    step_ALP = (tmpMouseX - Lab3D.mouseX) / 150000 * cameraMain.fieldOfView;
                    step_AUP = (tmpMouseY - Lab3D.mouseY) / 150000 * cameraMain.fieldOfView;
                }
            }

            // The reference point moves only after more than 1 pixel of motion. Slow sub-pixel
            // motion therefore adds up until it crosses that threshold, instead of being lost.
            if (Mathf.Abs(tmpMouseX - Lab3D.mouseX) > 1 || Mathf.Abs(tmpMouseY - Lab3D.mouseY) > 1)
            {
                Lab3D.mouseX = tmpMouseX;
                Lab3D.mouseY = tmpMouseY;
            }

            // A locked camera zeroes the steps. The speeds then ease down to zero through the
            // weighting below instead of stopping at once.
            if (Lab3D.isCameraLocked)
            {
                step_SP = 0;
                step_FY = 0;
                step_ALP = 0;
                step_AUP = 0;
            }

            if (Input.touchCount > 0)
            {
                if (isFirstTouchCount_1)
                {
                    tmpOldMouseX = tmpMouseX;
                    tmpOldMouseY = tmpMouseY;
                    isFirstTouchCount_1 = false;
                }
            }
            else
            {
                isFirstTouchCount_1 = true;
            }
            if (Input.touchCount > 1)
            {
                if (isFirstTouchCount_2)
                {
                    tmpOldMouseX = tmpMouseX;
                    tmpOldMouseY = tmpMouseY;
                    isFirstTouchCount_2 = false;
                }
            }
            else
            {
                isFirstTouchCount_2 = true;
            }

            // Two or more fingers stop orbit and pitch at once. In that case the fingers only pan
            // and pinch-zoom.
            if (Input.touchCount > 1)
            {
                step_SP = 0;
                step_FY = 0;
                speed_SP = 0;
                speed_FY = 0;
            }
            else if (!Lab3D.isMouseCtrlButton && !isRaycastObject && Lab3D.iShowModalLevel == 0)
            {
                if (Lab3D.labScene.isCanRound1)
                {
                    // Rotation eases toward step_SP, and the smoothing is stronger at higher frame
                    // rates. At 60 fps, a step of 4 from rest gives 1, then 1.75, then about 2.31.
                    // Below 0.1 the camera does not turn. A single touch turns 1.8 times as far
                    // per step as the mouse.
                    if (fFrameRate >= 120)
                    {
                        speed_SP = (6 * speed_SP + step_SP) / 7;
                    }
                    else if (fFrameRate >= 90)
                    {
                        speed_SP = (4 * speed_SP + step_SP) / 5;
                    }
                    else if (fFrameRate >= 60)
                    {
                        speed_SP = (3 * speed_SP + step_SP) / 4;
                    }
                    else
                    {
                        speed_SP = (2 * speed_SP + step_SP) / 3;
                    }
                    if (Mathf.Abs(speed_SP) > 0.1f)
                    {
                        if (Input.touchCount == 0)
                        {
                            base.transform.RotateAround(Lab3D.labScene.lookAtPositionNow1, Vector3.up, (speed_SP * 1f));
                        }
                        else if (Input.touchCount == 1)
                        {
                            base.transform.RotateAround(Lab3D.labScene.lookAtPositionNow1, Vector3.up, (speed_SP * 1.8f));
                        }
                    }
                }

                if (Lab3D.labScene.isCanFY1)
                {
                    // The current camera-to-target distance is refreshed before pitching, so the
                    // pitch keeps that radius.
                    Lab3D.labScene.cameraDistance31 = Vector3.Distance(base.transform.position, Lab3D.labScene.lookAtPositionNow1);
                    if (fFrameRate >= 120)
                    {
                        speed_FY = (5 * speed_FY + step_FY) / 6;
                    }
                    else if (fFrameRate >= 90)
                    {
                        speed_FY = (4 * speed_FY + step_FY) / 5;
                    }
                    else if (fFrameRate >= 60)
                    {
                        speed_FY = (3 * speed_FY + step_FY) / 4;
                    }
                    else
                    {
                        speed_FY = (2 * speed_FY + step_FY) / 3;
                    }
                    isApplyPitch = true;
                }
            }
        }

        // Pitch is the elevation angle, acos(horizontal distance / full distance), made negative
        // when the camera is below the target. speed_FY is added to it in radians and the result
        // is clamped. The camera is then put back on the same sphere: the horizontal offset is
        // scaled by f, and the height is set to distance*sin(angle).
        if (isApplyPitch && Mathf.Abs(speed_FY) > 0.001745329238474369)
        {
            float fDistance = Mathf.Sqrt(Mathf.Pow(base.transform.position.x - Lab3D.labScene.lookAtPositionNow1.x, 2) + Mathf.Pow(base.transform.position.z - Lab3D.labScene.lookAtPositionNow1.z, 2));
            float fAngle = Mathf.Acos(fDistance / Lab3D.labScene.cameraDistance31);
            if (base.transform.position.y < Lab3D.labScene.lookAtPositionNow1.y)
            {
                fAngle = -fAngle;
            }
            fAngle += speed_FY;
            // Pitch limits fMinFY1 and fMaxFY1 are in degrees; Mathf.Deg2Rad converts them to
            // radians before comparing.
            if (fAngle < Lab3D.labScene.fMinFY1 * Mathf.Deg2Rad)
            {
                fAngle = Lab3D.labScene.fMinFY1 * Mathf.Deg2Rad;
            }
            else if (fAngle > Lab3D.labScene.fMaxFY1 * Mathf.Deg2Rad)
            {
                fAngle = Lab3D.labScene.fMaxFY1 * Mathf.Deg2Rad;
            }
            var f = Lab3D.labScene.cameraDistance31 * Mathf.Cos(fAngle) / fDistance;
            // f comes out NaN when Acos gets a ratio above 1, or when both numerator and
            // denominator are zero. In that case the position is left unchanged for this frame.
            if (!float.IsNaN(f))
            {
                base.transform.position = new Vector3(Lab3D.labScene.lookAtPositionNow1.x + (base.transform.position.x - Lab3D.labScene.lookAtPositionNow1.x) * f,
                Lab3D.labScene.lookAtPositionNow1.y + Lab3D.labScene.cameraDistance31 * Mathf.Sin(fAngle),
                Lab3D.labScene.lookAtPositionNow1.z + (base.transform.position.z - Lab3D.labScene.lookAtPositionNow1.z) * f);
            }
        }

        // Translation is allowed only with no control button, no picked object, no modal level and
        // isCanTranslate1 set. In every branch the look-at point moves by the same amount as the
        // camera, so the view direction is kept.
        if (!Lab3D.isMouseCtrlButton && !isRaycastObject && Lab3D.iShowModalLevel == 0 && Lab3D.labScene.isCanTranslate1)
        {
            if (Lab3D.mouseState == 0 || Lab3D.mouseState == 3)
            {
                // Keyboard movement happens in the camera's local frame, then the original height
                // is restored, so looking down does not make the camera sink. Speeds below 0.0001
                // are then snapped to zero.
                Vector3 ct = base.transform.position;
                if (Mathf.Abs(speedLeftArrow) > 0.0001f || Mathf.Abs(speedFrontArrow) > 0.0001f)
                {
                    float cameraHeight = base.transform.position.y;
                    base.transform.Translate(new Vector3(speedLeftArrow, 0, speedFrontArrow), Space.Self);
                    base.transform.position = new Vector3(base.transform.position.x, cameraHeight, base.transform.position.z);
                    ct = base.transform.position - ct;
                    Lab3D.labScene.lookAtPositionNow1 += ct;
                }
                if (Mathf.Abs(speedLeftArrow) < 0.0001)
                {
                    speedLeftArrow = 0;
                }

                if (Mathf.Abs(speedUpArrow) < 0.0001)
                {
                    speedUpArrow = 0;
                }

                if (Mathf.Abs(speedFrontArrow) < 0.0001)
                {
                    speedFrontArrow = 0;
                }
            }
            else if (Lab3D.mouseState == 2 && Input.touchCount < 2)
            {
                // The right-drag pan eases its speed 2:1 toward the step and moves the camera in
                // its own X/Y plane by twice the negated speed.
                Vector3 cy = base.transform.position;
                speed_ALP = (2 * speed_ALP + step_ALP) / 3;
                speed_AUP = (2 * speed_AUP + step_AUP) / 3;
                if ((Mathf.Abs(speed_ALP) > 0.00001) || (Mathf.Abs(speed_AUP) > 0.00001))
                {
                    base.transform.Translate(new Vector3(-speed_ALP * 2, -speed_AUP * 2, 0), Space.Self);
                    cy = base.transform.position - cy;
                    Lab3D.labScene.lookAtPositionNow1 += cy;
                }
            }
            else if (Input.touchCount >= 2)
            {
                // The two-finger pan starts from the position snapshot and moves the camera by the
                // eased centroid shift divided by 900. It then stores the result as the new
                // snapshot.
                Vector2 fingersMove = vctFingersPosition_Now - vctFingersPosition_Old;
                base.transform.position = vctCameraMainPosition_Before_Zoom_By_Touch;
                Vector3 dc = base.transform.position;
                base.transform.Translate(new Vector3(-fingersMove.x / 900, -fingersMove.y / 900, 0), Space.Self);
                dc = base.transform.position - dc;
                Lab3D.labScene.lookAtPositionNow1 += dc;
                vctCameraMainPosition_Before_Zoom_By_Touch = base.transform.position;
            }
        }

        if (Lab3D.labScene.isCanFocus1)
        {
            // Pinch zoom acts only on frames where some touch actually moved. The dolly is
            // sqrt(relative change in finger spread) times 0.07 along the camera's forward axis.
            // For example, a spread going from 400 to 436 gives sqrt(0.09) = 0.3, a move of 0.021.
            // Zooming in stops once the camera is within Lab3D.cameraZ of the target; zooming out
            // is always allowed.
            if (Input.touchCount >= 2)
            {
                speed_SP = 0;
                step_SP = 0;
                speed_FY = 0;
                step_FY = 0;
                bool isTouchMoved = false;
                for (int i = 0; i < Input.touchCount; i++)
                {
                    if (Input.GetTouch(i).phase == TouchPhase.Moved)
                    {
                        isTouchMoved = true;
                        break;
                    }
                }
                if (isTouchMoved)
                {
                    float distance = Vector3.Distance(base.transform.position, Lab3D.labScene.lookAtPositionNow1);
                    speed_SF = Mathf.Sign(fTouchDistanceALL_Now - fTouchDistanceAll_Old);
                    if ((distance > Lab3D.cameraZ && speed_SF > 0) || speed_SF < 0)
                    {
                        if (fTouchDistanceALL_Now - fTouchDistanceAll_Old >= 0)
                        {
                            speed_SF = Mathf.Sqrt((fTouchDistanceALL_Now - fTouchDistanceAll_Old) / fTouchDistanceAll_Old);
                        }
                        else
                        {
                            speed_SF = -Mathf.Sqrt(-(fTouchDistanceALL_Now - fTouchDistanceAll_Old) / fTouchDistanceAll_Old);
                        }
                        base.transform.position = vctCameraMainPosition_Before_Zoom_By_Touch;
                        base.transform.Translate(Vector3.forward * speed_SF * 0.07f, Space.Self);
                        vctCameraMainPosition_Before_Zoom_By_Touch = base.transform.position;
                    }
                }
                speed_SF = 0;
            }
            else
            {
                // Wheel and key dolly continues while |speed_SF| stays above 0.1*(160/fps), which
                // is about 0.267 at 60 fps. Each frame the speed decays by 0.9 and moves the
                // camera by speed*0.01*sqrt(160/fps). It stops outright when it would bring the
                // camera closer than cameraZ.
                lastTouchPos1 = Vector2.zero;
                lastTouchPos2 = Vector2.zero;
                if (speed_SF > 0.1f * (160 / fFrameRate) || speed_SF < -0.1f * (160 / fFrameRate))
                {
                    if ((Vector3.Distance(base.transform.position, Lab3D.labScene.lookAtPositionNow1) > Lab3D.cameraZ && speed_SF > 0) || speed_SF < 0)
                    {
                        speed_SF *= 0.9f;
                        float dt = 0.01f * Mathf.Sqrt(160 / fFrameRate);
                        base.transform.Translate(Vector3.forward * speed_SF * dt, Space.Self);
                    }
                    else
                    {
                        speed_SF = 0;
                    }
                }
                else
                {
                    speed_SF = 0;
                }
            }
        }

        // The final position is clamped per axis into labScene's min/max box, and the camera is
        // re-aimed at the look-at point. This runs after every movement above, so no input path
        // can leave the box.
        float a = cameraMain.transform.position.x;
        float b = cameraMain.transform.position.y;
        float c = cameraMain.transform.position.z;
        if (a < Lab3D.labScene.minCameraPosition1.x)
        {
            a = Lab3D.labScene.minCameraPosition1.x;
        }
        else if (a > Lab3D.labScene.maxCameraPosition1.x)
        {
            a = Lab3D.labScene.maxCameraPosition1.x;
        }

        if (b < Lab3D.labScene.minCameraPosition1.y)
        {
            b = Lab3D.labScene.minCameraPosition1.y;
        }
        else if (b > Lab3D.labScene.maxCameraPosition1.y)
        {
            b = Lab3D.labScene.maxCameraPosition1.y;
        }

        if (c < Lab3D.labScene.minCameraPosition1.z)
        {
            c = Lab3D.labScene.minCameraPosition1.z;
        }
        else if (c > Lab3D.labScene.maxCameraPosition1.z)
        {
            c = Lab3D.labScene.maxCameraPosition1.z;
        }
        cameraMain.transform.position = new Vector3(a, b, c);
        base.transform.LookAt(Lab3D.labScene.lookAtPositionNow1);

        // The eased touch readings and the camera position become next frame's baseline. The pinch
        // and pan deltas therefore measure change per frame, not change since the fingers landed.
        fTouchDistanceAll_Old = fTouchDistanceALL_Now;
        vctFingersPosition_Old = vctFingersPosition_Now;
        vctCameraMainPosition_Before_Zoom_By_Touch = base.transform.position;
        // This is called last, once the camera has been clamped and aimed for this frame.
        Lab3D.SeparateGmeObjXZ();
    }
}
