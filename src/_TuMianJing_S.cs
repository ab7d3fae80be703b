/*
 * Builds a lab instrument whose two meshes are bent around a draggable handle object, and
 * registers it with the Lab3D framework so that menus, property panels and programs can edit it.
 * Awake finds the named children, caches the meshes and their vertex arrays, measures the handle's
 * starting distance and builds the shared LabObjectOptics record. Start restores the handle and
 * the pose from that record and adds six position and angle variables to LabProgram.BLs. Each
 * frame Update copies the live transform back into the record and restyles the object when the
 * main camera switches between orthographic and perspective. LateUpdate runs SetMesh while the
 * handle is dragged and saves the handle position on release. SetPropertyPanel and
 * ApplyPropertyPanel share the record through a list read back by position, so the two must stay
 * in step.
 */
using UnityEngine;

public class _TuMianJing_S : MonoBehaviour {
	
	public GameObject Gam;
	/// <summary>
	/// Meshes come from MeshFilter.mesh, so SetMesh edits this object's own mesh copies; the vertex
	/// arrays are working copies that SetMesh rewrites in place and then assigns back.
	/// </summary>
	private Mesh mesh_QuMian, mesh_Bei;
	private Vector3[] vertices_QuMian, vertices_Bei;
	private GameObject point_QuMian, point_Bei;
	/// <summary>
	/// World-space distance from QLZX to vertex 0 of Jing_q. The record keeps it times 100 in
	/// floatDates[0], so 0.3 is stored as 30 and Start divides by 100 to get 0.3 back.
	/// </summary>
	public float dis_QuMian;
	/// <summary>
	/// Radius used for Bei's vertices; SetMesh recomputes it on every call from Bei's vertex 0 and
	/// never stores it in the record.
	/// </summary>
	private float dis_Bei;
	/// <summary>
	/// Scratch offsets from QLZX to a vertex, reused for every vertex inside SetMesh.
	/// </summary>
	private Vector3 XL_QuMian, XL_Bei;

	public GameObject QLZX;
	private GameObject F,ZhuZhou,Jing_q,Bei,BeiCollider,Side,Side_2D;

	/// <summary>
	/// ScaleBool is latched true by a trigger press on QLZX and cleared on release; while it is
	/// true, LateUpdate reshapes the meshes every frame.
	/// </summary>
	private bool ScaleBool,Is2D,Is3D;
	/// <summary>
	/// Record shared with Lab3D. It is created in Awake, and every other method dereferences it, so
	/// none of them may run before Awake.
	/// </summary>
	private LabObjectOptics labObj;
    private TCControler TC;

