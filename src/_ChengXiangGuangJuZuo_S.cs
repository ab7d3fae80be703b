/*
 * Builds a draggable multi-part optics bench and registers it with the lab framework. Awake
 * creates a LabObjectOptics record with a unique display name, finds the named child parts, and
 * registers a Lab3D.TranslateControl for each draggable part. Start restores the saved state, runs
 * SettingGuangPing once and publishes position and rotation variables. Each frame, Update mirrors
 * the transform into the record, while LateUpdate flickers the flame textures, follows the light
 * state, attaches marker objects to whichever part sits on the UI layer, and reruns
 * SettingGuangPing when a part moves. SettingGuangPing turns the part spacings into an image
 * distance and fades the flame materials by how far GuangPing sits from it.
 */
using UnityEngine;

public class _ChengXiangGuangJuZuo_S : MonoBehaviour {

	/// <summary>
	/// Target of the WeiTiao_Add/WeiTiao_Sub nudges; it stays null until a LateUpdate selection
	/// branch has run.
	/// </summary>
	GameObject SelectedObj;
	GameObject GuiDao_1,GuiDao_2;
	public GameObject LaZhu;
	GameObject ZhuTai;
	GameObject ZhuFire;
	GameObject RayStar;
	GameObject S1_,S2_;
	public GameObject MoShaBoLi;
	GameObject MoShaBoLiZuo;
	public GameObject GuangPing;
	GameObject Ping_,GuangPingZuo;
	GameObject HuoMiao;
	GameObject HuoMiaoPlan;
	GameObject YuanPianHuoMiao,YuanPianHuoMiao_;
	Material FireCloneMat;
	Material YuanPianMat,YuanPianMat_;
	Material FireCloneMatYuanPian;
	Material FireCloneMatYuanPian_;
	public GameObject TuTouJing;
	GameObject TuTouJingZuo;
	GameObject JingPian;
	GameObject YuanPian_0;
	GameObject YuanPian_1;
	GameObject TTJ_Cam;
	Material CamMat;
	Material BoLiMat;
	GameObject JiaoDianSphere_0,JiaoDianSphere_1;
	/// <summary>
	/// LaZhu_TuTouJing is the local LaZhu–TuTouJing distance less 0.0015, in scene units;
	/// SettingGuangPing multiplies it by 100 before any threshold test.
	/// </summary>
	float LaZhu_TuTouJing,LaZhu_GuangPing;
	float ZhuTai_TuTouJingZuo,ZhuTai_GuangPingZuo;
	float S1_S2_Distance;
	float S1_S2_Z;
	/// <summary>
	/// Smaller of the two distances from GuangPingZuo to the JiaoDianSphere objects; when both are
	/// equal it keeps its previous value, which starts at 0.
	/// </summary>
	float Ping_JD_Dis;
	/// <summary>
	/// Flicker amplitude: its sign flips on every tick, so the texture x scale alternates between
	/// 1+F and 1−F, and F = 0 gives no visible change.
	/// </summary>
	public float F;
	int XungHuanNum;
	bool FindTuTouJing;
	Ray LaZhu_ray;
	RaycastHit LaZhu_hit;
	/// <summary>
	/// Already multiplied by 100, so it is in the same units as the image distance computed in
	/// SettingGuangPing.
	/// </summary>
	float TuTouJing_GuangPing;
	bool FindGuangPing;
	Ray TuTouJing_ray;
	RaycastHit TuTouJing_hit;
	Ray GuangPing_ray;
	RaycastHit GuangPing_hit;
	GameObject FanDaBiaoJi;
	/// <summary>
	/// Latch that makes the marker placement in LateUpdate run once per selection; it is cleared on
	/// mouse-up.
	/// </summary>
	bool SetBiaoJiCam;
	GameObject WeiTiao;
	/// <summary>
	/// Last seen RunOptics_S.LightState, so LightChange runs only on a change.
	/// </summary>
	bool light_;
	Ray ClickRay;
	RaycastHit ClickHit;
	/// <summary>
	/// Record which set of position-limit types was last applied, so Update rewrites them only when
	/// the camera projection actually changes.
	/// </summary>
	bool Is2D,Is3D;
	bool ForstIn = true;
	/// <summary>
	/// True while a ShowLine trigger is held with a UseObj, so the image is recomputed every frame
	/// during that drag.
	/// </summary>
	bool HandDresh;
	/// <summary>
	/// Seconds accumulated toward the next flicker tick in LateUpdate.
	/// </summary>
	float JiShi;
	LabObjectOptics labObj;
	TCControler TC;
	//初始属性
	void Awake(){
		// The record is what the framework saves, lists and edits; every later step fills one of
		// its fields.
		labObj = new LabObjectOptics ();
		labObj.gmeObj = gameObject;

		//重命名，确保名称唯一
		gameObject.name = "成像光具座" + Lab3D.ObjNameNO++;
		labObj.name = gameObject.name;
		int nameSuffix = 0;
		labObj.showName = "成像光具座" + (Lab3D.ObjNameNO + nameSuffix);
		int i = 0;
		// On any clash with another entry the suffix grows and the scan restarts from index 0, so
		// the loop ends only when no other entry shares showName; the ReferenceEquals test keeps
		// the record from matching itself.
		while (i < Lab3D.labObjs.Count) {
			if (!ReferenceEquals (Lab3D.labObjs [i], labObj) && labObj.showName == Lab3D.labObjs [i].showName) {
				nameSuffix++;
				labObj.showName = "成像光具座" + (Lab3D.ObjNameNO + nameSuffix);
				i = 0;
			} else {
				i++;
			}
		}

		//其它参数
		labObj.parentName = "";
		labObj.prefabName = "_ChengXiangGuangJuZuo";
		labObj.type = "成像光具座";
		labObj.iSelectOrder = 0;
		labObj.position0 = transform.position;
		labObj.eulerAngles0 = transform.eulerAngles;
		labObj.scale0 = transform.localScale;
		labObj.isCastShadows = true;
		labObj.isRigidbody = false;

		//平移控制
		if (Camera.main.orthographic) {
			labObj.limitPXType = 0;
			labObj.limitPYType = 0;
			labObj.limitPZType = 0;
		} else {
			labObj.limitPXType = 2;
			labObj.limitPYType = 2;
			labObj.limitPZType = 2;
		}
		// Allowed positions are the desktop bounds pulled in by fixed margins on each side.
		labObj.limitMinPosition = new Vector3 (Lab3D.labScene.desktopMin.x+1, Lab3D.labScene.desktopMin.y+2,Lab3D.labScene.desktopMin.z+1.25f);
		labObj.limitMaxPosition = new Vector3 (Lab3D.labScene.desktopMax.x-1, Lab3D.labScene.desktopMax.y-1,Lab3D.labScene.desktopMax.z-1.25f);
		labObj.limitEXType = 0;
		labObj.limitEYType = 0;
		labObj.limitEZType = 0;
		Is3D = Camera.main.orthographic;
		Is2D = !Camera.main.orthographic;

		// Slot 0 holds the flag that PreparObjDatasForRun applies to S1_/S2_ and that the property
		// panel edits as its third row.
		labObj.boolDates.Add (false);

		labObj.x0 = gameObject.transform.position.x;
		labObj.y0 = gameObject.transform.position.y;
		labObj.z0 = gameObject.transform.position.z;
		labObj.rx0 = gameObject.transform.eulerAngles.x;
		labObj.ry0 = gameObject.transform.eulerAngles.y;
		labObj.rz0 = gameObject.transform.eulerAngles.z;
		// Scale x, y, z map to dLength0, dWidth0, dHeight0; PreparObjDatasForRun rebuilds
		// localScale in the same order.
		labObj.dLength0 = gameObject.transform.localScale.x;
		labObj.dWidth0 = gameObject.transform.localScale.y;
		labObj.dHeight0 = gameObject.transform.localScale.z;

		labObj.isMenuEnable = true;

		//面板按钮 光屏显示光路
		labObj.labMenu = new LabMenu ();
		labObj.labMenu.menuPosition = new Vector3 (0f, 0f, 0f);
		// iCount must match the length of both arrays that follow.
		labObj.labMenu.iCount = 2;
		labObj.labMenu.strMenu = new string[2];
		labObj.labMenu.iMenuState = new int[2];
		labObj.labMenu.isShowing = false;
		labObj.labMenu.strMenu [0] = "关光路";
		labObj.labMenu.iMenuState [0] = 2;
		labObj.labMenu.strMenu [1] = "调映图像的亮度";
		labObj.labMenu.iMenuState [1] = 2;

		labObj.settingDialogName = "moveAndRotateOrAll";

        //加入到实验对象列表
        Lab3D.labObjs.Add (labObj);

		// Both markers start hidden; LateUpdate shows and reparents them once a part is selected.
		FanDaBiaoJi = Lab3D.GetChildGameObjectStartsWith(gameObject, "光标");
		FanDaBiaoJi.SetActive(false);
		WeiTiao = Lab3D.GetChildGameObjectStartsWith(gameObject, "指示原件");
		WeiTiao.SetActive(false);
		GuiDao_1 = Lab3D.GetChildGameObjectStartsWith(gameObject, "GuiDao_1");
		GuiDao_2 = Lab3D.GetChildGameObjectStartsWith(gameObject, "GuiDao_2");

		// One TranslateControl is created per draggable part; the variable is reused, but each new
		// instance is added to Lab3D.tranCtrls.
		Lab3D.TranslateControl tranCtrl;

		//蜡烛拉动
		LaZhu = Lab3D.GetChildGameObjectStartsWith(gameObject, "LaZhu");
		RayStar = Lab3D.GetChildGameObjectStartsWith(gameObject, "RayStar");
		// Each child gets a fresh ObjNameNO suffix, so parts of several benches in one scene do
		// not share a name, which matters for the GameObject.Find by name in LateUpdate.
		LaZhu.name = "LaZhu" + Lab3D.ObjNameNO++;
		tranCtrl = new Lab3D.TranslateControl ();
		tranCtrl.gameObject = LaZhu;
		tranCtrl.type = 3;
		// Type-3 control: LaZhu slides along a local x segment from −0.433 to 0.433 at a fixed
		// height. MoShaBoLi, GuangPing and TuTouJing use the same x range at their own heights.
		tranCtrl.lineBegin = new Vector3 (-0.433f, 0.2694114f, 0);
		tranCtrl.lineEnd = new Vector3 (0.433f, 0.2694114f, 0);
		tranCtrl.position = Vector3.zero;
		tranCtrl.rotate = new Vector3 (90f, 0, 0);
		tranCtrl.isCheckMinMax = false;
		Lab3D.tranCtrls.Add (tranCtrl);

		//蜡烛座
		ZhuTai = Lab3D.GetChildGameObjectStartsWith(gameObject, "ZhuTai");
		ZhuFire = Lab3D.GetChildGameObjectStartsWith(gameObject, "ZhuFire");
		S1_ = Lab3D.GetChildGameObjectStartsWith(gameObject, "S_1");
		S2_ = Lab3D.GetChildGameObjectStartsWith(gameObject, "S_2");
		S1_.SetActive(false);
		S2_.SetActive(false);
		ZhuTai.name = "ZhuTai" + Lab3D.ObjNameNO++;
		tranCtrl = new Lab3D.TranslateControl ();
		tranCtrl.gameObject = ZhuTai;
		tranCtrl.type = 3;
		tranCtrl.lineBegin = new Vector3 (0, 0, 0);
		// The base parts slide along local z instead; this one runs from 0 to −0.53.
		tranCtrl.lineEnd = new Vector3 (0, 0, -0.53f);
		tranCtrl.position = Vector3.zero;
		tranCtrl.rotate = new Vector3 (0, 90f, 0);
		tranCtrl.isCheckMinMax = false;
		Lab3D.tranCtrls.Add (tranCtrl);

		//幕拉动
		MoShaBoLi = Lab3D.GetChildGameObjectStartsWith(gameObject, "TTJ_Cam");
		MoShaBoLi.name = "TTJ_Cam" + Lab3D.ObjNameNO++;
		tranCtrl = new Lab3D.TranslateControl ();
		tranCtrl.gameObject = MoShaBoLi;
		tranCtrl.type = 3;
		tranCtrl.lineBegin = new Vector3 (-0.433f, 0.317f, 0);
		tranCtrl.lineEnd = new Vector3 (0.433f, 0.317f, 0);
		tranCtrl.position = Vector3.zero;
		tranCtrl.rotate = new Vector3 (90f, 0, 0);
        tranCtrl.isCheckMinMax = false;
		Lab3D.tranCtrls.Add (tranCtrl);

		//选择物或者作
		MoShaBoLiZuo = Lab3D.GetChildGameObjectStartsWith(gameObject, "TTJ_CamZuo");
		MoShaBoLiZuo.name = "TTJ_CamZuo" + Lab3D.ObjNameNO++;
		tranCtrl = new Lab3D.TranslateControl ();
		tranCtrl.gameObject = MoShaBoLiZuo;
		tranCtrl.type = 3;
		tranCtrl.lineBegin = new Vector3 (0, 0, 0);
		tranCtrl.lineEnd = new Vector3 (0, 0, -0.64f);
		tranCtrl.position = Vector3.zero;
		tranCtrl.rotate = new Vector3 (0, 90f, 0);
		tranCtrl.isCheckMinMax = false;
		Lab3D.tranCtrls.Add (tranCtrl);

		//光屏拉动
		GuangPing = Lab3D.GetChildGameObjectStartsWith(gameObject, "成像光具座_GuangPing");
		Ping_ = Lab3D.GetChildGameObjectStartsWith(gameObject, "Ping_");
		GuangPing.name = "成像光具座_GuangPing" + Lab3D.ObjNameNO++;
		tranCtrl = new Lab3D.TranslateControl ();
		tranCtrl.gameObject = GuangPing;
		tranCtrl.type = 3;
		tranCtrl.lineBegin = new Vector3 (-0.433f, 0.2889f, 0f);
		tranCtrl.lineEnd = new Vector3 (0.433f, 0.2889f, 0f);
		tranCtrl.position = Vector3.zero;
		tranCtrl.rotate = new Vector3 (90, 0, 0);
		tranCtrl.isCheckMinMax = false;
		Lab3D.tranCtrls.Add (tranCtrl);

		//火苗label
		GuangPingZuo = Lab3D.GetChildGameObjectStartsWith(gameObject, "成像光具座_GuangPingZuo");
		HuoMiao = Lab3D.GetChildGameObjectStartsWith(gameObject, "火苗");
		HuoMiaoPlan = Lab3D.GetChildGameObjectStartsWith(gameObject, "火苗plan");
		YuanPianHuoMiao = Lab3D.GetChildGameObjectStartsWith(gameObject, "火苗plan");
		FireCloneMat = HuoMiaoPlan.GetComponent<MeshRenderer>().material;
		YuanPianMat = YuanPianHuoMiao.GetComponent<MeshRenderer>().material;
		YuanPianMat_ = YuanPianHuoMiao.GetComponent<MeshRenderer>().material;
		// Unity's overlay queue value of 4000 draws these flame materials after the regular opaque
		// and transparent geometry.
		FireCloneMat.renderQueue = 4000;
		FireCloneMatYuanPian = Lab3D.GetChildGameObjectStartsWith(gameObject, "火苗plan").GetComponent<MeshRenderer>().material;
		FireCloneMatYuanPian.renderQueue = 4000;
		FireCloneMatYuanPian_ = Lab3D.GetChildGameObjectStartsWith(gameObject, "火苗plan_").GetComponent<MeshRenderer>().material;
		FireCloneMatYuanPian_.renderQueue = 4000;

		//选择物或者作
		GuangPingZuo.name = "成像光具座_GuangPingZuo" + Lab3D.ObjNameNO++;
		tranCtrl = new Lab3D.TranslateControl ();
		tranCtrl.gameObject = GuangPingZuo;
		tranCtrl.type = 3;
		// Unlike the other bases, GuangPingZuo moves only along a short z stretch from −0.036 to
		// −0.098.
		tranCtrl.lineBegin = new Vector3 (0, 0, -0.036f);
		tranCtrl.lineEnd = new Vector3 (0, 0, -0.098f);
		tranCtrl.position = Vector3.zero;
		tranCtrl.rotate = new Vector3 (0, 90f, 0);
		tranCtrl.isCheckMinMax = false;
		Lab3D.tranCtrls.Add (tranCtrl);

		//物拉动
		TuTouJing = Lab3D.GetChildGameObjectStartsWith(gameObject, "成像光具座_物");
		YuanPian_0 = Lab3D.GetChildGameObjectStartsWith(gameObject, "成像光具座_物");
		TuTouJing.name = "成像光具座_物" + Lab3D.ObjNameNO++;
		tranCtrl = new Lab3D.TranslateControl ();
		tranCtrl.gameObject = TuTouJing;
		tranCtrl.type = 3;
		tranCtrl.lineBegin = new Vector3 (-0.433f, 0.2889f, 0f);
		tranCtrl.lineEnd = new Vector3 (0.433f, 0.2889f, 0f);
		tranCtrl.position = Vector3.zero;
		tranCtrl.rotate = new Vector3 (90f, 0, 0);
		tranCtrl.isCheckMinMax = false;
		Lab3D.tranCtrls.Add (tranCtrl);

		//选择物或者作
		TuTouJingZuo = Lab3D.GetChildGameObjectStartsWith(gameObject, "成像光具座_物作");
		JingPian = Lab3D.GetChildGameObjectStartsWith(gameObject, "JingPian");
		JiaoDianSphere_0 = Lab3D.GetChildGameObjectStartsWith(gameObject, "JiaoDianSphere_0");
		JiaoDianSphere_1 = Lab3D.GetChildGameObjectStartsWith(gameObject, "JiaoDianSphere_1");
		TuTouJingZuo.name = "成像光具座_物作" + Lab3D.ObjNameNO++;
		tranCtrl = new Lab3D.TranslateControl ();
		tranCtrl.gameObject = TuTouJingZuo;
		tranCtrl.type = 3;
		tranCtrl.lineBegin = new Vector3 (0, 0, 0);
		tranCtrl.lineEnd = new Vector3 (0, 0, -0.67f);
		tranCtrl.position = Vector3.zero;
		tranCtrl.rotate = new Vector3 (0, 90f, 0);
		tranCtrl.isCheckMinMax = false;
		Lab3D.tranCtrls.Add (tranCtrl);

		//数组
		labObj.vector3Dates.Add (LaZhu.transform.position);

		labObj.vector3Dates.Add (TuTouJing.transform.position);

		labObj.vector3Dates.Add (GuangPing.transform.position);
	}

