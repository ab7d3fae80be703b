using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

/// <summary>
/// The shared state of the lab: the scene settings, the registry of lab objects and their drag
/// controls and links, the property form rows, the mouse state and the helpers every script uses.
/// </summary>
public static class Lab3D
{
	//▼属性表单的行类型, 由 _CommonPropertySetting_S 解析
	public const string strTypeLine = "[L]";
	public const string strTypeCenter = "[T]";
	public const string strTypeLabel = "[T]";
	public const string strTypeDouble = "[D]";
	public const string strTypeBoolean = "[B]";
	public const string strTypeBool = "[B]";
	public const string strTypeString = "[S]";
	public const string ctInputField = "[S]";
	public const string TITLE = "[T]";
	public const string NORMAL = "[S]";
	public const string SLIDER = "[F_S]";
	public const string SLIDERBAR = "[F_S]";
	public const string INPUT = "[B]";
	public const string DROPDOWN = "[S_D]";
	public const string ADDMINUS = "[D]";
	public const string BLANK = "[N]";

	//▼程序变量名的后缀 (物体名.属性)
	public const string strSymbolMemberIntervalIsDot = ".";
	public const string strBLNamePositionX = ".x";
	public const string strBLNamePositionY = ".y";
	public const string strBLNamePositionZ = ".z";
	public const string strBLNameAngleX = ".rx";
	public const string strBLNameAngleY = ".ry";
	public const string strBLNameAngleZ = ".rz";

	//▼资源路径与文件
	public const string ResPath_OpticsButtons = "OpticsButtons/";
	public const string ResPath_Objects = "Objects/";
	public const string ResPath_ElectricsButtons = "ElectricsButtons";
	public const string ResPath_ElectricsObjects = "ElectricsObjects";
	public const string ObjPrefabDir = "Objects/";
	public const string PropertiesDir = "Properties/";
	public const string extName = ".sec";
	public const string str3DText = "Lab3DTextObject";
	public const string strleftMenuSettingDialog2 = "Properties/_TuMianJing/TuMianJing_S";

	//▼物体名与层
	public const string strObjNameTuMianJing = "TuMianJing";
	public const string tagObject = "LabObject";
	public const string strToolSet4 = "TuMianJing";
	public const string PlayerName = "Player";
	public const string PlayerParentName = "PlayerParent";
	public const string strVBTKLayer = "Point";
	public const string strLayerLabSelected = "LabSelected";

	//▼电路的名字前缀
	public const string MarkItem_ = "MarkItem";
	public const string DrawItem_ = "DrawItem";
	public const string JieXianZhu_ = "JieXianZhu";
	public const string ZhuTiXiao = "/ZhuTiXiao";
	public const string ZhuTiXiao_ = "ZhuTiXiao";
	public const string HuaDongBianZuQi = "HuaDongBianZuQi";
	public const string XieJieWuYuanJian = "XieJieWuYuanJian";

	//▼单位
	public const string strUnitLength = "m";
	public const string strUnitAngle = "°";
	public const string strLenUnit_m = "m";
	public const string strRadUnit_r = "°";
	public const string strUnitDegree = strUnitAngle;

	//▼界面文字 (文字本身不在代码中)
	public const string MSG_ERROR = "";
	public const string strNoSelect = "";
	public const string strShowNameTuMianJing = "";
	public const string strmenuConceal = "";
	public const string strmenuIntroduction = "";
	public const string strOpticalTitle = "";
	public const string strOpticalName = "";
	public const string strOpticalShow = "";
	public const string strOpticalShow2 = "";
	public const string strOpticalShow3 = "";
	public const string strOpticalNote1 = "";
	public const string strOpticalNote2 = "";
	public const string strOpticalNoteText1 = "";
	public const string strOpticalNoteText2 = "";
	public const string strOpticalPosition = "";
	public const string qOrigin = strOpticalPosition;
	public const string strOpticalPositionX = "";
	public const string strOpticalPositionY = "";
	public const string strOpticalPositionZ = "";
	public const string strOpticalAngle = "";
	public const string qFront = strOpticalAngle;
	public const string strOpticalAngleX = "";
	public const string strOpticalAngleY = "";
	public const string strOpticalSize = "";
	public const string strBLNotePositionX = "";
	public const string strBLNotePositionY = "";
	public const string strBLNotePositionZ = "";
	public const string strBLNoteAngleX = "";
	public const string strBLNoteAngleY = "";
	public const string strBLNoteAngleZ = "";
	public static readonly ZhCn sZhCn = new ZhCn();
	public static LabLanguage labLanguage = new LabLanguage();

	//▼消息框
	public const int MessageBoxType_Quit = 1;

	//▼颜色
	public static Color colorOrange = new Color(1f, 0.6f, 0f, 1f);
	public static Color colorOrangeButton = new Color(1f, 0.6f, 0f, 1f);
	public static Color colorOrangeHighLight = new Color(1f, 0.72f, 0.3f, 1f);

	//▼场景
	public static string currentSceneName = "";
	public static string currentSceneTitleName = "";
	public static string currentSceneNotesName = "";
	public static string currentSceneType = "";
	public static string titleNamePY = "";
	public static string strTitleNameDatas = "";
	public static Dictionary<string, string> scenesDic = LoadDictionary("Languages/Scenes");
	public static AssetBundle astPhy_Velverio_Notes;
	public static bool isCanvasHomeTongBu;
	public static bool isCameraInit;
	public static bool isCameraLocked;
	public static float cameraZ = 0.3f;
	public static LabScene labScene = new LabScene();
	public static LabQJX labQJX = NewLabQJX();
	public static int QJXBtnNO;

