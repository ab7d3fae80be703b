/*
 * Event handlers and per-frame helpers for the main camera object. Init_Frame sets up the
 * frame-rate sampling that Update_Frame performs, and each measured rate goes to OnFrameChanged
 * handlers and, while checking is on, to Check_Frame. The UI handlers read and write shared state
 * on Lab3D, such as the isMouseCtrlButton flag and the held control panel. OnPanelControlDown must
 * run before OnPanelControlMove, which drags and clamps the held panel until OnPanelControlUp
 * clears it. The string-parameter methods pass text to Lab3D to load scenes or set data, and
 * ChangeVRSDK adds or removes the SteamVR components.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public partial class CameraMain_S : MonoBehaviour
{

    void OnApplicationQuit()
    {
        // Clears every saved PlayerPrefs key on quit, so no preference carries over to the next
        // run.
        PlayerPrefs.DeleteAll();
        Screen.SetResolution(1600, 900, false);
    }

	void Init_Frame()
    {

        //Frame
        isCheck_Frame = true;
        curState_Frame = 0;
        // The frame rate is sampled every 0.5 s and averaged over ten samples, as Update_Frame and
        // Check_Frame reckon.
        updateInterval = 0.5f;
        updateCount_Frame = 10;
        list_fps = new List<float>();
        QualitySettings.SetQualityLevel(3);
        QualitySettings.antiAliasing = initAntiAliasing_OS_WINDOWS;
        Application.targetFrameRate = 120;
    }
	
	void Update_Frame()
	{
		++frames;

		if (Time.realtimeSinceStartup > lastInterval + updateInterval)
		{
			// The rate is frames divided by real elapsed time, so 31 frames over 0.52 s gives
			// about 59.6 fps.
			fps = (float)(frames / (Time.realtimeSinceStartup - lastInterval));
			frames = 0;
			lastInterval = Time.realtimeSinceStartup;

			if (lq != null)
			{
				// Handlers added through OnFrameChanged receive each new fps value here.
				lq(fps);
			}
			if (isCheck_Frame)
			{
				Check_Frame(fps);
			}
		}
	}

    public void OnPanelBottomLock()
    {
        GameObject gmeIMC = GameObject.Find("ImagePanelBottomManualControl");
        if (isPanelBottomLocked)
        {
            isPanelBottomLocked = false;
            gmeIMC.GetComponent<RawImage>().texture = Resources.Load("Images/UnLock") as Texture;
        }
        else
        {
            isPanelBottomLocked = true;
            gmeIMC.GetComponent<RawImage>().texture = Resources.Load("Images/Lock") as Texture;
        }
    }
    public void OnPanelBottomMouseDown()
    {
        Lab3D.isMouseCtrlButton = true;
    }
    public void OnPanelQJXButtonsMouseDown()
    {
        Lab3D.isMouseCtrlButton = true;
        Vector3[] v = new Vector3[4];

        foreach (LabQJX.QJXButton b in Lab3D.labQJX.buttons)
        {
            // Buttons with a zero Count are skipped and cannot start a drag.
            if (b.Count == 0)
            {
                continue;
            }
            GameObject gmeBtn = GameObject.Find(b.gmeObjBtnName);
            // World corners come in the order bottom-left, top-left, top-right, bottom-right, so
            // v[0] and v[2] bound the button for the hit test.
            gmeBtn.GetComponent<RectTransform>().GetWorldCorners(v);
            float bx1, bx2, by1, by2;
            bx1 = v[0].x;
            bx2 = v[2].x;
            by2 = v[2].y;
            by1 = v[0].y;
            if (tmpMouseX >= bx1 && tmpMouseX <= bx2 && tmpMouseY >= by1 && tmpMouseY <= by2)
            {

                foreach (GameObject gmePlayer in Lab3D.Players)
                {
                    gmePlayer.layer = LayerMask.NameToLayer("Player");
                }

                foreach (GameObject gmePlayerControl in Lab3D.PlayerControllers)
                {
                    gmePlayerControl.layer = LayerMask.NameToLayer("Player");
                }
                // If several buttons overlap the pointer, each one hit is flagged as creating.
                b.isCreating = true;
                isGloabCreating = true;


                // The button is moved under the canvas, and its offset from the pointer is stored
                // so a later drag keeps the grab point instead of snapping the button's pivot to
                // the mouse.
                gmeBtn.transform.SetParent(gmeCanvas.transform);
                relativeX = gmeBtn.transform.position.x - tmpMouseX;
                relativeY = gmeBtn.transform.position.y - tmpMouseY;
            }

        }
    }

    public void OnImagePBManualControlShowDown()
    {
        isPanelBottomShowed = true;
        GameObject gmePB = GameObject.Find("PanelBottom");

        GameObject gmeIMC = GameObject.Find("ImagePanelBottomManualControl");
        // The show and hide handlers swap the same two y positions, 37 and -100, between the panel
        // and its toggle image.
        gmePB.GetComponent<Image>().rectTransform.anchoredPosition=new Vector2(0, -100f);
        gmeIMC.GetComponent<Image>().rectTransform.anchoredPosition=new Vector2(0, 37f);
        Lab3D.isMouseCtrlButton = true;
    }
    public void OnImagePBManualControlHideDown()
    {
        isPanelBottomShowed = false;
        GameObject gmePB = GameObject.Find("PanelBottom");

        GameObject gmeIMC = GameObject.Find("ImagePanelBottomManualControl");
        gmePB.GetComponent<Image>().rectTransform.anchoredPosition = new Vector2(0, 37f);
        gmeIMC.GetComponent<Image>().rectTransform.anchoredPosition = new Vector2(0, -100f);
        Lab3D.isMouseCtrlButton = true;
    }

    public static event ChangeFrame OnFrameChanged
    {
        add { lq += value; }
        remove { lq -= value; }
    }

	public static event ChangeQuality OnQualityChanged
    {
        add { ls += value; }
        remove { ls -= value; }
    }

    public void OnButtonTestClick()
    {
        LabObject l = Lab3D.FindLabObjectByNameSW("SW_0");
        if (l != null)
        {
            Lab3D.RemoveAllLinkeds();
            // Destroy takes effect only at the end of the frame, so the tag is cleared first and
            // the object is no longer matched by tag in the meantime.
            l.gmeObj.tag = "Untagged";
            Destroy(l.gmeObj);
            Lab3D.labObjs.Remove(l);
        }
        else
        {
            // With no SW_0 present, the button instead spawns a RotationAid just below the origin,
            // so it works as a toggle.
            Instantiate(Resources.Load("RotationAid"), new Vector3(0f, -0.0004f, 0f), Quaternion.identity);
        }
        // Players and links are rebuilt for every remaining object after either branch.
        Lab3D.UpdatePlayerAndPlayerControl();
        foreach (LabObject o in Lab3D.labObjs)
        {
            Lab3D.UpdateLinkTos(o);
        }
    }
    public void OnPanelControlDown()
    {
		Lab3D.isPanelControlDown = true;
		Lab3D.isMouseCtrlButton = true;

		Lab3D.gmePanelControlDown = Lab3D.GetChildGameObjectStartsWith(gmeCanvas, "PanelControl");
		NoMove();
	}
    public void OnPanelControlUp()
    {
        Lab3D.isPanelControlDown = false;
        Lab3D.gmePanelControlDown = null;
    }
    public void OnPanelControlMove()
    {
        if (Lab3D.gmePanelControlDown == null)
        {
            return;
        }
        RectTransform rt;

        if (Lab3D.gmePanelControlDown.GetComponent<_PanelShowModal_S>())
        {
			// A panel below the current modal level cannot be dragged while a higher modal panel
			// is shown.
			if (Lab3D.gmePanelControlDown.GetComponent<_PanelShowModal_S>().iShowModalLevel < Lab3D.iShowModalLevel)
			{
				return;
			}
		}
		rt = Lab3D.gmePanelControlDown.GetComponent<RectTransform>();
        RectTransform rtCanvas = gmeCanvas.GetComponent<RectTransform>();
        Rect r;
        r = rt.rect;
        float fWidth, fHeight;
        // Width and height include localScale, so clamping uses the panel's drawn size.
        fWidth = r.width * rt.localScale.x;
        fHeight = r.height * rt.localScale.y;
        float fOffsetX = Input.mousePosition.x - Lab3D.mouseX;
        float fOffsetY = Input.mousePosition.y - Lab3D.mouseY;

		// Movements of one pixel or less on both axes are ignored.
		if (Mathf.Abs(fOffsetX) > 1f || Mathf.Abs(fOffsetY) > 1f)
		{
			if (Is3D || IsVR)
			{
				float fFactorX = Screen.width / rtCanvas.rect.width;
				float fFactorY = Screen.height / rtCanvas.rect.height;
				// The pixel offset becomes offset times 0.0035 divided by the screen-to-canvas
				// ratio. With a 1600-wide screen and an 800-wide canvas, a 10 px move translates
				// by 0.0175.
				rt.Translate(new Vector3(fOffsetX / (fFactorX / 0.0035f), fOffsetY / (fFactorY / 0.0035f), 0));
			}
			else
			{
				Vector3 vOffset = new Vector3(fOffsetX, fOffsetY, 0);
				rt.Translate(vOffset);
			}
		}

        Rect rCanvas = rtCanvas.rect;

        // move left or right
        if (rt.anchoredPosition.x > -fWidth / 2 - 1)
        {
            rt.anchoredPosition = new Vector2(-fWidth / 2 - 1, rt.anchoredPosition.y);
        }
        else if (rt.anchoredPosition.x < -rCanvas.width + fWidth / 2 + 1)
        {
            rt.anchoredPosition = new Vector2(-rCanvas.width + fWidth / 2 + 1, rt.anchoredPosition.y);
        }

        // move up or down
        if (rt.anchoredPosition.y > (rCanvas.height - fHeight) / 2)
        {
            rt.anchoredPosition = new Vector2(rt.anchoredPosition.x, (rCanvas.height - fHeight) / 2);
        }
        else if (rt.anchoredPosition.y < (-rCanvas.height + fHeight) / 2)
        {
            rt.anchoredPosition = new Vector2(rt.anchoredPosition.x, (-rCanvas.height + fHeight) / 2);
        }
    }

    public void WindowsActivate(string parameter)
	{
		Lab3D.FunAW(parameter, cameraMain);
	}

	public void WindowsLoadName(string parameter)  // Windows version of AndroidLoadName
	{
		// The parameter is appended to "LabData", so "3" loads "LabData3". The Android variant
		// does the same.
		Lab3D.FunLoadScene("LabData" + parameter);
	}

	public void WindowsLoadResource(string parameter)
	{
		Lab3D.strTitleNameDatas = parameter;

	}

	/* Android */
	public void AndroidLoadName(string parameter)
	{
        Lab3D.FunLoadScene("LabData" + parameter);
	}

	public void AndroidLoadResource(string parameter)
	{
		Lab3D.strTitleNameDatas = parameter;

	}

	public void AndroidActivate(string parameter)
	{
		Lab3D.FunAA(parameter);
	}

	IEnumerator ChangeVRSDK(string name)
	{
		
		// Waiting for the end of the frame makes the SDK change happen after the current frame's
		// rendering.
		yield return new WaitForEndOfFrame();

		if (name == "enable")
		{
			SteamVR_Settings.instance.activateRenderModelInEditMode = true;
			SteamVR_Render re = GetComponent<SteamVR_Render>();
            if (re == null)
            {
                Debug.Log("steamVR_LoadLevel________________________" + SteamVR_Render.isFromCameraMain);
                re = gameObject.AddComponent<SteamVR_Render>();
                // Disabling and re-enabling the component runs its OnDisable and OnEnable again.
                re.enabled = false;
                re.enabled = true;
                SteamVR_Render.isFromCameraMain = true;
            }
        }
        else if (name == "disable")
		{
			SteamVR_Render re = GetComponent<SteamVR_Render>();
			if (re != null)
			{
                // DestroyImmediate removes the components during this call rather than at the end
                // of the frame. The camera is set back to non-stereo output. A name other than
                // "enable" or "disable" does nothing.
                DestroyImmediate(re);
			}
			Camera.main.stereoTargetEye = StereoTargetEyeMask.None;
			SteamVR_Camera c = GetComponent<SteamVR_Camera>();
			if (c != null)
			{
				c.GetComponent<Camera>().stereoTargetEye = StereoTargetEyeMask.None;
				DestroyImmediate(c);

			}
		}

	}
}
