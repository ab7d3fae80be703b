/*
 * Runs an electrics lab scene in Unity. Awake finds or creates the wire layer and sets up helpers,
 * Start finds the main canvas and starts the circuit, and Update handles Delete and the wire being
 * drawn. While wireCreating is set, each frame casts a ray from the VR controller or the mouse and
 * moves the wire's last bend point to the hit point. LateUpdate passes scene edits to the circuit
 * and steps it by the frame's delta time. Camera mode switches between orthographic 2D and
 * perspective 3D through Lab3D.labScene.
 */
using Lab.Electrics.Kernel;

using UnityEngine;
public partial class RunElectrics_S : MonoBehaviour {
	GameObject gme_CanvasMain;

	public bool CanCreateDevice = true;
	public bool CanCreateWire = true;
	public bool CanDeleteWire = true;
	public bool CanDeleteDevice = true;

	/// <summary>
	/// 是否可以编辑属性
	/// </summary>
	public bool CanEditProperty = true;

	/// <summary>
	/// 电路
	/// </summary>
	ElectricsCircuit _circuit;
	public ElectricsCircuit Circuit {
		get {
			// The circuit is created on first access, so Start and LateUpdate work on the same
			// instance whichever reaches it first.
			if (_circuit == null) {
				_circuit = new ElectricsCircuit();
			}
			return _circuit;
		}
	}

	/// <summary>
	/// Makes the startup file load run once, in the first LateUpdate, after Start has already
	/// started the circuit.
	/// </summary>
	private bool isFirstLateUpdate = true;
	private float fDianLuTu_Offset;

	/// <summary>
	/// 正在创建的导线
	/// </summary>
	public GameObject wireCreating;

	private bool savedFreeze;

	/// <summary>
	/// 启动时加载的电路文件
	/// </summary>
	public static string strFileNameForStart;

	public GameObject gmeObjLayerForCreateElecWire { get; private set; }

	/// <summary>
	/// 当前操作的设备
	/// </summary>
	public ElectricsDevice SelectedDevice { get; private set; }

	/// <summary>
	/// 当前操作的导线
	/// </summary>
	public _Wire_S SelectedWire { get; private set; }

	private void Awake() {
		this.LoadElectricsQJX();

		/// 导线层：先在场景中查找，找不到再动态生成
		gmeObjLayerForCreateElecWire = GameObject.Find(ElectricsDef.Obj_WireLayer);
		if (gmeObjLayerForCreateElecWire == null) {
			Object wireLayerRes = Resources.Load(Lab3D.ResPath_ElectricsObjects + "/" + ElectricsDef.Obj_WireLayer);
			if (wireLayerRes != null) {
				// Instantiates only if the resource exists; otherwise the layer stays null and the
				// warning below is logged.
				gmeObjLayerForCreateElecWire = (GameObject)Instantiate(
					wireLayerRes
					);
			}
		}

		if (gmeObjLayerForCreateElecWire == null) {
			Debug.LogWarning("导线层为空，无法创建导线");
		}else{
			// The layer stays hidden when idle; Update hides it again whenever a wire being drawn
			// is abandoned.
			gmeObjLayerForCreateElecWire.SetActive(false);
		}

		/// 初始化夹爪
		LabProgram.Init();

		ElectricsCommon.discoveryNotes.Init();
	}

	// Start is called before the first frame update
	void Start() {
		gme_CanvasMain = GameObject.Find("CanvasMain");
		if (gme_CanvasMain == null) {
			Debug.LogError("canvas is null");
		}

		Circuit.Start();
	}