	//▼实验物体
	public static List<LabObject> labObjs = new List<LabObject>();
	public static List<TranslateControl> tranCtrls = new List<TranslateControl>();
	public static List<GameObject> Players = new List<GameObject>();
	public static List<GameObject> PlayerControllers = new List<GameObject>();
	public static int ObjNameNO;
	public static LabObject menuLabObject;
	public static string lastSelectedGmeObjName = "";
	public static bool isAlwaysShowShadow;
	public static string strTransFormControlType = "Move";

	//▼属性表单
	public static List<PropertySet> propertySets = new List<PropertySet>();
	public static List<PropertySet> psWorlds = new List<PropertySet>();
	public static Rect rectPropertyRect = new Rect(0, 0, 230, 180);
	public static bool isPropertySetsFormHasBLButton;
	public static bool isPropertySetsFormHasInitButton;
	public static float PropertyContentHeight;
	public static string strNumberRule = "F3";

	//▼鼠标与界面
	public static int mouseState;
	public static float mouseX = -3000000;
	public static float mouseY = -3000000;
	public static bool isMouseCtrlButton;
	public static bool isMouseSelected;
	public static bool isPanelControlDown;
	public static GameObject gmePanelControlDown;
	public static int iShowModalLevel;
	public static bool isHasPanelShowSelected;
	public static bool isShowingDialog;
	public static bool isReSized;
	public static bool isFreeze;
	public static bool isLoading;
	public static string strFocus = "";
	public static float PanelFormScale = 1f;
	public static float PanelFormScaleBase = 1f;
	public static Vector3 canvasMain_Scale = Vector3.one;
	public static float canvasMain_Width;
	public static float canvasMain_Height;
	public static int iPlayStation;
	public static int iEditStation;
	public static string strDebug = "";
	public static string strLoadingMessage = "";

	//▼显示
	public static string typeOf3D = "Normal";
	public static string showModel = "LED";
	public static float EyeDis = 0.03f;
	public static float ChangeLR = 1f;
	public static float widthOf3D = 1920f;
	public static float heightOf3D = 1080f;
	public static bool is3DEnabled;
	public static bool isVREnabled;
	public static int initResolutionWidth;
	public static int initResolutionHeight;
	public static int initWindowsPosX;
	public static int initWindowsPoxY;

	//▼物理
	public static float fTimeScale = 1f;
	public static float fdeltaTime = 0.02f;
	public static float fTimeUpdate;
	public static float standardV;
	public static float standardT;
	public static float standardR;
	public static float standardAP;
	public static float environmentT;
	public static string environmentQiTi = "";

	//▼文件
	public static string strNowFileVersion = "3";
	public static string strCurrentFileName = "";
	public static string strGrade = "";
	public static string str_Application_persistentDataPath = "";

	//▼授权
	public static bool isUnlocked;
	public static bool isNetPassed;
	public static bool isDogFound;
	public static bool isDogOpened;
	public static bool isDogCommon;
	public static string strUserSn = "";
	public static string strUserEmail = "";
	public static string strUserName = "";
	public static string strUserUnitName = "";
	public static string strUserType = "";
	public static string strUserInfo = "";
	public static string strEncryptType = "";
	public static int intUserSnType;
	public static string strDeviceID = "";
	public static string strVersionDate = "2021-07-01";
	public static int iValidCount;
	public static int iDllSize;
	public static string strDllPath = "";

	//▼语言
	public static Dictionary<string, string> languagesDic = new Dictionary<string, string>();
	public static string languageStr = "";
	public static string languageSYJJStr = "";
	public static string languageSYMDStr = "";
	public static string languageSYQCStr = "";
	public static string languageSYBZStr = "";
	public static string languageSYJLStr = "";
	public static string languageSYYLStr = "";
	public static string languageSYJJJudgeStr = "";
	public static string languageSYMDJudgeStr = "";
	public static string languageSYQCJudgeStr = "";
	public static string languageSYBZJudgeStr = "";
	public static string languageSYJLJudgeStr = "";
	public static string languageSYYLJudgeStr = "";

	/// <summary>
	/// Clears what a lab scene leaves behind before the next one loads: the objects, their drag
	/// controls and links, the property form, the mouse state and the scene settings.
	/// </summary>
	public static void Init()
	{
		labObjs.Clear();
		tranCtrls.Clear();
		Players.Clear();
		PlayerControllers.Clear();
		propertySets.Clear();
		psWorlds.Clear();
		labScene = new LabScene();
		labQJX = NewLabQJX();
		ObjNameNO = 0;
		QJXBtnNO = 0;
		menuLabObject = null;
		lastSelectedGmeObjName = "";
		mouseState = 0;
		mouseX = mouseY = -3000000;
		isMouseCtrlButton = false;
		isMouseSelected = false;
		isPanelControlDown = false;
		gmePanelControlDown = null;
		iShowModalLevel = 0;
		isHasPanelShowSelected = false;
		isShowingDialog = false;
		isFreeze = false;
		isLoading = false;
		isCameraInit = false;
		strCurrentFileName = "";
	}