	//开始
	void Start(){
		// The saved state is applied first, so the image calculation and the published variables
		// use the restored positions.
		PreparObjDatasForRun ();

		SettingGuangPing ();

		AddBL (".x", "X坐标", labObj.x.ToString ());
		AddBL (".y", "Y坐标", labObj.y.ToString ());
		AddBL (".z", "Z坐标", labObj.z.ToString ());
		AddBL (".rx", "X轴角度", labObj.rx.ToString ());
		AddBL (".ry", "Y轴角度", labObj.ry.ToString ());
		AddBL (".rz", "Z轴角度", labObj.rz.ToString ());
	}

	/// <summary>
	/// Registers one program variable named showName plus suffix, starting with the given value as
	/// both its initial and current value.
	/// </summary>
	void AddBL(string nameSuffix, string note, string initValue){
		LabProgram.BL bl = new LabProgram.BL ();
		bl.name = labObj.showName + nameSuffix;
		bl.strType = "";
		bl.strNote = note;
		bl.strInitValue = initValue;
		bl.strValue = bl.strInitValue;
		LabProgram.BLs.Add (bl);
	}

	void Update(){
		// Runs first, so x0..rz0 reflect this frame's transform before limits are applied.
		DealObjDatasInUpdate_RuningAndPause ();

		// Switches to limit type 2 when the camera leaves orthographic mode, and back to 0 when it
		// returns; the flags make each switch happen once.
		if (!Camera.main.orthographic && Is3D) {
			labObj.limitPXType = 2;
			labObj.limitPYType = 2;
			labObj.limitPZType = 2;
			Is3D = false;
			Is2D = true;
		} else if (Camera.main.orthographic && Is2D) {
			labObj.limitPXType = 0;
			labObj.limitPYType = 0;
			labObj.limitPZType = 0;
			Is3D = true;
			Is2D = false;
		}

		// Position is fixed after the limit types are updated, so the new types take effect in the
		// same frame.
		Lab3D.FixPosition (labObj);
		Lab3D.FixVelocity (labObj);
	}

