/*
 * Prepares the main camera when it wakes. Awake loads the languages for the active scene, unpauses
 * audio, turns off stereo output, sets a 60 degree field of view, removes a canvas object found by
 * name, and calls Init_Frame. Only an object with the expected name goes on to store the screen
 * size, reset the Lab3D flags, set ambient and reflection lighting, and make sure a _JDUIMgr_S
 * component is attached. The user32 imports and the many speed, touch and UI fields hold state for
 * the class's other parts.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using UnityEngine;
using UnityEngine.UI;

public partial class CameraMain_S : MonoBehaviour {
	/// <summary>
	/// These user32 functions bind on first call, so they can only be called where user32.dll
	/// exists, which in practice means Windows.
	/// </summary>
	[DllImport("user32.dll")]
		private static extern IntPtr SetWindowLong(IntPtr hwnd, int _nIndex, int dwNewLong);
		[DllImport("user32.dll")]
		private static extern bool SetWindowPos(IntPtr hWnd, int hWndInsertAfter, int X, int Y, int cx, int cy, uint uFlags);
        [DllImport("user32.dll")]
        private static extern IntPtr GetForegroundWindow();  //获取窗口句柄
        [DllImport("user32.dll", CharSet = CharSet.Auto)]
		public static extern int MoveWindow(IntPtr hWnd, int x, int y, int nWidth, int nHeight, bool BRePaint);
		/// <summary>
		/// The RECT is passed by ref so the native call fills in the window bounds.
		/// </summary>
		[DllImport("user32.dll")]
		private static extern bool GetWindowRect(IntPtr hWnd, ref RECT lpRect);

		/// <summary>
		/// Both sizes are read once in Awake and only on the named object, so later resizes do not
		/// change them.
		/// </summary>
		private float screenWidth;
		private float screenHeight;
		private float cameraDistance3;
		private float speed_SP;
		private float step_SP;
		private float speed_FY;
		private float step_FY;
		private float speed_SF;
		private float speed_ALP;
		private float step_ALP;
		private float speed_AUP;
		private float step_AUP;
		private float speed_AFP;
		private float step_AFP;
		private float speedLeftArrow;
		private float speedUpArrow;
		private float speedFrontArrow;
		private float fFrameRate;
		private bool isMengTaiQi;
		public bool isMengTaiQiing;
		private float fMTQStartTime;
		private GameObject TCControlPlane;
		public GameObject gmeCanvas;
		private GameObject gme_CanvasMain;
		private Transform panelCommonButtons;
		private GameObject gme_CanvasNotes;
		private GameObject gmeCanvasNotesTop;
		private GameObject gmeCanvasNotesSub1;
		private GameObject gmeCanvasHomeTongBu;
		private GameObject gmeTextDebug;
		private GameObject gmeCameraMain;
		private GameObject gmeTextDevelopState;
		private Camera cameraMain;
		private GameObject gmeTcpClient;
		private GameObject gmeSellaViaHomeServer;
		private GameObject L_Cam;
		private GameObject R_Cam;
		private GameObject L_Mouse;
		private GameObject R_Mouse;
		private GameObject RendCame;
		private Camera L_E;
		private Camera R_E;
		private bool MyModel;
		/// <summary>
		/// Static, so these flags are shared by every instance and keep their values across scene
		/// loads.
		/// </summary>
		public static bool Is3D;
		public static bool IsVR;
		public static bool IsReady;
		public static bool IsVRUI;
		private int i;
		private GameObject ShowText;
		private GameObject UI_End;
		private GameObject UI_3D;
		private GameObject UI_Dis;
		private GameObject UI_Cam;
		private GameObject UI_View;
		private GameObject UI_Show;
		private GameObject Mouse3D;
		private GameObject Cl_CavMainCamer;
		private GameObject Cl_UICamera;
		private GameObject L_UI;
		private GameObject R_UI;
		public GameObject EnveManger;
		public static bool IsChange;
		private float d1;
		private float s1;
		private string path;
		private GameObject gmeLabRoom;
		private GameObject gmeOutSide;
		private GameObject gmePlaneBlackboard;
		private GameObject PlaneBackUI;
		public Vector2 _canvasScl;
		private float relativeX;
		private float relativeY;
		private float scrollCurrentValueQJX;
		private bool isFirstMouseDown;
		private bool isFirstMove;
		public bool isFirstUpdate;
		private bool isPanelBottomLocked;
		private bool isPanelBottomShowed;
		private bool isGloabCreating;
		private bool isRaycastObject;
		private bool isTmpUseGravity;
		private bool isTmpKinematic;
		private float tmpMouseX;
		private float tmpMouseY;
		private float tmpOldMouseX;
		private float tmpOldMouseY;
		private int iTouchCount_Old;
		private float fTouchDistanceAll_Old;
		private float fTouchDistanceAll_Oldest;
		private float fTouchDistanceALL_Now;
		private Vector2 vctFingersPosition_Old;
		private Vector2 vctFingersPosition_Now;
		private Vector2 lastTouchPos1;
		private Vector2 lastTouchPos2;
		private GameObject selectedRootGameObject;
		private GameObject gmeVRYTJ;
		private int iMaxCount;
		public Material matVRUI;
		private bool isFirstTouchCount_2;
		private bool isFirstTouchCount_1;
		public Rect screenPosition;
		private int initAntiAliasing_OS_WINDOWS;
		private int initAntiAliasing_OS_ANDROID;
		private int initAntiAliasing_WEBGL;
		/// <summary>
		/// Frame-rate sampling state. Checking starts off, and the state and counter start at zero.
		/// </summary>
		private float updateInterval;
		private float updateCount_Frame;
		private double lastInterval;
		private int frames;
		private float fps;
		private List<float> list_fps;
		private bool isCheck_Frame = false;
		private int curState_Frame = 0;
		private int curCount_Frame = 0;
		private static ChangeFrame lq;
		private static ChangeQuality ls;
		void Awake(){
			UnityEngine.SceneManagement.Scene activeScene = UnityEngine.SceneManagement.SceneManager.GetActiveScene();
			// The language set is chosen by scene name, so renaming a scene changes which
			// languages load.
			Lab3D.LoadLanguages(activeScene.name);
			UnityEngine.AudioListener.pause = false;
			gmeCameraMain = this.gameObject;
			cameraMain = gmeCameraMain.GetComponent<UnityEngine.Camera>();
			// With no target eye, the camera renders only to the normal display.
			cameraMain.stereoTargetEye = UnityEngine.StereoTargetEyeMask.None;
			cameraMain.fieldOfView = 60f;
			gme_CanvasMain = UnityEngine.GameObject.Find("");
			if (gme_CanvasMain != null){
				// DestroyImmediate removes the object within this frame instead of at the end of
				// it, so later code that looks it up no longer finds it.
				UnityEngine.Object.DestroyImmediate(gme_CanvasMain);
				gme_CanvasMain = null;
			}
			// Init_Frame runs for every instance, before the name check below.
			Init_Frame();
			// Any object whose name differs from this literal stops here and skips the rest of the
			// setup.
			if (this.gameObject.name != ""){
				return;
			}
			screenWidth = UnityEngine.Screen.width;
			screenHeight = UnityEngine.Screen.height;
			// Lab3D state is static and survives scene changes, so it is reset here.
			Lab3D.strDebug = "";
			Lab3D.isDogFound = false;
			Lab3D.isDogOpened = false;
			Lab3D.isDogCommon = false;
			Lab3D.isUnlocked = false;
			UnityEngine.RenderSettings.skybox = null;
			UnityEngine.RenderSettings.ambientIntensity = 0.5f;
			// A mid grey with each channel near 0.59, used as the flat ambient light while the
			// skybox is cleared.
			UnityEngine.RenderSettings.ambientLight = new UnityEngine.Color(0.5921569f, 0.5882353f, 0.5882353f);
			UnityEngine.RenderSettings.reflectionIntensity = 1f;
			// Two bounces let reflective surfaces also show reflections of other reflections.
			UnityEngine.RenderSettings.reflectionBounces = 2;
			path = "";
			// A Component tests false when it is missing, so the UI manager is added only once
			// even if Awake runs on an object that already has it.
			if (!this.gameObject.GetComponent<_JDUIMgr_S>()){
				this.gameObject.AddComponent<_JDUIMgr_S>();
			}
		}
}