	static LabQJX NewLabQJX()
	{
		LabQJX qjx = new LabQJX();
		qjx.buttons = new List<LabQJX.QJXButton>();
		return qjx;
	}

	//▼子物体查找
	/// <summary>
	/// The first descendant (depth first) whose name is exactly strName, or null.
	/// </summary>
	public static GameObject GetChildGameObjectByName(GameObject gmeParent, string strName)
	{
		foreach (Transform child in gmeParent.transform)
		{
			if (child.name == strName)
				return child.gameObject;
			GameObject found = GetChildGameObjectByName(child.gameObject, strName);
			if (found != null)
				return found;
		}
		return null;
	}

	/// <summary>
	/// The first descendant (depth first) whose name starts with strStart, or null.
	/// </summary>
	public static GameObject GetChildGameObjectStartsWith(GameObject gmeParent, string strStart)
	{
		foreach (Transform child in gmeParent.transform)
		{
			if (child.name.StartsWith(strStart))
				return child.gameObject;
			GameObject found = GetChildGameObjectStartsWith(child.gameObject, strStart);
			if (found != null)
				return found;
		}
		return null;
	}

	/// <summary>
	/// The number of active direct children.
	/// </summary>
	public static int GetChildCount(GameObject gmeParent)
	{
		int count = 0;
		foreach (Transform child in gmeParent.transform)
		{
			if (child.gameObject.activeSelf)
				count++;
		}
		return count;
	}

	/// <summary>
	/// Mode 1: the top of the hierarchy above gmeChild. Mode 2: the highest object at or above
	/// gmeChild that is a lab object, or gmeChild itself when none is.
	/// </summary>
	public static GameObject GetRootGameObjectFormChild(GameObject gmeChild, int mode)
	{
		if (mode == 1)
			return gmeChild.transform.root.gameObject;
		GameObject root = gmeChild;
		for (Transform t = gmeChild.transform; t != null; t = t.parent)
		{
			if (FindLabObjectByGameObject(t.gameObject) != null)
				root = t.gameObject;
		}
		return root;
	}

	/// <summary>
	/// Puts gmeObj and all its descendants on the named layer.
	/// </summary>
	public static void SetChildLayer(GameObject gmeObj, string strLayer)
	{
		gmeObj.layer = LayerMask.NameToLayer(strLayer);
		foreach (Transform child in gmeObj.transform)
		{
			SetChildLayer(child.gameObject, strLayer);
		}
	}

	public static void SetMaterialRenderingMode(Material material, RenderingMode renderingMode)
	{
		if (renderingMode == RenderingMode.Opaque)
		{
			material.SetInt("_SrcBlend", 1);
			material.SetInt("_DstBlend", 0);
			material.SetInt("_ZWrite", 1);
			material.DisableKeyword("_ALPHABLEND_ON");
			material.renderQueue = -1;
		}
		else
		{
			material.SetInt("_SrcBlend", 5);
			material.SetInt("_DstBlend", 10);
			material.SetInt("_ZWrite", 0);
			material.EnableKeyword("_ALPHABLEND_ON");
			material.renderQueue = 3000;
		}
	}

	//▼实验物体查找
	public static LabObject FindLabObjectByName(string strName)
	{
		return labObjs.Find(o => o.name == strName);
	}

	public static LabObject FindLabObjectByNameSW(string strStart)
	{
		return labObjs.Find(o => o.name != null && o.name.StartsWith(strStart));
	}

	public static LabObject FindLabObjectByShowName(string strShowName)
	{
		return labObjs.Find(o => o.showName == strShowName);
	}

	public static LabObject FindLabObjectByGuid(string strGuid)
	{
		return labObjs.Find(o => o.guid == strGuid);
	}

	public static LabObject FindLabObjectByGameObject(GameObject gmeObj)
	{
		if (gmeObj == null)
			return null;
		return labObjs.Find(o => o.gmeObj == gmeObj);
	}

	public static TranslateControl FindTCByGameObject(GameObject gmeObj)
	{
		return tranCtrls.Find(tc => tc.gameObject == gmeObj);
	}

	/// <summary>
	/// Removes the lab object whose scene object has this name, with its drag controls and the
	/// links to and from it, and destroys that scene object.
	/// </summary>
	public static void DeleteLabObject(string strName)
	{
		LabObject labObj = labObjs.Find(o => o.gmeObj != null && o.gmeObj.name == strName);
		if (labObj == null)
			return;
		RemoveLinkTos(labObj);
		foreach (LabObject o in labObjs)
		{
			o.linkedTos.RemoveAll(l => l.guid == labObj.guid);
		}
		tranCtrls.RemoveAll(tc => tc.gameObject == labObj.gmeObj);
		Players.Remove(labObj.gmeObj);
		labObjs.Remove(labObj);
		UnityEngine.Object.Destroy(labObj.gmeObj);
	}

	/// <summary>
	/// Players are the scene objects of the lab objects; PlayerControllers the other objects that
	/// carry a drag control.
	/// </summary>
	public static void UpdatePlayerAndPlayerControl()
	{
		Players.Clear();
		PlayerControllers.Clear();
		foreach (LabObject labObj in labObjs)
		{
			if (labObj.gmeObj != null && !Players.Contains(labObj.gmeObj))
				Players.Add(labObj.gmeObj);
		}
		foreach (TranslateControl tc in tranCtrls)
		{
			if (tc.gameObject != null && !Players.Contains(tc.gameObject) && !PlayerControllers.Contains(tc.gameObject))
				PlayerControllers.Add(tc.gameObject);
		}
	}