	void Awake () {
        // Children are looked up by name through Lab3D; if any child is missing, the field stays
        // null and the GetComponent and SetActive calls below fail.
        Jing_q = Lab3D.GetChildGameObjectStartsWith (gameObject, "Jing_q");
		Bei = Lab3D.GetChildGameObjectStartsWith (gameObject, "Bei");
		BeiCollider = Lab3D.GetChildGameObjectStartsWith (gameObject, "BeiCollider");
		Side = Lab3D.GetChildGameObjectStartsWith (gameObject, "Side");
        Side_2D = Lab3D.GetChildGameObjectStartsWith(gameObject, "Side_2D");
		point_QuMian =	Lab3D.GetChildGameObjectStartsWith (gameObject, "point_QuMian");
		point_Bei =	Lab3D.GetChildGameObjectStartsWith (gameObject, "point_Bei");
		QLZX = Lab3D.GetChildGameObjectStartsWith (gameObject, "QLZX");
		F = Lab3D.GetChildGameObjectStartsWith (gameObject, "F");
		ZhuZhou = Lab3D.GetChildGameObjectStartsWith (gameObject, "ZhuZhou");

		mesh_QuMian = Jing_q.GetComponent<MeshFilter>().mesh;
		vertices_QuMian = mesh_QuMian.vertices;

		mesh_Bei = Bei.GetComponent<MeshFilter>().mesh;
		vertices_Bei = mesh_Bei.vertices;

		// Measured in world space before any reshaping: with QLZX at the origin and vertex 0 at
		// world (0.3,0,0) this gives 0.3.
		dis_QuMian = Vector3.Distance(QLZX.transform.position, Jing_q.transform.TransformPoint(vertices_QuMian[0]));

        //	定义 =====================================================================================
        //	▼参数设定=========
		labObj	=	new	LabObjectOptics();		//必须，标明仪器对象类型，不要缺少前面的 labObj
		//▼赋属性值==============	
		labObj.gmeObj				=	this.gameObject;
		// Post-increment: if ObjNameNO is 3, the object name ends in 3 and the counter becomes 4,
		// so the show name below starts from 4.
		gameObject.name				=	Lab3D.strObjNameTuMianJing + Lab3D.ObjNameNO++;
		labObj.name					=	gameObject.name;
		int iNameNO = 0;
		labObj.showName				=	Lab3D.strShowNameTuMianJing + (Lab3D.ObjNameNO + iNameNO);
		// When another record already has the same show name, iNameNO grows by one and i = -1
		// restarts the scan from the first record, so the final name clashes with none. This
		// record is not yet in the list, since it is added at the end of Awake.
		for(int i=0;i<Lab3D.labObjs.Count;i++){if(Lab3D.labObjs[i]!=labObj && labObj.showName==Lab3D.labObjs[i].showName){iNameNO++;labObj.showName = Lab3D.strShowNameTuMianJing + (Lab3D.ObjNameNO + iNameNO);i=-1;}}		
		labObj.parentName			=	"";						//可选（仅用于在Lab场景编辑器Lab_Setup中拖拉仪器预制件时记录父物体名用于描述对象）
		labObj.prefabName			=	"Lab_TuMianJing";	//可选（仅用于在Lab场景编辑器Lab_Setup中拖拉仪器预制件时记录预制件名用于描述对象）
		labObj.type					=	Lab3D.strToolSet4;							//必须
		labObj.iSelectOrder			=	1;
		labObj.position0=	transform.position;						//必须，初始位置
		labObj.eulerAngles0	=	transform.eulerAngles;				//必须，初始角度
		labObj.scale0				=	transform.localScale;					//可选，初始缩放大小
		labObj.isCastShadows		=	true;
        labObj.isRigidbody = false;
		//坐标按钮中的拖拉条色X/Y/Z项类型号=0为无，=2为输入框
        if (Camera.main.orthographic)
        {
			labObj.limitPXType			=	0;
			labObj.limitPYType			=	0;
			labObj.limitPZType			=	0;
            Is3D = true;
            Side.SetActive(false);
            Side_2D.SetActive(true);
            Bei.GetComponent<MeshRenderer>().material.color = new Color(0.39215687f, 0.39215687f, 0.39215687f, 0.39215687f);
        }
        else
        {
			// Perspective mode uses input-box position fields, shows Side and gives Bei an opaque
			// colour; Is2D lets Update catch a later switch to orthographic.
			labObj.limitPXType			=	2;
			labObj.limitPYType			=	2;
			labObj.limitPZType			=	2;
            Is2D = true;
            Side.SetActive(true);
            Side_2D.SetActive(false);
            Bei.GetComponent<MeshRenderer>().material.color = new Color(0.5882353f, 0.5882353f, 0.5882353f, 1);
        }
		// Allowed positions are the desktop bounds pulled inward on each side, with the larger
		// 2.1058 offset at the bottom of y.
		labObj.limitMinPosition = new Vector3 (Lab3D.labScene.desktopMin.x + 1f,Lab3D.labScene.desktopMin.y + 2.1058f, 
												Lab3D.labScene.desktopMin.z + 1.25f);
		labObj.limitMaxPosition = new Vector3 (Lab3D.labScene.desktopMax.x - 1f, Lab3D.labScene.desktopMax.y - 1f,
												Lab3D.labScene.desktopMax.z - 1.25f);
		labObj.limitEXType			=	0;
		labObj.limitEYType			=	0;
		labObj.limitEZType			=	0;

		// Slot 0 of each list is fixed: optVector3Dates[0] is QLZX's local position and
		// floatDates[0] is the distance times 100. Start, LateUpdate and SetMesh read and write
		// these same slots.
		labObj.optVector3Dates.Add(QLZX.transform.localPosition);
		labObj.floatDates.Add (dis_QuMian*100f);

        // The three flags, in order, drive the active state of QLZX, F and ZhuZhou in
        // PreparObjDatasForRun and are the three checkboxes in the property panel.
        labObj.optBoolDates.Add(true);
        labObj.optBoolDates.Add(true);
		labObj.optBoolDates.Add(true);

		// Start values snapshot the current pose; scale y goes to dWidth0 and z to dHeight0,
		// matching the order PreparObjDatasForRun uses to rebuild localScale.
		labObj.x0 = gameObject.transform.position.x;
		labObj.y0 = gameObject.transform.position.y;
		labObj.z0 = gameObject.transform.position.z;
		labObj.rx0 = gameObject.transform.eulerAngles.x;
		labObj.ry0 = gameObject.transform.eulerAngles.y;
		labObj.rz0 = gameObject.transform.eulerAngles.z;
		labObj.dLength0 = gameObject.transform.localScale.x;
		labObj.dWidth0 = gameObject.transform.localScale.y;
		labObj.dHeight0 = gameObject.transform.localScale.z;

		labObj.isMenuEnable			=	true;					//可选，需要时设置

        // Menu with two entries; both use state 2, which the existing comments describe as
        // inactive buttons.
        labObj.labMenu					=	new LabMenu();									//必须，标明菜单类型，不要缺少前面的 labObj.labMenu
		labObj.labMenu.menuPosition		=	new	Vector3(0,0,0);	//可选（目前无效），菜单中心点相对本仪器参考点的偏移
		labObj.labMenu.iCount			=	2;				//必须，菜单按钮的数目
        labObj.labMenu.strMenu			=	new string[2];											//必须，菜单按钮文字
		labObj.labMenu.iMenuState		=	new int[2];
		labObj.labMenu.isShowing		=	false;				//必须，true菜单是显示的false菜单是隐藏的
		labObj.labMenu.strMenu[0]		=	Lab3D.strmenuConceal;								//必须，菜单第0项按钮文字
		labObj.labMenu.iMenuState[0]		=	2;			//（有效选项0~2）0=表示菜单按钮是激活的且处于按下状态；1=按钮是敏感的（可执行的）没有按下；2=表示普通按钮无效
        labObj.labMenu.strMenu[1]		=	Lab3D.strmenuIntroduction;						//必须，菜单第1项按钮文字
		labObj.labMenu.iMenuState[1]		=	2;			//（有效选项0~2）0=表示菜单按钮是激活的且处于按下状态；1=按钮是敏感的（可执行的）没有按下；2=表示普通按钮无效
		labObj.settingDialogName		=	Lab3D.strleftMenuSettingDialog2;					//必须，弹出式菜单时的对话框的名称

		// Added only after every field is filled, so the name scan above never compares the record
		// with itself.
		Lab3D.labObjs.Add(labObj);//必须
		//▲赋属性值==============		
		//	定义	=====================================================================================
	
	}