	void LateUpdate(){
		//光幕的放缩
		if (JiShi < 0.1f) {
			JiShi += Time.deltaTime;
			if (JiShi >= 0.06f) {
				F = -F;
				FireCloneMat.SetTextureScale("_MainTex", new Vector2(1 + F, 1));
				YuanPianMat.SetTextureScale("_MainTex", new Vector2(1 + F, 1));
				YuanPianMat_.SetTextureScale("_MainTex", new Vector2(1 + F, 1));
				JiShi = 0;
			}
		}

		// Polled each frame and compared with light_, so the rail colours change only on a
		// transition.
		if (RunOptics_S.LightState != light_) {
			light_ = RunOptics_S.LightState;
			LightChange ();
		}

		// Press and release are handled in separate branches, so HandDresh stays true for the
		// whole time the trigger is held.
		if (ShowLine.TriggerPressedThisFrame) {
			if (ShowLine.UseObj != null) {
				HandDresh = true;
			}
		} else if (ShowLine.TriggerReleasedThisFrame && ShowLine.UseObj != null) {
			HandDresh = false;
		}

		//微调组件控制
		int uiLayer = LayerMask.NameToLayer ("UI");
		if (LaZhu.layer == uiLayer || ZhuTai.layer == uiLayer) {
			if (!SetBiaoJiCam) {
				SelectedObj = LaZhu;
				if (!WeiTiao.activeSelf) {
					WeiTiao.SetActive (true);
				}
				WeiTiao.transform.position = new Vector3 (LaZhu.transform.position.x, 0.156f, -0.075f);
				// The markers are parented to the selected part so they follow it while it is
				// dragged.
				WeiTiao.transform.SetParent (LaZhu.transform);
				if (!FanDaBiaoJi.activeSelf) {
					FanDaBiaoJi.SetActive (true);
				}
				FanDaBiaoJi.transform.position = new Vector3(LaZhu.transform.position.x, 0.076f, -0.0936f);
				FanDaBiaoJi.transform.SetParent (LaZhu.transform);
				SetBiaoJiCam = true;
			}
			// Recomputing needs TuTouJing and at least one screen active. Only a scroll or a held
			// trigger refreshes slot 0 and reruns the image calculation.
			if (TuTouJing.activeSelf && (GuangPing.activeSelf || MoShaBoLi.activeSelf)) {
				if (Input.GetAxis ("Mouse ScrollWheel") != 0 || HandDresh) {
					labObj.vector3Dates [0] = LaZhu.transform.position;
					SettingGuangPing ();
				}
			}
		} else if (MoShaBoLi.layer == uiLayer) {
			if (!SetBiaoJiCam) {
				SelectedObj = MoShaBoLi;
				if (!WeiTiao.activeSelf) {
					WeiTiao.SetActive (true);
				}
				WeiTiao.transform.position = new Vector3 (MoShaBoLi.transform.position.x, 0.156f, -0.075f);
				WeiTiao.transform.SetParent (MoShaBoLi.transform);
				if (!FanDaBiaoJi.activeSelf) {
					FanDaBiaoJi.SetActive (true);
				}
				// Lab3D.lastSelectedGmeObjName must name an existing object here, because the
				// found object is used right away. This branch never recomputes the image.
				GameObject lastSelected = GameObject.Find (Lab3D.lastSelectedGmeObjName);
				FanDaBiaoJi.transform.position = new Vector3(lastSelected.transform.position.x, 0.076f, -0.0936f);
				FanDaBiaoJi.transform.SetParent (MoShaBoLi.transform);
				SetBiaoJiCam = true;
			}
		} else if (GuangPing.layer == uiLayer || GuangPingZuo.layer == uiLayer) {
			if (!SetBiaoJiCam) {
				SelectedObj = GuangPing;
				if (!WeiTiao.activeSelf) {
					WeiTiao.SetActive (true);
				}
				WeiTiao.transform.position = new Vector3 (GuangPing.transform.position.x, 0.156f, -0.075f);
				WeiTiao.transform.SetParent (GuangPing.transform);
				if (!FanDaBiaoJi.activeSelf) {
					FanDaBiaoJi.SetActive (true);
				}
				FanDaBiaoJi.transform.position = new Vector3(GuangPing.transform.position.x, 0.076f, -0.0936f);
				FanDaBiaoJi.transform.SetParent (GuangPing.transform);
				SetBiaoJiCam = true;
			}
			// Same rule as for LaZhu, but slot 2 receives the GuangPing position.
			if (TuTouJing.activeSelf && (GuangPing.activeSelf || MoShaBoLi.activeSelf)) {
				if (Input.GetAxis ("Mouse ScrollWheel") != 0 || HandDresh) {
					labObj.vector3Dates [2] = GuangPing.transform.position;
					SettingGuangPing ();
				}
			}
		} else if (TuTouJing.layer == uiLayer || TuTouJingZuo.layer == uiLayer) {
			if (!SetBiaoJiCam) {
				SelectedObj = TuTouJing;
				if (!WeiTiao.activeSelf) {
					WeiTiao.SetActive (true);
				}
				WeiTiao.transform.position = new Vector3 (TuTouJing.transform.position.x, 0.156f, -0.075f);
				WeiTiao.transform.SetParent (TuTouJing.transform);
				if (!FanDaBiaoJi.activeSelf) {
					FanDaBiaoJi.SetActive (true);
				}
				FanDaBiaoJi.transform.position = new Vector3(TuTouJing.transform.position.x, 0.076f, -0.0936f);
				FanDaBiaoJi.transform.SetParent (TuTouJing.transform);
				SetBiaoJiCam = true;
			}
			// When TuTouJing itself moves, LaZhu must be active instead, and slot 1 is refreshed.
			if (LaZhu.activeSelf && (GuangPing.activeSelf || MoShaBoLi.activeSelf)) {
				if (Input.GetAxis ("Mouse ScrollWheel") != 0 || HandDresh) {
					labObj.vector3Dates [1] = TuTouJing.transform.position;
					SettingGuangPing ();
				}
			}
		}

		// A mouse-up clears the latch, so the next selection repositions the markers.
		if (Lab3D.lastSelectedGmeObjName != null && Input.GetMouseButtonUp (0) && SetBiaoJiCam) {
			SetBiaoJiCam = false;
		}

		// A click on a collider named WeiTiao_Add or WeiTiao_Sub moves SelectedObj by 0.001 along
		// its own x axis and reruns the image calculation.
		if (Input.GetMouseButtonDown (0)) {
			ClickRay = Camera.main.ScreenPointToRay (Input.mousePosition);
			if (Physics.Raycast (ClickRay, out ClickHit)) {
				if (ClickHit.collider.name == "WeiTiao_Add") {
					SelectedObj.transform.Translate (0.001f, 0, 0, Space.Self);
					SettingGuangPing ();
				} else if (ClickHit.collider.name == "WeiTiao_Sub") {
					SelectedObj.transform.Translate (-0.001f, 0, 0, Space.Self);
					SettingGuangPing ();
				}
			}
		}
	}