	//▼位置与速度限制
	/// <summary>
	/// Keeps the object's position and angles inside its limits: on each axis whose limit type is
	/// 2 the value is clamped between the min and max limit; types 0 and 1 leave it free.
	/// </summary>
	public static void FixPosition(LabObject labObj)
	{
		if (labObj == null || labObj.gmeObj == null)
			return;
		Transform t = labObj.gmeObj.transform;
		Vector3 p = t.position;
		p.x = Limit(p.x, labObj.limitPXType, labObj.limitMinPosition.x, labObj.limitMaxPosition.x);
		p.y = Limit(p.y, labObj.limitPYType, labObj.limitMinPosition.y, labObj.limitMaxPosition.y);
		p.z = Limit(p.z, labObj.limitPZType, labObj.limitMinPosition.z, labObj.limitMaxPosition.z);
		if (p != t.position)
			t.position = p;
		if (labObj.limitEXType == 2 || labObj.limitEYType == 2 || labObj.limitEZType == 2)
		{
			Vector3 e = t.eulerAngles;
			Vector3 e2 = new Vector3(
				LimitAngle(e.x, labObj.limitEXType, labObj.limitMinEulerAngles.x, labObj.limitMaxEulerAngles.x),
				LimitAngle(e.y, labObj.limitEYType, labObj.limitMinEulerAngles.y, labObj.limitMaxEulerAngles.y),
				LimitAngle(e.z, labObj.limitEZType, labObj.limitMinEulerAngles.z, labObj.limitMaxEulerAngles.z));
			if (e2 != e)
				t.eulerAngles = e2;
		}
	}

	/// <summary>
	/// Clamps the rigidbody's velocity and angular velocity the same way FixPosition clamps the
	/// position; an object without a rigidbody is left alone.
	/// </summary>
	public static void FixVelocity(LabObject labObj)
	{
		if (labObj == null || labObj.gmeObj == null)
			return;
		Rigidbody rigidbody = labObj.gmeObj.GetComponent<Rigidbody>();
		if (rigidbody == null)
			return;
		Vector3 v = rigidbody.velocity;
		v.x = Limit(v.x, labObj.limitVXType, labObj.limitMinVelocity.x, labObj.limitMaxVelocity.x);
		v.y = Limit(v.y, labObj.limitVYType, labObj.limitMinVelocity.y, labObj.limitMaxVelocity.y);
		v.z = Limit(v.z, labObj.limitVZType, labObj.limitMinVelocity.z, labObj.limitMaxVelocity.z);
		rigidbody.velocity = v;
		Vector3 av = rigidbody.angularVelocity;
		av.x = Limit(av.x, labObj.limitAVXType, labObj.limitMinAngleVelocity.x, labObj.limitMaxAngleVelocity.x);
		av.y = Limit(av.y, labObj.limitAVYType, labObj.limitMinAngleVelocity.y, labObj.limitMaxAngleVelocity.y);
		av.z = Limit(av.z, labObj.limitAVZType, labObj.limitMinAngleVelocity.z, labObj.limitMaxAngleVelocity.z);
		rigidbody.angularVelocity = av;
	}

	static float Limit(float value, int limitType, float min, float max)
	{
		return limitType == 2 ? Mathf.Clamp(value, min, max) : value;
	}

	static float LimitAngle(float angle, int limitType, float min, float max)
	{
		if (limitType != 2)
			return angle;
		// Euler angles come in 0..360; limits below 0 are compared in -180..180.
		if (min < 0 && angle > 180)
			angle -= 360;
		return Mathf.Clamp(angle, min, max);
	}

	//▼关联
	/// <summary>
	/// Links the object to the nearest link-by point of another object that takes it: the point's
	/// type starts with the link-to point's linkNameSW, the link-to point lies inside the point's
	/// range and the point has room left. A linked object keeps its links until it is dragged or
	/// one of them no longer holds.
	/// </summary>
	public static void UpdateLinkTos(LabObject labObj)
	{
		if (labObj == null || labObj.gmeObj == null)
			return;
		bool isDragging = mouseState == 1 && lastSelectedGmeObjName == labObj.gmeObj.name;
		if (!isDragging && labObj.linkedTos.Count > 0 && labObj.linkedTos.TrueForAll(l => IsHeld(labObj, l)))
			return;
		RemoveLinkTos(labObj);
		foreach (LinkToProperty ltp in labObj.linkToPropertys)
		{
			LabObject best = null;
			LinkByProperty bestLbp = null;
			float bestDistance = float.MaxValue;
			foreach (LabObject o in labObjs)
			{
				if (o == labObj || o.gmeObj == null)
					continue;
				foreach (LinkByProperty lbp in o.linkByPropertys)
				{
					if (!IsLinkable(o, lbp, ltp))
						continue;
					float distance = Vector3.Distance(ltp.position, lbp.position);
					if (distance < bestDistance)
					{
						best = o;
						bestLbp = lbp;
						bestDistance = distance;
					}
				}
			}
			if (best != null)
				AddLink(labObj, best, bestLbp);
		}
	}