	void Start () {
        //	前处理 =====================================================================================
        QLZX.transform.localPosition = labObj.optVector3Dates [0];
		dis_QuMian = labObj.floatDates [0]/100;
		// Must precede the BL entries: it copies x0 to x and the other start values likewise, and
		// the entries below take their initial text from x, y, z, rx, ry and rz.
		PreparObjDatasForRun();
        // Six variables (position X, Y, Z and angle X, Y, Z) are added, each named by prefixing
        // the show name, with the initial value also used as the current value.
        LabProgram.BL bl;
		//▼程序BL参数初始化
		bl = new LabProgram.BL();											//必须
		bl.strType				= "";										//可选
		bl.name					= labObj.showName+Lab3D.strBLNamePositionX;	//必须（物体必须有变量都要加入到程序BL表格中，以实现用户对参数的修改）
		bl.strNote				= Lab3D.strBLNotePositionX;
		bl.strInitValue			= labObj.x.ToString();						//必须，注意数值类型必须转换为字符型，如果用到数值再在用float转换成数值类型
		bl.strValue				= bl.strInitValue;							//必须，用于参数面板中输入框中的值显示和各个参数的输入值
		LabProgram.BLs.Add(bl);												//必须
		
		bl = new LabProgram.BL();
		bl.strType				= "";
		bl.name					= labObj.showName+Lab3D.strBLNamePositionY;
		bl.strNote				= Lab3D.strBLNotePositionY;
		bl.strInitValue			= labObj.y.ToString();						//必须，注意数值类型必须转换为字符型，如果用到数值再在用float转换成数值类型
		bl.strValue				= bl.strInitValue;							//必须，用于参数面板中输入框中的值显示和各个参数的输入值
		LabProgram.BLs.Add(bl);												//必须
		
		bl = new LabProgram.BL();
		bl.strType				= "";
		bl.name					= labObj.showName+Lab3D.strBLNamePositionZ;
		bl.strNote				= Lab3D.strBLNotePositionZ;
		bl.strInitValue			= labObj.z.ToString();						//必须，注意数值类型必须转换为字符型，如果用到数值再在用float转换成数值类型
		bl.strValue				= bl.strInitValue;							//必须，用于参数面板中输入框中的值显示和各个参数的输入值
		LabProgram.BLs.Add(bl);												//必须
		
		bl = new LabProgram.BL();
		bl.strType				= "";
		bl.name					= labObj.showName+Lab3D.strBLNameAngleX;
		bl.strNote				= Lab3D.strBLNoteAngleX;
		bl.strInitValue			= labObj.rx.ToString();						//必须，注意数值类型必须转换为字符型，如果用到数值再在用float转换成数值类型
		bl.strValue				= bl.strInitValue;							//必须，用于参数面板中输入框中的值显示和各个参数的输入值
		LabProgram.BLs.Add(bl);												//必须
		
		bl = new LabProgram.BL();
		bl.strType				= "";
		bl.name					= labObj.showName+Lab3D.strBLNameAngleY;
		bl.strNote				= Lab3D.strBLNoteAngleY;
		bl.strInitValue			= labObj.ry.ToString();						//必须，注意数值类型必须转换为字符型，如果用到数值再在用float转换成数值类型
		bl.strValue				= bl.strInitValue;							//必须，用于参数面板中输入框中的值显示和各个参数的输入值
		LabProgram.BLs.Add(bl);												//必须

		bl = new LabProgram.BL();
		bl.strType				= "";
		bl.name					= labObj.showName+Lab3D.strBLNameAngleZ;
		bl.strNote				= Lab3D.strBLNoteAngleZ;
		bl.strInitValue			= labObj.rz.ToString();						//必须，注意数值类型必须转换为字符型，如果用到数值再在用float转换成数值类型
		bl.strValue				= bl.strInitValue;							//必须，用于参数面板中输入框中的值显示和各个参数的输入值
		LabProgram.BLs.Add(bl);												//必须

		//	前处理	=====================================================================================
	}
        //	唤醒 update	循环=====================================================================================
    void Update () {
        //	▼运行时	循环=========
        DealObjDatasInUpdate_RuningAndPause();				//必须

        // Is2D and Is3D only mark that the camera mode has changed, so the look is set once per
        // switch and not every frame. Awake sets the flag for the first switch away from the
        // starting mode.
        if (Camera.main.orthographic)
        {
            if (Is2D)
            {
                labObj.limitPXType = 0;
                labObj.limitPYType = 0;
                labObj.limitPZType = 0;
                Is3D = true;
                Is2D = false;
                Side.SetActive(false);
                Side_2D.SetActive(true);
                Bei.GetComponent<MeshRenderer>().material.color = new Color(0.39215687f, 0.39215687f, 0.39215687f, 0.39215687f);
            }
        }
        else
        {
            if (Is3D)
            {
                labObj.limitPXType = 2;
                labObj.limitPYType = 2;
                labObj.limitPZType = 2;
                Is3D = false;
                Is2D = true;
                Side.SetActive(true);
                Side_2D.SetActive(false);
                Bei.GetComponent<MeshRenderer>().material.color = new Color(0.5882353f, 0.5882353f, 0.5882353f, 1);
            }
        }
        // Runs every frame after the mode block, so it sees the limit types that block has just
        // set.
        Lab3D.FixPosition(labObj);

		//▲运行时	循环=========
	}
		