	// Update is called once per frame
	void Update() {
		RaycastHit hit;

		// Time is stored before the modal check, so LateUpdate steps the circuit with the current
		// delta even while a modal window is shown.
		Lab3D.fTimeUpdate = Time.time;
		Lab3D.fdeltaTime = Time.deltaTime;

		/// 有模态窗口时不响应
		if (Lab3D.iShowModalLevel > 0) {
			return;
		}

		/// 删除当前选中的设备或者导线
		if (Input.GetKeyDown(KeyCode.Delete)) {
			DeleteSelecteElecDevOrElecWire();
		}

		/// 以下只处理正在创建的导线
		if (wireCreating == null) {
			return;
		}

		/// 右键放弃创建当前导线
		if (Input.GetMouseButtonDown(1)) {
			Destroy(wireCreating);
			wireCreating = null;
			gmeObjLayerForCreateElecWire.SetActive(false);
			ElectricsCommon.isOperateWire = false;
			return;
		}

		if (CameraMain_S.IsVR && ShowLine.VRcontroller_obj != null && ShowLine.TriggerByVR == 1) {
			/// VR 下使用：从控制器发射射线
			Ray ray = new Ray(ShowLine.VRcontroller_pos, ShowLine.VRcontroller_dir);
			LayerMask layerMask = 0;
			// Each 1 << index sets one layer bit; OR-ing them lets the ray hit wires, components
			// or the character within 100 units.
			LayerMask layerScene = 1 << LayerMask.NameToLayer(ElectricsDef.Obj_WireLayer);	// 导线层
			LayerMask layerObject = 1 << LayerMask.NameToLayer(ElectricsDef.Obj_ComponentsLayer);	// 元件层
			LayerMask layerCharacter = 1 << LayerMask.NameToLayer(ElectricsDef.Obj_Character);	// 角色层
			layerMask = layerScene | layerObject | layerCharacter;

			if (Physics.Raycast(ray, out hit, 100f, layerMask)) {
				_Wire_S wire_S = wireCreating.GetComponent<_Wire_S>();

				/// 按下时碰到导线层则保留上一个转折点，否则替换最后一个转折点
				if (!ShowLine.TriggerPressedThisFrame || hit.transform.gameObject.layer != LayerMask.NameToLayer(ElectricsDef.Obj_WireLayer)) {
					// The last point is a preview that follows the pointer, so it is removed and
					// re-added each frame. A press on the wire layer skips the removal and keeps
					// it as a fixed bend. Example: points [A,B]; hovering at C gives [A,C];
					// pressing on the wire layer at D gives [A,C,D].
					wire_S.RemoveLastAcrossPoint();
				}
				Vector3 _1stPoint = new Vector3(hit.point.x, hit.point.y, hit.point.z);
				wire_S.AddAcrossPoint(_1stPoint);
				return;
			}

			/// 没有碰撞到可编辑的对象时按下 trigger，放弃创建当前导线
			if (ShowLine.TriggerPressedThisFrame) {
				// Clears the VR trigger state so later frames take the mouse branch.
				ShowLine.TriggerByVR = 0;
				Destroy(wireCreating);
				gmeObjLayerForCreateElecWire.SetActive(false);
				ElectricsCommon.isOperateWire = false;
				print("VR-->" + ShowLine.TriggerByVR);
			}
			return;
		} else {
			/// 鼠标下使用：从鼠标位置发射射线
			Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
			LayerMask layerMask = 0;
			LayerMask layerScene = 1 << LayerMask.NameToLayer(ElectricsDef.Obj_WireLayer);    // 导线层
			LayerMask layerObject = 1 << LayerMask.NameToLayer(ElectricsDef.Obj_ComponentsLayer);	// 元件层
			LayerMask layerCharacter = 1 << LayerMask.NameToLayer(ElectricsDef.Obj_Character);	// 角色层
			layerMask = layerScene | layerObject | layerCharacter;

			if (Physics.Raycast(ray, out hit, 100f, layerMask)) {
				_Wire_S wire_S = wireCreating.GetComponent<_Wire_S>();

				/// 松开左键时碰到导线层则保留上一个转折点，否则替换最后一个转折点
				if (!Input.GetMouseButtonUp(0) || hit.transform.gameObject.layer != LayerMask.NameToLayer(ElectricsDef.Obj_WireLayer)) {
					wire_S.RemoveLastAcrossPoint();
				}
				Vector3 _1stPoint = new Vector3(hit.point.x, hit.point.y, hit.point.z);
				wire_S.AddAcrossPoint(_1stPoint);
				return;
			}

			/// 没有碰撞到可编辑的对象时按下左键，放弃创建当前导线
			if (Input.GetMouseButtonDown(0)) {
				Destroy(wireCreating);
				gmeObjLayerForCreateElecWire.SetActive(false);
				ElectricsCommon.isOperateWire = false;
				MonoBehaviour.print("鼠标输入创建导线");
			}
		}
	}

	void LateUpdate() {
		if (LabProgram.BLs.Count > 0) {
			// When any entry exists, the first one gets the current time as a string.
			LabProgram.BLs[0].strValue = Lab3D.fTimeUpdate.ToString();
		}

		if (ElectricsCommon.hasChanged) {
			/// 电路有改动时，通知内核电路刷新
			Circuit.hasChanged = true;
			ElectricsCommon.hasChanged = false;
		}

		// Reset before Circuit.Update, so the flag only reflects burnouts found during this
		// frame's step.
		ElectricsCommon.hasObjBurnout = false;

		Circuit.Update(Lab3D.fdeltaTime);

		//检测内核电路是否进行初始化
		if (LabProgram.runcx(0) != 1)
		{
			Debug.Log("开始建立JNI接口的类：");
		}

		if (isFirstLateUpdate) {
			isFirstLateUpdate = false;

			// The file loads only when a name was given and Lab3D.isUnlocked is true.
			if (strFileNameForStart != "" && Lab3D.isUnlocked) {
				LoadFromFileKernel(strFileNameForStart);
			}
		}
	}
	/// <summary>
	/// 设置为摄像头的 2D 模式，以后固定为这个
	/// </summary>
	public void SetTo2DCoordinate() {
		// Already orthographic means already 2D, so repeat calls change nothing.
		if (Camera.main.orthographic) {
			return;
		}

		Lab3D.labScene.sType = "relate";

		Camera.main.orthographic = true;
		Lab3D.isCameraInit = true;
		Camera.main.orthographicSize = 0.4f;

		Lab3D.labScene.fSize = Camera.main.orthographicSize;
		Camera.main.transform.position = new Vector3(0,0.8f,-0.9f);	/// 低小视角

		Debug.Log("设置2D请求");
	}
	public void SetTo3DCoordinate() {
		if (Camera.main.orthographic == false) {
			return;
		}

		Lab3D.labScene.sType = "absolute";
		Camera.main.orthographic = false;
		Lab3D.isCameraInit = true;

		// The 3D start view is taken from the stored operate camera position, look-at point and
		// field of view.
		Lab3D.labScene.initCameraPosition1 = Lab3D.labScene.operatePosition1Value;
		Lab3D.labScene.initLookAtPosition1 = Lab3D.labScene.operateLookAtPosition1Value;
		Lab3D.labScene.initFieldOfView1Value = Lab3D.labScene.operateFieldOfView1Value;

		Debug.Log("设置3D请求");
    }
}