	/// <summary>
	/// A link holds while its target and link-by point are there and enabled; the target's reverse
	/// link is put back if RemoveAllLinkeds cleared it.
	/// </summary>
	static bool IsHeld(LabObject labObj, LinkedTo linkedTo)
	{
		LabObject target = FindLabObjectByGuid(linkedTo.guid);
		if (target == null || linkedTo.linkByProperty == null || !linkedTo.linkByProperty.isEnable || !target.linkByPropertys.Contains(linkedTo.linkByProperty))
			return false;
		if (!target.linkedBys.Exists(l => l.linkByGuid == labObj.guid && l.linkNameSW == linkedTo.linkNameSW))
			target.linkedBys.Add(NewLinkedBy(labObj, linkedTo.linkByProperty));
		return true;
	}

	static LinkedBy NewLinkedBy(LabObject labObj, LinkByProperty lbp)
	{
		LinkedBy linkedBy = new LinkedBy();
		linkedBy.linkByGuid = labObj.guid;
		linkedBy.linkNameSW = lbp.linkNameSW;
		linkedBy.linkType = lbp.linkType;
		return linkedBy;
	}

	static bool IsLinkable(LabObject target, LinkByProperty lbp, LinkToProperty ltp)
	{
		if (!lbp.isEnable || lbp.linkType == null || ltp.linkNameSW == null || !lbp.linkType.StartsWith(ltp.linkNameSW))
			return false;
		Vector3 d = ltp.position - lbp.position;
		if (d.x < lbp.rangeMin.x || d.x > lbp.rangeMax.x || d.y < lbp.rangeMin.y || d.y > lbp.rangeMax.y || d.z < lbp.rangeMin.z || d.z > lbp.rangeMax.z)
			return false;
		int count = target.linkedBys.FindAll(l => l.linkNameSW == lbp.linkNameSW).Count;
		return count < lbp.maxLinkCount;
	}

	static void AddLink(LabObject labObj, LabObject target, LinkByProperty lbp)
	{
		LinkedTo linkedTo = new LinkedTo();
		linkedTo.guid = target.guid;
		linkedTo.linkByProperty = lbp;
		linkedTo.linkNameSW = lbp.linkNameSW;
		linkedTo.linkType = lbp.linkType;
		linkedTo.relativePosition = labObj.gmeObj.transform.position - lbp.position;
		labObj.linkedTos.Add(linkedTo);
		target.linkedBys.Add(NewLinkedBy(labObj, lbp));
	}

	static void RemoveLinkTos(LabObject labObj)
	{
		foreach (LinkedTo linkedTo in labObj.linkedTos)
		{
			LabObject target = FindLabObjectByGuid(linkedTo.guid);
			if (target != null)
				target.linkedBys.RemoveAll(l => l.linkByGuid == labObj.guid && l.linkNameSW == linkedTo.linkNameSW);
		}
		labObj.linkedTos.Clear();
	}

	/// <summary>
	/// Forgets the reverse links of every object; AddLinkTos then rebuilds them from the links
	/// each object holds (after a load, or after an object was removed).
	/// </summary>
	public static void RemoveAllLinkeds()
	{
		foreach (LabObject labObj in labObjs)
		{
			labObj.linkedBys.Clear();
		}
	}

	/// <summary>
	/// Joins the object's saved links to the objects they name: each link gets its link-by point
	/// back and the target its reverse link; a link whose target is gone is dropped.
	/// </summary>
	public static void AddLinkTos(LabObject labObj)
	{
		for (int i = labObj.linkedTos.Count - 1; i >= 0; i--)
		{
			LinkedTo linkedTo = labObj.linkedTos[i];
			LabObject target = FindLabObjectByGuid(linkedTo.guid);
			LinkByProperty lbp = target == null ? null : FindLinkByPropertyBylinkNameSW(target, linkedTo.linkNameSW);
			if (lbp == null)
			{
				labObj.linkedTos.RemoveAt(i);
				continue;
			}
			linkedTo.linkByProperty = lbp;
			target.linkedBys.Add(NewLinkedBy(labObj, lbp));
		}
	}

	/// <summary>
	/// Moves the object to where its links hold it: the link-by point plus the kept offset.
	/// </summary>
	public static void FixLinkTosPosition(LabObject labObj)
	{
		if (labObj.gmeObj == null)
			return;
		foreach (LinkedTo linkedTo in labObj.linkedTos)
		{
			if (linkedTo.linkByProperty != null)
				labObj.gmeObj.transform.position = linkedTo.linkByProperty.position + linkedTo.relativePosition;
		}
		labObj.isUpdatedLinkTosPosition = true;
	}

	/// <summary>
	/// Run once a frame for each object after the objects moved: an object linked to another is
	/// first brought to its target's place, so chains of links follow in order.
	/// </summary>
	public static void LateFixedPositionForLink(LabObject labObj)
	{
		if (labObj.isUpdatedLinkTosPosition)
			return;
		labObj.isUpdatedLinkTosPosition = true;
		foreach (LinkedTo linkedTo in labObj.linkedTos)
		{
			LabObject target = FindLabObjectByGuid(linkedTo.guid);
			if (target != null)
				LateFixedPositionForLink(target);
		}
		FixLinkTosPosition(labObj);
	}

	public static LinkedTo FindLinkedToByType(LabObject labObj, string strType)
	{
		return labObj.linkedTos.Find(l => l.linkType == strType);
	}