	void LateUpdate () {
		// The latch is set only when the trigger press this frame targets QLZX; dragging anything
		// else leaves ScaleBool unchanged.
		if (ShowLine.TriggerPressedThisFrame)
			if (ShowLine.UseObj == QLZX)
				ScaleBool = true;
		// While latched, the meshes follow the handle on every frame. Mouse button 0 release is
		// checked first, and the VR trigger release is consulted only when IsVR is set and the
		// mouse was not released.
		if (ScaleBool == true) {
			SetMesh ();
			if (Input.GetMouseButtonUp (0)) {
				// Turning off the handle's TCControler on release stops further dragging until
				// something enables it again.
				QLZX.GetComponent<TCControler> ().enabled = false;
				// The local position is stored here, matching how Start writes slot 0 back.
				labObj.optVector3Dates [0] = QLZX.transform.localPosition;
				ScaleBool = false;
			} else if (CameraMain_S.IsVR) {
				if (ShowLine.TriggerReleasedThisFrame) {
					QLZX.GetComponent<TCControler> ().enabled = false;
					labObj.optVector3Dates [0] = QLZX.transform.localPosition;
					ScaleBool = false;
				}
			}
		}
	}
		

	//▲	唤醒 update	循环=====================================================================================
	//方法=====================================================================================
	//▼initial=========
	public virtual void PreparObjDatasForRun()
	{		
		// Copies each start value into its working value, then applies position, angles and scale
		// to the transform; ApplyPropertyPanel relies on this to show edited values.
		labObj.x = labObj.x0;
		labObj.y = labObj.y0;
		labObj.z = labObj.z0;
		labObj.rx = labObj.rx0;
		labObj.ry = labObj.ry0;
		labObj.rz = labObj.rz0;
		labObj.dLength = labObj.dLength0;
		labObj.dHeight = labObj.dHeight0;
		labObj.dWidth = labObj.dWidth0;
		gameObject.transform.position 		= new Vector3 ((float)labObj.x, (float)labObj.y, (float)labObj.z);
		gameObject.transform.eulerAngles = new Vector3 ((float)labObj.rx, (float)labObj.ry, (float)labObj.rz);
		gameObject.transform.localScale = new Vector3 ((float)labObj.dLength, (float)labObj.dWidth, (float)labObj.dHeight);
		// Index order must match Awake's three flags and ApplyPropertyPanel's writes.
		QLZX.SetActive (labObj.optBoolDates[0]);
		F.SetActive (labObj.optBoolDates[1]);
        ZhuZhou.SetActive (labObj.optBoolDates[2]);

	}
	//▼update界面中始终更新	=========
	public virtual void DealObjDatasInUpdate_RuningAndPause()
	{	
		// Called every Update, so the start values always mirror the live transform, and a later
		// PreparObjDatasForRun restores the last observed pose rather than the one from Awake.
		labObj.x0 = gameObject.transform.position.x;
		labObj.y0 = gameObject.transform.position.y;
		labObj.z0 = gameObject.transform.position.z;
		labObj.rx0 = gameObject.transform.eulerAngles.x;
		labObj.ry0 = gameObject.transform.eulerAngles.y;
		labObj.rz0 = gameObject.transform.eulerAngles.z;
		labObj.dLength0 = gameObject.transform.localScale.x;
		labObj.dWidth0 = gameObject.transform.localScale.y;
		labObj.dHeight0 = gameObject.transform.localScale.z;
	}
	//▼属性按钮按下时	=========
	void SetPropertyPanel()
	{
		// The shared list is rebuilt from empty; each Add fixes an index that ApplyPropertyPanel
		// reads back by position, with the title label at index 0.
		Lab3D.propertySets.Clear();
		//▼参数页面的布局宽度等参数---------------------------
		Lab3D.rectPropertyRect = new Rect(0, 0, 450, 256); //必须，rect属性窗口大小
		Lab3D.PropertyContentHeight = 200; //必须，决定参数显示页中内容的高度
		//       不显示“初始化”按钮
		Lab3D.isPropertySetsFormHasInitButton = false;
		//       不显示“预演”按钮
		Lab3D.isPropertySetsFormHasBLButton = false;
		//---------------------------------------------------------

		PropertySet propertySet;
		//▼列物体的属性窗口的属性类型---------------------------
		propertySet				=	new PropertySet(); //必须
		propertySet.strName		=	"";
		propertySet.strCenter	=	Lab3D.strOpticalTitle;
		propertySet.strType		=	Lab3D.strTypeLabel;
		Lab3D.propertySets.Add(propertySet);  //必须

		propertySet				=	new PropertySet(); //必须
		propertySet.strName		=	Lab3D.strOpticalName;								//必须
		propertySet.strEnd		=	"";
		propertySet.strType		=	Lab3D.strTypeString;//必须，属性名称栏标签
		propertySet.strPlaceholder = "";
		propertySet.strProperty = labObj.showName;
		propertySet.isStrCannotEmpty = true;
		propertySet.isNameOrder = true;
		Lab3D.propertySets.Add(propertySet);  //必须

		propertySet = new PropertySet();
		propertySet.strName		=	Lab3D.strOpticalShow;								//必须
		propertySet.strEnd		=	"";
		propertySet.strType		=	Lab3D.strTypeBool;//必须，属性名称栏标签
		propertySet.bProperty		=	labObj.optBoolDates[0];//传入参数
		Lab3D.propertySets.Add(propertySet);  //必须

		propertySet = new PropertySet();
		propertySet.strName		=	Lab3D.strOpticalNote1;
		propertySet.strCenter	=	Lab3D.strOpticalNoteText1;
		propertySet.strType		=	Lab3D.strTypeLabel;
		Lab3D.propertySets.Add(propertySet);  //必须

		propertySet = new PropertySet();
		propertySet.strName		=	Lab3D.strOpticalShow3;								//必须
		propertySet.strEnd		=	"";
		propertySet.strType		=	Lab3D.strTypeBool;//必须，属性名称栏标签
		propertySet.bProperty		=	labObj.optBoolDates[1];//传入参数
		Lab3D.propertySets.Add(propertySet);  //必须

		propertySet = new PropertySet();
		propertySet.strName		=	Lab3D.strOpticalNote2;
		propertySet.strCenter	=	Lab3D.strOpticalNoteText2;
		propertySet.strType		=	Lab3D.strTypeLabel;
		Lab3D.propertySets.Add(propertySet);  //必须

		propertySet = new PropertySet();
		propertySet.strName		=	Lab3D.strOpticalShow2;								//必须
		propertySet.strEnd		=	"";
		propertySet.strType		=	Lab3D.strTypeBool;//必须，属性名称栏标签
		propertySet.bProperty		=	labObj.optBoolDates[2];//传入参数
		Lab3D.propertySets.Add(propertySet);  //必须

		propertySet = new PropertySet();
		propertySet.strType		=	Lab3D.strTypeLine;
		Lab3D.propertySets.Add(propertySet);  //必须

		propertySet = new PropertySet();
		propertySet.strName		=	"";
		propertySet.strCenter	=	Lab3D.strOpticalPosition;
		propertySet.strType		=	Lab3D.strTypeLabel;
		Lab3D.propertySets.Add(propertySet);  //必须

		propertySet = new PropertySet();
		propertySet.strName		=	Lab3D.strOpticalPositionX;								//必须
		propertySet.strEnd = Lab3D.strUnitLength;//必须，表示最后一个单位
		propertySet.strType		=	Lab3D.strTypeDouble;//必须，属性名称栏标签
		propertySet.strPlaceholder = "";
		// Formatting with Lab3D.strNumberRule and parsing back rounds the shown value to that
		// format. X is limited to -1..1, Y to 0..1 and Z to -0.75..0.75, all inclusive.
		propertySet.dProperty	=	double.Parse ( labObj.x0.ToString(Lab3D.strNumberRule) );//传入参数
		propertySet.isStrCannotEmpty = true;//必须，表示输入框中不能为空
		propertySet.isdMinMax = true;//必须，表示数字输入需要验证范围
		propertySet.dmin=-1;//必须，最小值不能超过这个值
		propertySet.isdminInclude = true;//必须，验证范围时是否为大于等于
		propertySet.dmax=1;//必须，最大值不能超过这个值
		propertySet.isdmaxInclude = true;//必须，验证范围时是否为小于等于
		Lab3D.propertySets.Add(propertySet);  //必须

		propertySet = new PropertySet();
		propertySet.strName		=	Lab3D.strOpticalPositionY;								//必须
		propertySet.strEnd = Lab3D.strUnitLength;//必须，表示最后一个单位
		propertySet.strType		=	Lab3D.strTypeDouble;//必须，属性名称栏标签
		propertySet.strPlaceholder = "";
		propertySet.dProperty	=	double.Parse(labObj.y0.ToString(Lab3D.strNumberRule) );//传入参数
		propertySet.isStrCannotEmpty = true;//必须，表示输入框中不能为空
		propertySet.isdMinMax = true;//必须，表示数字输入需要验证范围
		propertySet.dmin=0;//必须，最小值不能超过这个值
		propertySet.isdminInclude = true;//必须，验证范围时是否为大于等于
		propertySet.dmax=1;//必须，最大值不能超过这个值
		propertySet.isdmaxInclude = true;//必须，验证范围时是否为小于等于
		Lab3D.propertySets.Add(propertySet);  //必须

		propertySet = new PropertySet();
		propertySet.strName		=	Lab3D.strOpticalPositionZ;								//必须
		propertySet.strEnd = Lab3D.strUnitLength;//必须，表示最后一个单位
		propertySet.strType		=	Lab3D.strTypeDouble;//必须，属性名称栏标签
		propertySet.strPlaceholder = "";
		propertySet.dProperty	=	double.Parse(labObj.z0.ToString(Lab3D.strNumberRule) );//传入参数
		propertySet.isStrCannotEmpty = true;//必须，表示输入框中不能为空
		propertySet.isdMinMax = true;//必须，表示数字输入需要验证范围
		propertySet.dmin=-0.75;//必须，最小值不能超过这个值
		propertySet.isdminInclude = true;//必须，验证范围时是否为大于等于
		propertySet.dmax=0.75;//必须，最大值不能超过这个值
		propertySet.isdmaxInclude = true;//必须，验证范围时是否为小于等于
		Lab3D.propertySets.Add(propertySet);  //必须

		propertySet = new PropertySet();
		propertySet.strName		=	"";
		propertySet.strCenter	=	Lab3D.strOpticalAngle;
		propertySet.strType		=	Lab3D.strTypeLabel;
		Lab3D.propertySets.Add(propertySet);  //必须

		propertySet = new PropertySet();
		propertySet.strName		=	Lab3D.strOpticalAngleX;								//必须
		propertySet.strEnd = Lab3D.strUnitAngle;//必须，表示最后一个单位
		propertySet.strType		=	Lab3D.strTypeDouble;//必须，属性名称栏标签
		propertySet.strPlaceholder = "";
		// The three angle entries share an inclusive -360..360 range; the last one carries rz0 and
		// is read back into rz0.
		propertySet.dProperty	=	double.Parse(labObj.rx0.ToString(Lab3D.strNumberRule) );//传入参数
		propertySet.isStrCannotEmpty = true;//必须，表示输入框中不能为空
		propertySet.isdMinMax = true;//必须，表示数字输入需要验证范围
		propertySet.dmin=-360;//必须，最小值不能超过这个值
		propertySet.isdminInclude = true;//必须，验证范围时是否为大于等于
		propertySet.dmax=360;//必须，最大值不能超过这个值
		propertySet.isdmaxInclude = true;//必须，验证范围时是否为小于等于
		Lab3D.propertySets.Add(propertySet);  //必须

		propertySet = new PropertySet();
		propertySet.strName		=	Lab3D.strOpticalAngleY;							//必须
		propertySet.strEnd = Lab3D.strUnitAngle;//必须，表示最后一个单位
		propertySet.strType		=	Lab3D.strTypeDouble;//必须，属性名称栏标签
		propertySet.strPlaceholder = "";
		propertySet.dProperty	=	double.Parse(labObj.ry0.ToString(Lab3D.strNumberRule) );//传入参数
		propertySet.isStrCannotEmpty = true;//必须，表示输入框中不能为空
		propertySet.isdMinMax = true;//必须，表示数字输入需要验证范围
		propertySet.dmin=-360;//必须，最小值不能超过这个值
		propertySet.isdminInclude = true;//必须，验证范围时是否为大于等于
		propertySet.dmax=360;//必须，最大值不能超过这个值
		propertySet.isdmaxInclude = true;//必须，验证范围时是否为小于等于
		Lab3D.propertySets.Add(propertySet);  //必须

		propertySet = new PropertySet();
		propertySet.strName		=	Lab3D.strOpticalSize;							//必须
		propertySet.strEnd = Lab3D.strUnitAngle;//必须，表示最后一个单位
		propertySet.strType		=	Lab3D.strTypeDouble;//必须，属性名称栏标签
		propertySet.strPlaceholder = "";
		propertySet.dProperty	=	double.Parse(labObj.rz0.ToString(Lab3D.strNumberRule) );//传入参数
		propertySet.isStrCannotEmpty = true;//必须，表示输入框中不能为空
		propertySet.isdMinMax = true;//必须，表示数字输入需要验证范围
		propertySet.dmin=-360;//必须，最小值不能超过这个值
		propertySet.isdminInclude = true;//必须，验证范围时是否为大于等于
		propertySet.dmax=360;//必须，最大值不能超过这个值
		propertySet.isdmaxInclude = true;//必须，验证范围时是否为小于等于
		Lab3D.propertySets.Add(propertySet);  //必须

		//---------------------------------------------------------

	}
	//▼属性面板确定时	=========
	private void ApplyPropertyPanel()
	{
		// Walks the list in the order SetPropertyPanel built it, skipping labels and the line with
		// a bare iP++: name at 1, flags at 2, 4 and 6, position at 9–11, angles at 13–15.
		int	iP	=	0;
		iP++;
		labObj.showName = Lab3D.propertySets[iP++].strProperty;
		labObj.optBoolDates[0] = Lab3D.propertySets[iP++].bProperty;
		iP++;
		labObj.optBoolDates[1] = Lab3D.propertySets[iP++].bProperty;
		iP++;
		labObj.optBoolDates[2] = Lab3D.propertySets[iP++].bProperty;
		iP++;
		iP++;
		labObj.x0 = Lab3D.propertySets[iP++].dProperty;//此处设置参数
		labObj.y0 = Lab3D.propertySets[iP++].dProperty;
		labObj.z0 = Lab3D.propertySets[iP++].dProperty;
		iP++;
		labObj.rx0 = Lab3D.propertySets[iP++].dProperty;
		labObj.ry0 = Lab3D.propertySets[iP++].dProperty;
		labObj.rz0 = Lab3D.propertySets[iP++].dProperty;
		// Applies the edited start values and flags to the transform and the child objects at
		// once.
		PreparObjDatasForRun();
	}
	//▲属性按钮按下时	=========