  //预加载数据
  public virtual void PreparObjDatasForRun ()
	{
		// Copies the editable x0…dHeight0 values into the live fields, then pushes them and the
		// saved part positions onto the transforms.
		labObj.x = labObj.x0;
		labObj.y = labObj.y0;
		labObj.z = labObj.z0;
		labObj.rx = labObj.rx0;
		labObj.ry = labObj.ry0;
		labObj.rz = labObj.rz0;
		labObj.dLength = labObj.dLength0;
		labObj.dHeight = labObj.dHeight0;
		labObj.dWidth = labObj.dWidth0;

		// Positions are doubles in the record and are narrowed to float for Unity.
		gameObject.transform.position = new Vector3 ((float)labObj.x,(float) labObj.y,(float) labObj.z);
		gameObject.transform.eulerAngles = new Vector3 ((float)labObj.rx,(float) labObj.ry,(float) labObj.rz);
		gameObject.transform.localScale = new Vector3 ((float)labObj.dLength, (float)labObj.dWidth,(float) labObj.dHeight);
		// One flag drives the visibility of both S1_ and S2_.
		S1_.SetActive (labObj.boolDates [0]);
		S2_.SetActive (labObj.boolDates [0]);
		// The slots hold world positions, matching how Awake and LateUpdate store them.
		LaZhu.transform.position = labObj.vector3Dates [0];
		TuTouJing.transform.position = labObj.vector3Dates [1];
		GuangPing.transform.position = labObj.vector3Dates [2];
	}