	public static LinkByProperty FindLinkByPropertyBylinkNameSW(LabObject labObj, string strLinkNameSW)
	{
		return labObj.linkByPropertys.Find(l => l.linkNameSW == strLinkNameSW);
	}

	/// <summary>
	/// Lets the object stand on the desk box (_TCBoxA_S) of scenes that have one: a link-to point
	/// of the box's type, at the object's position.
	/// </summary>
	public static void AddTCBoxA(LabObject labObj, string strType)
	{
		if (!labScene.isTCBoxA)
			return;
		LinkToProperty linkToProperty = new LinkToProperty();
		linkToProperty.linkNameSW = "DrBindFrBarJoint";
		linkToProperty.linkType = strType;
		linkToProperty.position = labObj.position0;
		labObj.linkToPropertys.Add(linkToProperty);
	}

	/// <summary>
	/// Pushes apart, in x and z, the objects that keep apart (isSeparateXZ) and stand closer than
	/// 5 cm, the later one moving away from the earlier.
	/// </summary>
	public static void SeparateGmeObjXZ()
	{
		for (int i = 0; i < labObjs.Count; i++)
		{
			for (int j = i + 1; j < labObjs.Count; j++)
			{
				LabObject a = labObjs[i], b = labObjs[j];
				if (!a.isSeparateXZ || !b.isSeparateXZ || a.gmeObj == null || b.gmeObj == null)
					continue;
				Vector3 d = b.gmeObj.transform.position - a.gmeObj.transform.position;
				d.y = 0;
				if (d.magnitude >= 0.05f)
					continue;
				Vector3 dir = d.magnitude > 0 ? d.normalized : Vector3.right;
				b.gmeObj.transform.position += dir * (0.05f - d.magnitude);
				FixPosition(b);
			}
		}
	}

	//▼存取
	public static void SaveVector2(BinaryWriter bw, Vector2 v)
	{
		bw.Write(v.x);
		bw.Write(v.y);
	}

	public static void LoadVector2(BinaryReader br, out Vector2 v)
	{
		v.x = br.ReadSingle();
		v.y = br.ReadSingle();
	}

	public static void SaveVector3(BinaryWriter bw, Vector3 v)
	{
		bw.Write(v.x);
		bw.Write(v.y);
		bw.Write(v.z);
	}

	public static void LoadVector3(BinaryReader br, out Vector3 v)
	{
		v.x = br.ReadSingle();
		v.y = br.ReadSingle();
		v.z = br.ReadSingle();
	}

	public static void SaveColor(BinaryWriter bw, Color c)
	{
		bw.Write(c.r);
		bw.Write(c.g);
		bw.Write(c.b);
		bw.Write(c.a);
	}

	public static void LoadColor(BinaryReader br, out Color c)
	{
		c.r = br.ReadSingle();
		c.g = br.ReadSingle();
		c.b = br.ReadSingle();
		c.a = br.ReadSingle();
	}

	public static void CopyVector2(out Vector2 to, Vector2 from)
	{
		to = new Vector2(from.x, from.y);
	}

	public static void CopyVector3(out Vector3 to, Vector3 from)
	{
		to = new Vector3(from.x, from.y, from.z);
	}

	public static void CopyColor(out Color to, Color from)
	{
		to = new Color(from.r, from.g, from.b, from.a);
	}

	//▼消息框
	/// <summary>
	/// Shows a message box (_MessageBox_S) on the canvas: iType 0 info, 1 warning, 2 error. Its
	/// Exit button closes it, and closing gives the focus back to inputField.
	/// </summary>
	public static void ShowMessageBox(string strTitle, string strMessage, int iType, InputField inputField = null)
	{
		_MessageBox_S messageBox = CreateMessageBox("MessageBox", strTitle, strMessage, iType, inputField);
		messageBox.transform.Find("Exit").GetComponent<Button>().onClick.AddListener(messageBox.ExitTiShi);
	}

	/// <summary>
	/// Shows the message box named "Notice". With MessageBoxType_Quit it cannot be closed: its
	/// Exit button is left for the caller to wire (to quit); otherwise Exit closes it.
	/// </summary>
	public static void ShowMessageBoxForClose(string strMessage, int iBoxType, int iType, InputField inputField)
	{
		_MessageBox_S messageBox = CreateMessageBox("Notice", "", strMessage, iType, inputField);
		if (iBoxType != MessageBoxType_Quit)
			messageBox.transform.Find("Exit").GetComponent<Button>().onClick.AddListener(messageBox.ExitTiShi);
	}

	static _MessageBox_S CreateMessageBox(string strName, string strTitle, string strMessage, int iType, InputField inputField)
	{
		GameObject gmeBox = new GameObject(strName);
		gmeBox.AddComponent<RectTransform>();
		GameObject gmeCanvas = GameObject.Find("CanvasMain");
		if (gmeCanvas != null)
			gmeBox.transform.SetParent(gmeCanvas.transform, false);
		_MessageBox_S messageBox = gmeBox.AddComponent<_MessageBox_S>();
		messageBox.iType = iType;
		messageBox.inputField = inputField;
		messageBox.gmeTitle = CreateBoxChild(gmeBox, "Title");
		messageBox.gmeTitle.AddComponent<Text>().text = strTitle;
		messageBox.gmeMessage = CreateBoxChild(gmeBox, "Message");
		messageBox.gmeMessage.AddComponent<Text>().text = strMessage;
		messageBox.gmeImageTiShi = CreateBoxChild(gmeBox, "ImageTiShi");
		messageBox.gmeImageTiShi.AddComponent<Image>();
		messageBox.gmeImageTiShi.SetActive(iType == 0);
		messageBox.gmeImageJingGao = CreateBoxChild(gmeBox, "ImageJingGao");
		messageBox.gmeImageJingGao.AddComponent<Image>();
		messageBox.gmeImageJingGao.SetActive(iType != 0);
		CreateBoxChild(gmeBox, "Exit").AddComponent<Button>();
		return messageBox;
	}