	//▲方法=====================================================================================

	void SetMesh()
	{
		// Radius is taken from vertex 0 on every call, so the curve follows the handle as it
		// moves; the stored value keeps two decimal places of centimetre-style scaling, e.g. 0.25
		// becomes 25.
		dis_QuMian = Vector3.Distance(QLZX.transform.position, Jing_q.transform.TransformPoint(vertices_QuMian[0]));
		labObj.floatDates[0] = dis_QuMian * 100;
		for (int iIndex = 0; iIndex < vertices_QuMian.Length; iIndex++)
		{
			// Only vertices whose local x is below point_QuMian's local x, both in Jing_q's space,
			// are moved; the others keep their shape.
			if (vertices_QuMian[iIndex].x< Jing_q.transform.InverseTransformPoint(point_QuMian.transform.position).x)
			{
				XL_QuMian = (Jing_q.transform.TransformPoint(vertices_QuMian[iIndex])) - QLZX.transform.position;
				// Each selected vertex is pushed along its direction from QLZX to the common
				// radius: with QLZX at the origin, radius 0.3 and a vertex at (0.2,0.1,0), the
				// offset length is about 0.224, and the vertex lands at about (0.268,0.134,0).
				vertices_QuMian[iIndex] = Jing_q.transform.InverseTransformPoint(QLZX.transform.position + XL_QuMian.normalized *dis_QuMian);
			}
		}
		mesh_QuMian.vertices = vertices_QuMian;
		// The mesh is reassigned and the collider switched off and on so that the collider follows
		// the edited vertices.
		Jing_q.GetComponent<MeshCollider>().sharedMesh =   mesh_QuMian;
		Jing_q.GetComponent<MeshCollider>().enabled = false;
		Jing_q.GetComponent<MeshCollider>().enabled = true;

		// Bei is bent the same way but with its own radius from its own vertex 0 and its own
		// marker point_Bei; the result goes to BeiCollider's collider, not to one on Bei.
		dis_Bei = Vector3.Distance(QLZX.transform.position, Bei.transform.TransformPoint(vertices_Bei[0]));
		for (int iIndex = 0; iIndex < vertices_Bei.Length; iIndex++)
		{
			if (vertices_Bei[iIndex].x< Bei.transform.InverseTransformPoint(point_Bei.transform.position).x)
			{
				XL_Bei = (Bei.transform.TransformPoint(vertices_Bei[iIndex])) - QLZX.transform.position;
				vertices_Bei[iIndex] = Bei.transform.InverseTransformPoint(QLZX.transform.position + XL_Bei.normalized * dis_Bei);
			}
		}
		mesh_Bei.vertices = vertices_Bei;
		BeiCollider.GetComponent<MeshCollider>().sharedMesh = mesh_Bei;

		// F is placed half the radius from QLZX, opposite QLZX's right axis: a radius of 0.3 puts
		// it 0.15 away.
		F.transform.position = QLZX.transform.position - QLZX.transform.right.normalized * (dis_QuMian / 2);
	}

}