  //用于属性面板及读档得到对象数据（因始终没有运行或运行了又点了暂停时这些数据是变化的
  public virtual void DealObjDatasInUpdate_RuningAndPause ()
	{
		// Keeps x0..rz0 in step with the live transform every frame, so the panel and saves see
		// the current pose; scale is not tracked here.
		labObj.x0 = gameObject.transform.position.x;
		labObj.y0 = gameObject.transform.position.y;
		labObj.z0 = gameObject.transform.position.z;

		labObj.rx0 = gameObject.transform.eulerAngles.x;
		labObj.ry0 = gameObject.transform.eulerAngles.y;
		labObj.rz0 = gameObject.transform.eulerAngles.z;
	}

	//==========================属性设置=========================================
	void SetPropertyPanel()
	{
		// Builds 16 rows in a fixed order that ApplyPropertyPanel reads back by index, so any row
		// added or removed here needs the same change there.
		Lab3D.propertySets.Clear ();

		Lab3D.rectPropertyRect = new Rect (0, 0, 450, 256);

		Lab3D.PropertyContentHeight = 200;

		Lab3D.isPropertySetsFormHasInitButton = false;

		Lab3D.isPropertySetsFormHasBLButton = false;

		PropertySet onePropertySet;

		//第1行 标题
		onePropertySet = new PropertySet();
		onePropertySet.strName = "";
		onePropertySet.strCenter = "成像光具座";
		onePropertySet.strType = "title";
		Lab3D.propertySets.Add (onePropertySet);

		//第2行 名称
		onePropertySet = new PropertySet();
		onePropertySet.strName = "名称";
		onePropertySet.strEnd = "";
		onePropertySet.strType = "str";
		onePropertySet.strPlaceholder = "";
		onePropertySet.strProperty = labObj.showName;
		onePropertySet.isStrCannotEmpty = true;
		onePropertySet.isNameOrder = true;
		Lab3D.propertySets.Add (onePropertySet);

		//第3行 光路
		onePropertySet = new PropertySet();
		onePropertySet.strName = "显示光路";
		onePropertySet.strEnd = "";
		onePropertySet.strType = "bool";
		onePropertySet.bProperty = labObj.boolDates[0];
		Lab3D.propertySets.Add (onePropertySet);

		//第4-8行
		for (int i = 0; i < 5; i++) {
			onePropertySet = new PropertySet();
			onePropertySet.strType = "rect";
			Lab3D.propertySets.Add (onePropertySet);
		}

		//第9行 位置
		onePropertySet = new PropertySet();
		onePropertySet.strName = "";
		onePropertySet.strCenter = "位置";
		onePropertySet.strType = "title";
		Lab3D.propertySets.Add (onePropertySet);

		//第10行
		onePropertySet = new PropertySet();
		onePropertySet.strName = "X:";
		onePropertySet.strEnd = "m";
		onePropertySet.strType = "double";
		onePropertySet.strPlaceholder = "";
		// Round-tripping through the Lab3D.strNumberRule format rounds the shown value to that
		// format's precision; X is limited to [−1, 1].
		onePropertySet.dProperty = double.Parse (labObj.x0.ToString (Lab3D.strNumberRule));
		onePropertySet.isStrCannotEmpty = true;
		onePropertySet.isdMinMax = true;
		onePropertySet.dmin = -1;
		onePropertySet.isdminInclude = true;
		onePropertySet.dmax = 1;
		onePropertySet.isdmaxInclude = true;
		Lab3D.propertySets.Add (onePropertySet);

		//第11行
		onePropertySet = new PropertySet();
		onePropertySet.strName = "Y:";
		onePropertySet.strEnd = "m";
		onePropertySet.strType = "double";
		onePropertySet.strPlaceholder = "";
		onePropertySet.dProperty = double.Parse (labObj.y0.ToString (Lab3D.strNumberRule));
		onePropertySet.isStrCannotEmpty = true;
		onePropertySet.isdMinMax = true;
		onePropertySet.dmin = 0;
		onePropertySet.isdminInclude = true;
		onePropertySet.dmax = 1;
		onePropertySet.isdmaxInclude = true;
		Lab3D.propertySets.Add (onePropertySet);

		//第12行
		onePropertySet = new PropertySet();
		onePropertySet.strName = "Z:";
		onePropertySet.strEnd = "m";
		onePropertySet.strType = "double";
		onePropertySet.strPlaceholder = "";
		onePropertySet.dProperty = double.Parse (labObj.z0.ToString (Lab3D.strNumberRule));
		onePropertySet.isStrCannotEmpty = true;
		onePropertySet.isdMinMax = true;
		onePropertySet.dmin = -0.75;
		onePropertySet.isdminInclude = true;
		onePropertySet.dmax = 0.75;
		onePropertySet.isdmaxInclude = true;
		Lab3D.propertySets.Add (onePropertySet);

		//第13行 旋转
		onePropertySet = new PropertySet();
		onePropertySet.strName = "";
		onePropertySet.strCenter = "旋转";
		onePropertySet.strType = "title";
		Lab3D.propertySets.Add (onePropertySet);

		//第14-16行
		AddAnglePropertySet ("X轴:", labObj.rx0);
		AddAnglePropertySet ("Y轴:", labObj.ry0);
		AddAnglePropertySet ("Z轴:", labObj.rz0);
	}