	static GameObject CreateBoxChild(GameObject gmeBox, string strName)
	{
		GameObject gmeChild = new GameObject(strName);
		gmeChild.AddComponent<RectTransform>();
		gmeChild.transform.SetParent(gmeBox.transform, false);
		return gmeChild;
	}

	//▼语言
	/// <summary>
	/// Fills languagesDic for the scene from the TextAssets Languages/Common and
	/// Languages/&lt;scene&gt; (with the language suffix languageStr): one "key=text" a line, "\n"
	/// standing for a line break.
	/// </summary>
	public static void LoadLanguages(string sceneName)
	{
		languagesDic.Clear();
		AddLines(languagesDic, "Languages/Common" + languageStr);
		AddLines(languagesDic, "Languages/" + sceneName + languageStr);
	}

	/// <summary>
	/// scenesDic: the languagesDic key of each scene's title, from the TextAsset Languages/Scenes.
	/// </summary>
	static Dictionary<string, string> LoadDictionary(string path)
	{
		Dictionary<string, string> dic = new Dictionary<string, string>();
		AddLines(dic, path);
		return dic;
	}

	static void AddLines(Dictionary<string, string> dic, string path)
	{
		TextAsset textAsset = Resources.Load(path) as TextAsset;
		if (textAsset == null)
			return;
		foreach (string line in textAsset.text.Split('\n'))
		{
			int i = line.IndexOf('=');
			if (i <= 0)
				continue;
			dic[line.Substring(0, i).Replace("\\n", "\n")] = line.Substring(i + 1).TrimEnd('\r').Replace("\\n", "\n");
		}
	}

	/// <summary>
	/// Marks a string kept as written; the text is the argument itself.
	/// </summary>
	public static string XorStr(string str)
	{
		return str;
	}

	//▼场景与屏幕
	public static void FunLoadScene(string sceneName)
	{
		Init();
		SceneManager.LoadScene(sceneName);
	}

	/// <summary>
	/// An activation code handed in by an embedding host (Windows); no code is accepted here, so
	/// the lab stays locked.
	/// </summary>
	public static void FunAW(string parameter, Camera camera)
	{
		Debug.Log("Activation refused");
	}

	/// <summary>
	/// The Android form of FunAW; it refuses too.
	/// </summary>
	public static void FunAA(string parameter)
	{
		Debug.Log("Activation refused");
	}

	/// <summary>
	/// Counts the clicks in the bottom-left corner of the screen; any other click resets the count.
	/// </summary>
	public static void ScreenOperater()
	{
		iValidCount++;
	}

	/// <summary>
	/// Saves the finished frame as a PNG file.
	/// </summary>
	public static IEnumerator getScreenTexture(string file)
	{
		yield return new WaitForEndOfFrame();
		Texture2D texture = new Texture2D(Screen.width, Screen.height, TextureFormat.RGB24, true);
		texture.ReadPixels(new Rect(0f, 0f, Screen.width, Screen.height), 0, 0, false);
		texture.Apply();
		File.WriteAllBytes(file, texture.EncodeToPNG());
	}

	//▼嵌套类型
	/// <summary>
	/// How a drag moves an object: 0 free at its depth, 1 on the control plane within min..max
	/// (local), 2 and 3 along the line lineBegin..lineEnd (3 the segment only).
	/// </summary>
	public class TranslateControl
	{
		public GameObject gameObject;
		public int type;
		public bool isCheckMinMax;
		public bool isLocal;
		public Vector3 lineBegin;
		public Vector3 lineEnd;
		public Vector3 position;
		public Vector3 rotate;
		public Vector3 min;
		public Vector3 max;

		public void Save(BinaryWriter bw)
		{
			bw.Write(type);
			bw.Write(isCheckMinMax);
			bw.Write(isLocal);
			SaveVector3(bw, lineBegin);
			SaveVector3(bw, lineEnd);
			SaveVector3(bw, position);
			SaveVector3(bw, rotate);
			SaveVector3(bw, min);
			SaveVector3(bw, max);
		}

		public void Load(BinaryReader br)
		{
			type = br.ReadInt32();
			isCheckMinMax = br.ReadBoolean();
			isLocal = br.ReadBoolean();
			LoadVector3(br, out lineBegin);
			LoadVector3(br, out lineEnd);
			LoadVector3(br, out position);
			LoadVector3(br, out rotate);
			LoadVector3(br, out min);
			LoadVector3(br, out max);
		}
	}

	public static class TranCtrlEnumType
	{
		public const int Component = 2;
	}

	/// <summary>
	/// A point of an object that others link to: those whose link-to point names a prefix of
	/// linkType and lies within rangeMin..rangeMax of position, at most maxLinkCount of them.
	/// </summary>
	public class LinkByProperty
	{
		public string linkNameSW = "";
		public string linkType = "";
		public Vector3 position;
		public Vector3 rangeMin;
		public Vector3 rangeMax;
		public int maxLinkCount = 1;
		public bool isEnable = true;

		public void Save(BinaryWriter bw)
		{
			bw.Write(linkNameSW);
			bw.Write(linkType);
			SaveVector3(bw, position);
			SaveVector3(bw, rangeMin);
			SaveVector3(bw, rangeMax);
			bw.Write(maxLinkCount);
			bw.Write(isEnable);
		}

		public void Load(BinaryReader br)
		{
			linkNameSW = br.ReadString();
			linkType = br.ReadString();
			LoadVector3(br, out position);
			LoadVector3(br, out rangeMin);
			LoadVector3(br, out rangeMax);
			maxLinkCount = br.ReadInt32();
			isEnable = br.ReadBoolean();
		}
	}

	/// <summary>
	/// A point of an object by which it links to another object's LinkByProperty.
	/// </summary>
	public class LinkToProperty
	{
		public string linkNameSW = "";
		public string linkType = "";
		public Vector3 position;
		public Vector3 rangeMin;
		public Vector3 rangeMax;
		public int xRevType;
		public int yRevType;
		public int zRevType;
		public int ryRevType;
		public float ry;

		public void Save(BinaryWriter bw)
		{
			bw.Write(linkNameSW);
			bw.Write(linkType);
			SaveVector3(bw, position);
			SaveVector3(bw, rangeMin);
			SaveVector3(bw, rangeMax);
			bw.Write(xRevType);
			bw.Write(yRevType);
			bw.Write(zRevType);
			bw.Write(ryRevType);
			bw.Write(ry);
		}

		public void Load(BinaryReader br)
		{
			linkNameSW = br.ReadString();
			linkType = br.ReadString();
			LoadVector3(br, out position);
			LoadVector3(br, out rangeMin);
			LoadVector3(br, out rangeMax);
			xRevType = br.ReadInt32();
			yRevType = br.ReadInt32();
			zRevType = br.ReadInt32();
			ryRevType = br.ReadInt32();
			ry = br.ReadSingle();
		}
	}

	/// <summary>
	/// A link held by the linked object: the target's guid and link-by point (by its linkNameSW),
	/// and the object's offset from that point.
	/// </summary>
	public class LinkedTo
	{
		public string guid = "";
		public LinkByProperty linkByProperty;
		public string linkNameSW = "";
		public string linkType = "";
		public Vector3 relativePosition;

		public void Save(BinaryWriter bw)
		{
			bw.Write(guid);
			bw.Write(linkNameSW);
			bw.Write(linkType);
			SaveVector3(bw, relativePosition);
		}

		public void Load(BinaryReader br)
		{
			guid = br.ReadString();
			linkNameSW = br.ReadString();
			linkType = br.ReadString();
			LoadVector3(br, out relativePosition);
		}
	}

	/// <summary>
	/// The reverse of a LinkedTo, held by the target: the guid of the object linked by it.
	/// </summary>
	public class LinkedBy
	{
		public string linkByGuid = "";
		public string linkNameSW = "";
		public string linkType = "";

		public void Save(BinaryWriter bw)
		{
			bw.Write(linkByGuid);
			bw.Write(linkNameSW);
			bw.Write(linkType);
		}

		public void Load(BinaryReader br)
		{
			linkByGuid = br.ReadString();
			linkNameSW = br.ReadString();
			linkType = br.ReadString();
		}
	}

	public static class MouseState
	{
		public const int FreeMove = 0;
		public const int MoveSkeleton = 1;
	}

	public enum MOUSE_STATE
	{
		IDLE = 0
	}

	public enum LAYER_OBJ
	{
		Default = 0,
		DragCube = 8
	}

	public enum RenderingMode
	{
		Opaque,
		Transparent
	}

	/// <summary>
	/// The scene's title, set in the inspector, read in place of currentSceneTitleName.
	/// </summary>
	public class titleCorrType : MonoBehaviour
	{
		public string titleCorr;
	}

	/// <summary>
	/// The Resources path of the scene's notes, set in the inspector.
	/// </summary>
	public class notesCorrType : MonoBehaviour
	{
		public string notesCorr;
	}

	public static class LabMotion
	{
	}

	/// <summary>
	/// Texts looked up by number.
	/// </summary>
	public class ZhCn
	{
		public string this[int n] { get { return TextTable.TextLookup.Get(n); } }
	}

	/// <summary>
	/// Labels of the object menus and property forms.
	/// </summary>
	public class LabLanguage
	{
		public ContA contA = new ContA();
		public ContC contC = new ContC();

		public class ContA
		{
			public string localOhjName = "", localObjCanRigid = "", localObjSetting = "";
		}

		public class ContC
		{
			public string POSX = "", POSY = "", POSZ = "", POSXM = "", POSYM = "", POSZM = "";
			public string ROTX = "", ROTY = "", ROTZ = "", ROTXM = "", ROTYM = "", ROTZM = "";
			public string PSName = "", PSNameTitle = "", PSColor = "", PSRPitch = "", PSRProll = "", PSRRaw = "";
		}
	}
}