	void AddAnglePropertySet(string name, double angle)
	{
		PropertySet onePropertySet = new PropertySet();
		onePropertySet.strName = name;
		onePropertySet.strEnd = "°";
		onePropertySet.strType = "double";
		onePropertySet.strPlaceholder = "";
		onePropertySet.dProperty = double.Parse (angle.ToString (Lab3D.strNumberRule));
		onePropertySet.isStrCannotEmpty = true;
		onePropertySet.isdMinMax = true;
		onePropertySet.dmin = -360;
		onePropertySet.isdminInclude = true;
		onePropertySet.dmax = 360;
		onePropertySet.isdmaxInclude = true;
		Lab3D.propertySets.Add (onePropertySet);
	}

	void ApplyPropertyPanel()
	{
		// Index trace: 0 title is skipped, 1 name, 2 flag, then += 6 skips indices 3–8 (five rects
		// and the position title), 9–11 x/y/z, 12 title is skipped, 13–15 angles.
		// PreparObjDatasForRun then applies the values.
		int iCount = 0;

		//第1行
		iCount++;
		//第2行
		labObj.showName = Lab3D.propertySets [iCount++].strProperty;
		//第3行
		labObj.boolDates[0] = Lab3D.propertySets [iCount++].bProperty;
		//第4-9行
		iCount += 6;
		//第10-12行
		labObj.x0 = Lab3D.propertySets [iCount++].dProperty;
		labObj.y0 = Lab3D.propertySets [iCount++].dProperty;
		labObj.z0 = Lab3D.propertySets [iCount++].dProperty;
		//第13行
		iCount++;
		//第14-16行
		labObj.rx0 = Lab3D.propertySets [iCount++].dProperty;
		labObj.ry0 = Lab3D.propertySets [iCount++].dProperty;
		labObj.rz0 = Lab3D.propertySets [iCount++].dProperty;

		//使值生效
		PreparObjDatasForRun ();
	}
	//==========================================================================
	//光幕放缩
	public void SettingGuangPing(){
		// Uses local x positions, so the test is in the bench's own frame whatever its placement
		// in the scene.
		float lazhuX = LaZhu.transform.localPosition.x;
		float tuTouJingX = TuTouJing.transform.localPosition.x;
		float guangPingX = GuangPing.transform.localPosition.x;
		// Parts must be strictly ordered in either direction along x; any other order, or two
		// equal positions, returns with the image state unchanged.
		bool inOrder = (lazhuX < tuTouJingX && tuTouJingX < guangPingX) || (lazhuX > tuTouJingX && tuTouJingX > guangPingX);
		if (!inOrder) {
			return;
		}

		//计算标记物X轴距离
		LaZhu_TuTouJing = Vector3.Distance(LaZhu.transform.localPosition, TuTouJing.transform.localPosition) - 0.0015f;
		TuTouJing_GuangPing = Vector3.Distance(TuTouJing.transform.localPosition, GuangPing.transform.localPosition) * 100;

		// At 10.7 or less the flame image is hidden and nothing else is updated.
		float objectDistance = LaZhu_TuTouJing * 100;
		if (objectDistance <= 10.7f) {
			HuoMiao.SetActive (false);
			return;
		}

		// Above 21.2 the fade divisors change from 3/10 to 2/15, so the image fades more slowly as
		// the screen moves off the image point.
		bool farObject = objectDistance > 21.2f;
		float fireFade = farObject ? 2f : 3f;
		float planeFade = farObject ? 15f : 10f;

		HuoMiao.SetActive (true);

		// The flame is centred between S1_ and S2_ in height, 0.01 above the midpoint, with a
		// fixed local rotation.
		HuoMiao.transform.position = new Vector3 (HuoMiao.transform.position.x, (S1_.transform.position.y + S2_.transform.position.y) / 2 + 0.01f, HuoMiao.transform.position.z);
		HuoMiao.transform.localEulerAngles = new Vector3 (0, 180f, 90f);

		// Has the form f·u/(u − f) with f = 10.5. For u = 20 this gives 210 / 9.5 ≈ 22.1.
		float imageDistance = 10.5f * LaZhu_TuTouJing * 100f / (LaZhu_TuTouJing * 100f - 10.5f);

		// Measured in world x from the screen base to each JiaoDianSphere; the nearer one sets the
		// flame scale.
		float dis0 = Mathf.Abs (GuangPingZuo.transform.position.x - JiaoDianSphere_0.transform.position.x);
		float dis1 = Mathf.Abs (GuangPingZuo.transform.position.x - JiaoDianSphere_1.transform.position.x);
		if (dis0 > dis1) {
			Ping_JD_Dis = dis1;
		} else if (dis1 > dis0) {
			Ping_JD_Dis = dis0;
		}

		// The flame scale grows tenfold with that distance, for example 0.05 gives x and z scale
		// 0.5.
		HuoMiao.transform.localScale = new Vector3 (Ping_JD_Dis * 10, 1, Ping_JD_Dis * 10);

		// Both branches depend only on |diff|. Example: u = 20, screen at 25 → diff ≈ 2.9; flame
		// alpha (30 − 2.9·3)/255 ≈ 0.084, and plane alpha 2.9·27.1/10/255 ≈ 0.031. Plane alpha
		// peaks at |diff| = 15.
		float diff = TuTouJing_GuangPing - imageDistance;
		if (diff > 0) {
			FireCloneMat.SetColor ("_TintColor", new Color (1, 1, 1, (30 - diff * fireFade) / 255));
			FireCloneMatYuanPian.SetColor ("_TintColor", new Color (1, 1, 1, diff * (30 - diff) / planeFade / 255));
			FireCloneMatYuanPian_.SetColor ("_TintColor", new Color (1, 1, 1, diff * (30 - diff) / planeFade / 255));
		} else {
			FireCloneMat.SetColor ("_TintColor", new Color (1, 1, 1, (30 - Mathf.Abs (diff) * fireFade) / 255));
			FireCloneMatYuanPian.SetColor ("_TintColor", new Color (1, 1, 1, -diff * (30 - Mathf.Abs (diff)) / planeFade / 255));
			FireCloneMatYuanPian_.SetColor ("_TintColor", new Color (1, 1, 1, -diff * (30 - Mathf.Abs (diff)) / planeFade / 255));
		}
	}

	/// <summary>
	/// Lit rails are drawn white and unlit rails grey at 80/255. Each renderer's material is
	/// changed, not the shared one.
	/// </summary>
	public void LightChange(){
		if (light_) {
			GuiDao_1.GetComponent<MeshRenderer> ().material.color = new Color (1f, 1f, 1f, 1);
			GuiDao_2.GetComponent<MeshRenderer> ().material.color = new Color (1f, 1f, 1f, 1);
		} else {
			GuiDao_1.GetComponent<MeshRenderer> ().material.color = new Color (80f/255, 80f/255, 80f/255, 1);
			GuiDao_2.GetComponent<MeshRenderer> ().material.color = new Color (80f/255, 80f/255, 80f/255, 1);
		}
	}


	/// <summary>
	/// These three toggles flip a part's active state; LateUpdate skips recomputing the image while
	/// TuTouJing or both screens are inactive.
	/// </summary>
	public void MoShaBoLi_ON(){
		MoShaBoLi.SetActive(!MoShaBoLi.activeSelf);
	}

	public void GuangPing_ON(){
		GuangPing.SetActive(!GuangPing.activeSelf);
	}

	public void TuTouJing_ON(){
		TuTouJing.SetActive(!TuTouJing.activeSelf);
	}
}
