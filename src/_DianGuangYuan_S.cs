/*
 * Runs a point light source in the optics lab. It registers a LabObjectOptics record with the
 * shared Lab3D list, spawns two to five ray objects under the "Guang" child, and keeps each ray
 * aimed at its draggable CubLine handle. Awake fills the record's data lists in a fixed index
 * order. SetGuangXianShuLiang, SetGuangXianProperty, SetPropertyPanel and ApplyPropertyPanel all
 * read those lists by position, so the layout must stay as it is. Each frame, Update copies the
 * transform and handle positions back into the record. LateUpdate picks a handle or the source
 * point by mouse ray or VR trigger, re-aims rays while it is held, and re-centres the object when
 * the point is released.
 */
using UnityEngine;


public class _DianGuangYuan_S : MonoBehaviour {

	/// <summary>
	/// Number of rays. Only 2, 3, 4 and 5 match a case in SetGuangXianShuLiang. Awake stores it in
	/// floatDates[3], and PreparObjDatasForRun later reloads it from there.
	/// </summary>
	public int GuangXianShuLiang;
	/// <summary>
	/// Ray instances by slot. CreateGuangXian writes slots 0 to 4 and ChangeAngle reads all five,
	/// so the array set on the component needs at least five elements.
	/// </summary>
	public GameObject[] GuangXian;
	GameObject Point;
	GameObject Guang;
	GameObject CubLine_0;
	GameObject CubLine_1;
	GameObject CubLine_2;
	GameObject CubLine_3;
	GameObject CubLine_4;
	/// <summary>
	/// Each ForSelected_n is placed at the source, scaled on z to the source-to-handle distance and
	/// turned toward CubLine_n, the same posing that ray n gets.
	/// </summary>
	GameObject ForSelected_0;
	GameObject ForSelected_1;
	GameObject ForSelected_2;
	GameObject ForSelected_3;
	GameObject ForSelected_4;
	/// <summary>
	/// Handle currently being dragged. ChangeAngle switches on its name, so the handle children
	/// must keep the exact names "CubLine_0" to "CubLine_4".
	/// </summary>
	GameObject Obj;
	Vector3[] CubLineV3;
	/// <summary>
	/// Set while a handle or the source point is held. LateUpdate clears them on release and calls
	/// ChangeAngle every frame while either one is true.
	/// </summary>
	bool CubLine_bool;
	bool Point_bool;
	int FuShu;
	int oldNum;
	float Dis;
	bool IsFist = false;
	/// <summary>
	/// Record which projection the limit types were last set for, so Update rewrites them only when
	/// Camera.main.orthographic flips.
	/// </summary>
	bool Is2D = false;
	bool Is3D = false;
	//对象的属性
	public bool FZX;
	public bool Ang;
	public bool JT;
	public bool Zhe_Fan;
	public bool LDShuaiJian; 
	/// <summary>
	/// Highest YCXNumber over the current rays, rebuilt in SetPropertyPanel to size the attenuation
	/// dropdown.
	/// </summary>
	float YCXNum;

	Ray ray;
	RaycastHit hit;
	LayerMask Mask;
	/// <summary>
	/// TCControler of the held object; enabled on press and disabled on release.
	/// </summary>
	TCControler TC;
	LabObjectOptics labObj;

	void Awake()
	{
		//查找子物体
		Point=Lab3D.GetChildGameObjectStartsWith(gameObject,"Point");
		// Every one of these children must exist, because the SetActive calls below and the later
		// methods use these references without null checks.
		Guang=Lab3D.GetChildGameObjectStartsWith(gameObject,"Guang");
		CubLine_0=Lab3D.GetChildGameObjectStartsWith(gameObject,"CubLine_0");
		CubLine_1=Lab3D.GetChildGameObjectStartsWith(gameObject,"CubLine_1");
		CubLine_2=Lab3D.GetChildGameObjectStartsWith(gameObject,"CubLine_2");
		CubLine_3=Lab3D.GetChildGameObjectStartsWith(gameObject,"CubLine_3");
		CubLine_4=Lab3D.GetChildGameObjectStartsWith(gameObject,"CubLine_4");
		// Handles 3 and 4 start hidden. Their positions are still read into vector3Dates below,
		// and SetGuangXianShuLiang at the end sets the final visibility for the chosen count.
		CubLine_3.SetActive(false);
		CubLine_4.SetActive(false);
		ForSelected_0=Lab3D.GetChildGameObjectStartsWith(gameObject,"ForSelected_0");
		ForSelected_1=Lab3D.GetChildGameObjectStartsWith(gameObject,"ForSelected_1");
		ForSelected_2=Lab3D.GetChildGameObjectStartsWith(gameObject,"ForSelected_2");
		ForSelected_3=Lab3D.GetChildGameObjectStartsWith(gameObject,"ForSelected_3");
		ForSelected_4=Lab3D.GetChildGameObjectStartsWith(gameObject,"ForSelected_4");
		ForSelected_3.SetActive(false);
		ForSelected_4.SetActive(false);

		labObj = new LabObjectOptics();
		//物体显示控制
		labObj.gmeObj=gameObject;

		//详细的物体名称
		gameObject.name = "" + Lab3D.ObjNameNO++;
		// The postfix increment above gives the GameObject the counter's current value and then
		// advances the counter, so the display name uses the next number. Example: a counter of 7
		// gives the name "7" and a first candidate of "点光源8".
		labObj.name=gameObject.name;

		//这个物体的名称是否已存在
		int No=0;
		labObj.showName = "点光源" + (Lab3D.ObjNameNO + No);
		// On a clash the suffix rises by one and i=-1 restarts the scan from index 0, so the loop
		// ends only when no other registered object shares the name. With "点光源8" and "点光源9" taken,
		// the result is "点光源10".
		for(int i=0;i<Lab3D.labObjs.Count;i++)
		{
			if(Lab3D.labObjs[i]!=labObj && labObj.showName==Lab3D.labObjs[i].showName)
			{
				No++;
				labObj.showName = "点光源" + (Lab3D.ObjNameNO + No);
				i=-1;
			}
		}

		labObj.parentName="";

		//对象的属性
		labObj.prefabName="几何光学/点光源";
		labObj.type="v3";
		labObj.iSelectOrder=0;

		//物体本身的位置
		labObj.position0=transform.position;
		//物体本身的角度
		labObj.eulerAngles0=transform.eulerAngles;
		//物体本身的缩放大小
		labObj.scale0=transform.localScale;

		labObj.isCastShadows=true;//新三维物体可以投影
		labObj.isRigidbody=false;//新三维物体没有刚体

		//物体的运动范围类型，0足够大的空间，2与可视范围在物体中部相重合
		if(UnityEngine.Camera.main.orthographic)
		{
			labObj.limitPXType=0;
			labObj.limitPYType=0;
			labObj.limitPZType=0;
			Is3D=true;
		}
		else
		{
			labObj.limitPXType=2;
			labObj.limitPYType=2;
			labObj.limitPZType=2;
			Is2D=true;
		}
		//物体移动坐标限制
		labObj.limitMinPosition=new Vector3(Lab3D.labScene.desktopMin.x+1,Lab3D.labScene.desktopMin.y+2.05f,Lab3D.labScene.desktopMin.z+1.25f);
		// The movement box is the desktop bounds shrunk by 1 on each x side, by 2.05 at the bottom
		// and 1 at the top on y, and by 1.25 on each z side.
		labObj.limitMaxPosition=new Vector3(Lab3D.labScene.desktopMax.x-1,Lab3D.labScene.desktopMax.y-1,Lab3D.labScene.desktopMax.z-1.25f);
		labObj.limitEXType=0;
		labObj.limitEYType=0;
		labObj.limitEZType=0;

		//增加物体的位置数据
		labObj.vector3Dates.Add(CubLine_0.transform.position);
		// vector3Dates[0..4] hold the handles' world positions in handle order.
		// DealObjDatasInUpdate_RuningAndPause and PreparObjDatasForRun both depend on that index
		// mapping.
		labObj.vector3Dates.Add(CubLine_1.transform.position);
		labObj.vector3Dates.Add(CubLine_2.transform.position);				
		labObj.vector3Dates.Add(CubLine_3.transform.position);	
		labObj.vector3Dates.Add(CubLine_4.transform.position);

		//增加物体的颜色数据
		labObj.colorDates.Add(new Color(1f,0f,0f,1f));

		//增加物体的float数据
		labObj.floatDates.Add(0.3f);//光线上的点的大小
		// floatDates layout: 0 is ray size, 1 is this 0.972 value passed to each ray's Value_, 2
		// is transparency, 3 is ray count, and 4 is the attenuation value added further down.
		labObj.floatDates.Add(0.972f);
		labObj.floatDates.Add(1);//光线上的点的透明度
		labObj.floatDates.Add((float)GuangXianShuLiang); //光线数量

		//增加物体的bool数据
		labObj.boolDates.Add (FZX);
		// boolDates 0 to 2 hold FZX, Ang and JT, and optBoolDates 0 and 1 hold Zhe_Fan and
		// LDShuaiJian, so the values set on the component become the starting record.
		labObj.boolDates.Add (Ang);
		labObj.boolDates.Add (JT);

		//增加物体的optbool数据
		labObj.optBoolDates.Add (Zhe_Fan);
		labObj.optBoolDates.Add (LDShuaiJian);

		// Added after the bool lists, this still becomes floatDates[4], the index that
		// SetGuangXianProperty, SetPropertyPanel and ApplyPropertyPanel use.
		labObj.floatDates.Add (-1);//光线衰减减值，-1表示不衰减

		//物体中心位置
		labObj.x0=gameObject.transform.position.x;
		labObj.y0=gameObject.transform.position.y;
		labObj.z0=gameObject.transform.position.z;

		//物体角度
		labObj.rx0=gameObject.transform.eulerAngles.x;
		labObj.ry0=gameObject.transform.eulerAngles.y;
		labObj.rz0=gameObject.transform.eulerAngles.z;

		//物体粗细长宽高度
		labObj.dLength0=transform.localScale.x;
		labObj.dWidth0=transform.localScale.y;
		labObj.dHeight0=transform.localScale.z;

		labObj.isMenuEnable=true;
		labObj.labMenu=new LabMenu();
		labObj.labMenu.menuPosition=new Vector3(0,0,0);
		labObj.labMenu.iCount=2;//菜单的项数
		labObj.labMenu.strMenu=new string[2];//菜单的项
		labObj.labMenu.iMenuState=new int[2];//菜单的状态
		labObj.labMenu.isShowing=false;//显示菜单的状态
		labObj.labMenu.strMenu[0] = "参数编辑[Edit]";
		labObj.labMenu.iMenuState[0]=2;
		labObj.labMenu.strMenu[1] = "删除物体[Delete]";
		labObj.labMenu.iMenuState[1]=2;
		labObj.settingDialogName="2.voa.ygguangxians";

		// The name scan above ran before this add, so it compared only against other objects.
		Lab3D.labObjs.Add(labObj);//把这个物体add到仿真系统中

		// Called last because it reads every data list filled above. At this point each cached
		// flag already equals its list entry, so only the unconditional property push takes
		// effect.
		SetGuangXianShuLiang(GuangXianShuLiang);
	}

	// Use this for initialization
	void Start () 
	{		
		// Must run before the variables below are built, since it copies x0..rz0 into
		// labObj.x..rz, which become their initial values.
		PreparObjDatasForRun();

		//右边属性菜单增改
		LabProgram.BL BL;

		// Six variables are registered, each named by showName plus a suffix, for example "点光源8_x"
		// up to "点光源8_rz".
		BL = new LabProgram.BL();
		BL.name=labObj.showName+"_x";
		BL.strType="类型";
		BL.strNote="物体中心的x坐标";
		BL.strInitValue=labObj.x.ToString();
		BL.strValue=BL.strInitValue;
		LabProgram.BLs.Add(BL);

		BL = new LabProgram.BL();
		BL.name=labObj.showName+"_y";
		BL.strType="类型";
		BL.strNote="物体中心的y坐标";
		BL.strInitValue=labObj.y.ToString();
		BL.strValue=BL.strInitValue;
		LabProgram.BLs.Add(BL);

		BL = new LabProgram.BL();
		BL.name=labObj.showName+"_z";
		BL.strType="类型";
		BL.strNote="物体中心的z坐标";
		BL.strInitValue=labObj.z.ToString();
		BL.strValue=BL.strInitValue;
		LabProgram.BLs.Add(BL);

		BL = new LabProgram.BL();
		BL.name=labObj.showName+"_rx";
		BL.strType="类型";
		BL.strNote="物体绕x轴的角度";
		BL.strInitValue=labObj.rx.ToString();
		BL.strValue=BL.strInitValue;
		LabProgram.BLs.Add(BL);

		BL = new LabProgram.BL();
		BL.name=labObj.showName+"_ry";
		BL.strType="类型";
		BL.strNote="物体绕y轴的角度";
		BL.strInitValue=labObj.ry.ToString();
		BL.strValue=BL.strInitValue;
		LabProgram.BLs.Add(BL);

		BL = new LabProgram.BL();
		BL.name=labObj.showName+"_rz";
		BL.strType="类型";
		BL.strNote="物体绕z轴的角度";
		BL.strInitValue=labObj.rz.ToString();
		BL.strValue=BL.strInitValue;
		LabProgram.BLs.Add(BL);
	}
	
	// Update is called once per frame
	void Update () 
	{
		// Pulls the current transform and handle positions into the record before the limit switch
		// and the Lab3D fix calls below.
		DealObjDatasInUpdate_RuningAndPause();

		//投影方式改变时，切换物体的运动范围类型
		if( UnityEngine.Camera.main.orthographic == false && Is3D )
		{
			// Orthographic maps to limit type 0 and perspective to type 2, the same mapping as
			// Awake. Is2D and Is3D make each branch fire once per projection change.
			labObj.limitPXType = 2;
			labObj.limitPYType = 2;
			labObj.limitPZType = 2;
			Is3D = false;
			Is2D = true;
		}
		else if( UnityEngine.Camera.main.orthographic == true && Is2D )
		{
			labObj.limitPXType = 0;
			labObj.limitPYType = 0;
			labObj.limitPZType = 0;
			Is3D = true;
			Is2D = false;
		}

		// Lab3D applies its position and velocity constraints to the record each frame, after the
		// limit types are settled.
		Lab3D.FixPosition(labObj); 
		Lab3D.FixVelocity(labObj);
	}

	void LateUpdate () 
	{
		// VR path: a trigger press on one of this object's handles or on its point starts a drag.
		// Both cases require the "CubLine" tag, so the Point child must carry that tag to be
		// draggable.
		if(ShowLine.TriggerPressedThisFrame && ShowLine.UseObj!=null)
		{
			if(ShowLine.UseObj==CubLine_0 || ShowLine.UseObj==CubLine_1 || ShowLine.UseObj==CubLine_2
				|| ShowLine.UseObj==CubLine_3 || ShowLine.UseObj==CubLine_4)
			{
				if(ShowLine.UseObj.transform.tag=="CubLine")
				{
					Obj=ShowLine.UseObj;
					TC=ShowLine.UseObj.GetComponent<TCControler>();
					TC.enabled=true;
					CubLine_bool=true;
				}
			}
			else if(ShowLine.UseObj==Point)
			{
				if(ShowLine.UseObj.transform.tag=="CubLine")
				{
					Obj=ShowLine.UseObj;
					TC=ShowLine.UseObj.GetComponent<TCControler>();
					TC.enabled=true;
					Point_bool=true;
				}
			}
		}

		if(Input.GetMouseButtonDown(0))
		{
			// The mouse path does the same selection with a ray of up to 1000 units that only hits
			// colliders on layer "hh".
			ray = UnityEngine.Camera.main.ScreenPointToRay(Input.mousePosition);
			Mask = 1 << LayerMask.NameToLayer ("hh");
			if( Physics.Raycast(ray, out hit, 1000f, Mask.value))
			{
				GameObject hitObj=hit.collider.gameObject;
				if(hitObj==CubLine_0 || hitObj==CubLine_1 || hitObj==CubLine_2 || hitObj==CubLine_3 || hitObj==CubLine_4)
				{
					if(hitObj.transform.tag=="CubLine")
					{
						Obj=hitObj;
						TC=hitObj.GetComponent<TCControler>();
						TC.enabled=true;
						CubLine_bool=true;
					}
				}
				else if(hitObj==Point)
				{
					if(hitObj.transform.tag=="CubLine")
					{
						Obj=hitObj;
						TC=hitObj.GetComponent<TCControler>();
						TC.enabled=true;
						Point_bool=true;
					}
				}
			}
		}

		// A drag ends on a left mouse button release, or on a trigger release in VR mode.
		if(Input.GetMouseButtonUp(0) || (CameraMain_S.IsVR && ShowLine.TriggerReleasedThisFrame))
		{
			if(CubLine_bool)
			{
				TC.enabled=false;
				CubLine_bool=false;
			}
			// Re-centres the object on the dragged point. Children are unparented first, so moving
			// the root leaves them in place, since SetParent keeps world position by default. The
			// root then jumps to the point's world position and the children are reattached.
			// Without the unparenting, every child would shift by the same offset as the root.
			if(Point_bool)
			{
				TC.enabled=false;
				//以点的位置作为物体新的中心
				Point.transform.SetParent(null);
				Guang.transform.SetParent(null);
				CubLine_0.transform.SetParent(null);
				CubLine_1.transform.SetParent(null);
				CubLine_2.transform.SetParent(null);
				CubLine_3.transform.SetParent(null);
				CubLine_4.transform.SetParent(null);
				ForSelected_0.transform.SetParent(null);
				ForSelected_1.transform.SetParent(null);
				ForSelected_2.transform.SetParent(null);
				ForSelected_3.transform.SetParent(null);
				ForSelected_4.transform.SetParent(null);
				gameObject.transform.position=Point.transform.position;
				Point.transform.SetParent(gameObject.transform);
				Guang.transform.SetParent(gameObject.transform);
				CubLine_0.transform.SetParent(gameObject.transform);
				CubLine_1.transform.SetParent(gameObject.transform);
				CubLine_2.transform.SetParent(gameObject.transform);
				CubLine_3.transform.SetParent(gameObject.transform);
				CubLine_4.transform.SetParent(gameObject.transform);
				ForSelected_0.transform.SetParent(gameObject.transform);
				ForSelected_1.transform.SetParent(gameObject.transform);
				ForSelected_2.transform.SetParent(gameObject.transform);
				ForSelected_3.transform.SetParent(gameObject.transform);
				ForSelected_4.transform.SetParent(gameObject.transform);
				Point_bool=false;
			}
		}

		// Runs after the release block, so on the release frame both flags are already false and
		// no re-aim happens; while held, it re-aims every frame.
		if(CubLine_bool || Point_bool)
		{
			ChangeAngle();
		}
	}

	/// <summary>
	/// Shows the handles and selection pieces for the first Num slots, hides the rest, and rebuilds
	/// the rays from scratch. A Num outside 2 to 5 matches no case, but the code after the switch
	/// still runs.
	/// </summary>
	public void SetGuangXianShuLiang(int Num)
	{
		switch (Num)
		{
		case 2:			//二条光线
			CubLine_0.SetActive(true);
			CubLine_1.SetActive(true);
			CubLine_2.SetActive(false);
			CubLine_3.SetActive(false);
			CubLine_4.SetActive(false);
			ForSelected_0.SetActive(true);
			ForSelected_1.SetActive(true);
			ForSelected_2.SetActive(false);
			ForSelected_3.SetActive(false);
			ForSelected_4.SetActive(false);
			// Slots above the new count are not overwritten, so they keep references to the old
			// rays destroyed here.
			DestroyGuangXian();
			CreateGuangXian(0,CubLine_0,ForSelected_0);
			CreateGuangXian(1,CubLine_1,ForSelected_1);
			break;
		case 3:
			CubLine_0.SetActive(true);
			CubLine_1.SetActive(true);
			CubLine_2.SetActive(true);
			CubLine_3.SetActive(false);
			CubLine_4.SetActive(false);
			ForSelected_0.SetActive(true);
			ForSelected_1.SetActive(true);
			ForSelected_2.SetActive(true);
			ForSelected_3.SetActive(false);
			ForSelected_4.SetActive(false);
			DestroyGuangXian();
			CreateGuangXian(0,CubLine_0,ForSelected_0);
			CreateGuangXian(1,CubLine_1,ForSelected_1);
			CreateGuangXian(2,CubLine_2,ForSelected_2);
			break;
		case 4:
			CubLine_0.SetActive(true);
			CubLine_1.SetActive(true);
			CubLine_2.SetActive(true);
			CubLine_3.SetActive(true);
			CubLine_4.SetActive(false);
			ForSelected_0.SetActive(true);
			ForSelected_1.SetActive(true);
			ForSelected_2.SetActive(true);
			ForSelected_3.SetActive(true);
			ForSelected_4.SetActive(false);
			DestroyGuangXian();
			CreateGuangXian(0,CubLine_0,ForSelected_0);
			CreateGuangXian(1,CubLine_1,ForSelected_1);
			CreateGuangXian(2,CubLine_2,ForSelected_2);
			CreateGuangXian(3,CubLine_3,ForSelected_3);
			break;
		case 5:
			CubLine_0.SetActive(true);
			CubLine_1.SetActive(true);
			CubLine_2.SetActive(true);
			CubLine_3.SetActive(true);
			CubLine_4.SetActive(true);
			ForSelected_0.SetActive(true);
			ForSelected_1.SetActive(true);
			ForSelected_2.SetActive(true);
			ForSelected_3.SetActive(true);
			ForSelected_4.SetActive(true);
			DestroyGuangXian();
			CreateGuangXian(0,CubLine_0,ForSelected_0);
			CreateGuangXian(1,CubLine_1,ForSelected_1);
			CreateGuangXian(2,CubLine_2,ForSelected_2);
			CreateGuangXian(3,CubLine_3,ForSelected_3);
			CreateGuangXian(4,CubLine_4,ForSelected_4);
			break;
		}

		// Each cached flag is resynced from the record when it differs. The values reach the rays
		// through the unconditional SetGuangXianProperty call, which pushes everything whether or
		// not a flag changed.
		if(FZX!=labObj.boolDates[0])
		{
			SetGuangXianProperty();
			FZX=labObj.boolDates[0];
		}
		SetGuangXianProperty();
		if(Ang!=labObj.boolDates[1])
		{
			SetGuangXianProperty();
			Ang=labObj.boolDates[1];
		}
		if(JT!=labObj.boolDates[2])
		{
			SetGuangXianProperty();
			JT=labObj.boolDates[2];
		}
		if(Zhe_Fan!=labObj.optBoolDates[0])
		{
			SetGuangXianProperty();
			Zhe_Fan=labObj.optBoolDates[0];
		}
		if(LDShuaiJian!=labObj.optBoolDates[1])
		{
			SetGuangXianProperty();
			LDShuaiJian=labObj.optBoolDates[1];
		}

		//光线的大小和颜色
		for (int c = 0; c < GuangXianShuLiang; c++)
		{
			// The loop runs over the field GuangXianShuLiang, not Num; both callers pass the
			// field. Size is the slider value times 0.3, so the default 0.3 gives 0.09 and a
			// slider at 1 gives 0.3. Colour comes from colorDates[0], which starts as red.
			_GuangXian_S guangXian=GuangXian[c].GetComponent<_GuangXian_S>();
			guangXian.scale=labObj.floatDates[0]*0.3f;
			guangXian.JGColor=labObj.colorDates[0];
			guangXian.Value_=labObj.floatDates[1];
			GuangXian[c].GetComponent<MeshRenderer>().material.SetColor("_Color",labObj.colorDates[0]);
		}
	}

	//删除旧的光线
	void DestroyGuangXian()
	{
		// Removes every ray under Guang except a child named "Sphere". Unity's Destroy takes
		// effect at frame end, and this iteration finishes before the new rays are parented here,
		// so they are not caught.
		foreach(Transform child in Guang.transform)
		{
			if(child.gameObject.name=="Sphere")
				continue;
			Destroy(child.gameObject);
		}
	}

	//生成一条光线并对准它的控制点
	void CreateGuangXian(int i,GameObject cubLine,GameObject forSelected)
	{
		// Loads the "光线" prefab from Resources on each call. It must carry _GuangXian_S and a
		// MeshRenderer, which SetGuangXianShuLiang and SetGuangXianProperty fetch from it.
		GuangXian[i]=Instantiate(Resources.Load("光线")) as GameObject;
		GuangXian[i].transform.position=Guang.transform.position;
		GuangXian[i].transform.SetParent(Guang.transform);
		// This length becomes the selection piece's z scale, measured between the local positions
		// of Guang and the handle.
		float dis=Vector3.Distance(Guang.transform.localPosition,cubLine.transform.localPosition);
		forSelected.transform.position=Guang.transform.position;
		forSelected.transform.localScale=new Vector3(0.5f,0.5f,dis);
		// The selection piece and the ray are both turned so their forward axis points at the
		// handle.
		forSelected.transform.LookAt(cubLine.transform);
		GuangXian[i].transform.LookAt(cubLine.transform);
	}

	//把物体的属性传给每条光线
	void SetGuangXianProperty()
	{
		// Copies the record's flags and attenuation onto every ray. YCXSetBool is true exactly
		// when floatDates[4] is -1, the "不衰减" setting, and YCXInt receives the raw value either
		// way.
		for (int c = 0; c < GuangXianShuLiang; c++)
		{
			_GuangXian_S guangXian=GuangXian[c].GetComponent<_GuangXian_S>();
			guangXian.FZXBool=labObj.boolDates[0];
			guangXian.AngBool=labObj.boolDates[1];
			guangXian.JTBool=labObj.boolDates[2];
			guangXian.ZheShe_FanShe=labObj.optBoolDates[0];
			guangXian.ShuaiJian=labObj.optBoolDates[1];
			guangXian.YCXInt=labObj.floatDates[4];
			guangXian.YCXSetBool=labObj.floatDates[4]==-1;
		}
	}

	/// <summary>
	/// A handle drag re-aims only the ray whose handle is held. A point drag moves Guang to the
	/// point and re-aims every ray. With neither flag set, it does nothing.
	/// </summary>
	public void ChangeAngle()		//修改光线的角度
	{
		if(CubLine_bool)
		{
			// The case is chosen by GameObject name, so a handle with any other name matches no
			// case.
			string str=Obj.name;
			switch (str)
			{
			case "CubLine_0":
				float a0=Vector3.Distance(Guang.transform.position, CubLine_0.transform.position);
				ForSelected_0.transform.localScale=new Vector3(0.5f,0.5f,a0);
				ForSelected_0.transform.LookAt(CubLine_0.transform);
				GuangXian[0].transform.LookAt(CubLine_0.transform);
				break;
			case "CubLine_1":
				float b0=Vector3.Distance(Guang.transform.position, CubLine_1.transform.position);
				ForSelected_1.transform.localScale=new Vector3(0.5f,0.5f,b0);
				ForSelected_1.transform.LookAt(CubLine_1.transform);
				GuangXian[1].transform.LookAt(CubLine_1.transform);
				break;
			case "CubLine_2":
				float c0=Vector3.Distance(Guang.transform.position, CubLine_2.transform.position);
				ForSelected_2.transform.localScale=new Vector3(0.5f,0.5f,c0);
				ForSelected_2.transform.LookAt(CubLine_2.transform);
				GuangXian[2].transform.LookAt(CubLine_2.transform);
				break;
			case "CubLine_3":
				float d0=Vector3.Distance(Guang.transform.position, CubLine_3.transform.position);
				ForSelected_3.transform.localScale=new Vector3(0.5f,0.5f,d0);
				ForSelected_3.transform.LookAt(CubLine_3.transform);
				GuangXian[3].transform.LookAt(CubLine_3.transform);
				break;
			case "CubLine_4":
				float h0=Vector3.Distance(Guang.transform.position, CubLine_4.transform.position);
				ForSelected_4.transform.localScale=new Vector3(0.5f,0.5f,h0);
				ForSelected_4.transform.LookAt(CubLine_4.transform);
				GuangXian[4].transform.LookAt(CubLine_4.transform);
				break;
			}
		}
		else if(Point_bool)
		{
			Guang.transform.position=Point.transform.position;
			// The null checks skip slots that were never filled. Unity's == also reports destroyed
			// objects as null, so slots still holding rays destroyed by a smaller count are
			// skipped once those rays are gone.
			if (GuangXian[0] != null)
			{
				float a1=Vector3.Distance(Guang.transform.position, CubLine_0.transform.position);
				ForSelected_0.transform.position=Guang.transform.position;
				ForSelected_0.transform.localScale=new Vector3(0.5f,0.5f,a1);
				ForSelected_0.transform.LookAt(CubLine_0.transform);
				GuangXian[0].transform.LookAt(CubLine_0.transform);
			}
			if (GuangXian[1] != null)
			{
				float b1=Vector3.Distance(Guang.transform.position, CubLine_1.transform.position);
				ForSelected_1.transform.position=Guang.transform.position;
				ForSelected_1.transform.localScale=new Vector3(0.5f,0.5f,b1);
				ForSelected_1.transform.LookAt(CubLine_1.transform);
				GuangXian[1].transform.LookAt(CubLine_1.transform);
			}
			if (GuangXian[2] != null)
			{
				float c1=Vector3.Distance(Guang.transform.position, CubLine_2.transform.position);
				ForSelected_2.transform.position=Guang.transform.position;
				ForSelected_2.transform.localScale=new Vector3(0.5f,0.5f,c1);
				ForSelected_2.transform.LookAt(CubLine_2.transform);
				GuangXian[2].transform.LookAt(CubLine_2.transform);
			}
			if (GuangXian[3] != null)
			{
				float d1=Vector3.Distance(Guang.transform.position, CubLine_3.transform.position);
				ForSelected_3.transform.position=Guang.transform.position;
				ForSelected_3.transform.localScale=new Vector3(0.5f,0.5f,d1);
				ForSelected_3.transform.LookAt(CubLine_3.transform);
				GuangXian[3].transform.LookAt(CubLine_3.transform);
			}
			if (GuangXian[4] != null)
			{
				float h1=Vector3.Distance(Guang.transform.position, CubLine_4.transform.position);
				ForSelected_4.transform.position=Guang.transform.position;
				ForSelected_4.transform.localScale=new Vector3(0.5f,0.5f,h1);
				ForSelected_4.transform.LookAt(CubLine_4.transform);
				GuangXian[4].transform.LookAt(CubLine_4.transform);
			}
		}
	}


	public virtual void PreparObjDatasForRun()//在运行前，将Lab对象数据存储到真正启动时的变量中去
	{
		// The *0 fields hold the saved or edited values; this copies them into the runtime fields
		// and applies them to the transform. dWidth goes to scale y and dHeight to scale z,
		// matching how Awake filled them.
		this.labObj.x=labObj.x0;
		this.labObj.y=labObj.y0;
		this.labObj.z=labObj.z0;
		this.labObj.rx=labObj.rx0;
		this.labObj.ry=labObj.ry0;
		this.labObj.rz=labObj.rz0;
		this.labObj.dLength=labObj.dLength0;
		this.labObj.dHeight=labObj.dHeight0;
		this.labObj.dWidth=labObj.dWidth0;

		//物体物体位置
		base.gameObject.transform.position=new Vector3((float)labObj.x,(float)labObj.y,(float)labObj.z);
		//物体物体角度
		base.gameObject.transform.eulerAngles=new Vector3((float)labObj.rx,(float)labObj.ry,(float)labObj.rz);
		//物体的缩放
		base.gameObject.transform.localScale=new Vector3((float)labObj.dLength,(float)labObj.dWidth,(float)labObj.dHeight);

		//物体的位置数据
		CubLine_0.transform.position=labObj.vector3Dates[0]; 
		// Set after the root transform, so the handles end at their saved world positions however
		// moving the root shifted them.
		CubLine_1.transform.position=labObj.vector3Dates[1];
		CubLine_2.transform.position=labObj.vector3Dates[2];				
		CubLine_3.transform.position=labObj.vector3Dates[3];	
		CubLine_4.transform.position=labObj.vector3Dates[4];				

		// The count is read back from the record and truncated to int. CreateGuangXian then
		// rebuilds and aims the rays, so the trailing ChangeAngle only has an effect if a drag
		// flag is set.
		GuangXianShuLiang=(int)labObj.floatDates[3];

		SetGuangXianShuLiang(GuangXianShuLiang);

		ChangeAngle();
	}		

	public virtual void DealObjDatasInUpdate_RuningAndPause()//在运行中的每帧更新，将Lab对象数据动态化
	{			
		//物体中心位置
		labObj.x0=base.gameObject.transform.position.x;
		labObj.y0=base.gameObject.transform.position.y;
		labObj.z0=base.gameObject.transform.position.z;

		//物体角度
		labObj.rx0=base.gameObject.transform.eulerAngles.x;
		labObj.ry0=base.gameObject.transform.eulerAngles.y;
		labObj.rz0=base.gameObject.transform.eulerAngles.z;

		//物体的位置数据
		labObj.vector3Dates[0]=CubLine_0.transform.position;
		labObj.vector3Dates[1]=CubLine_1.transform.position;
		labObj.vector3Dates[2]=CubLine_2.transform.position;
		labObj.vector3Dates[3]=CubLine_3.transform.position;
		labObj.vector3Dates[4]=CubLine_4.transform.position;
	}

	private void SetPropertyPanel()
	{
		PropertySet pro;

		//光线折衰减的最大次数
		YCXNum=0;
		// Takes the highest attenuation count across the current rays; for example, rays reporting
		// 2, 3 and 1 give 3.
		for(int i=0;i<GuangXianShuLiang;i++)
		{
			if(YCXNum<=GuangXian[i].GetComponent<_GuangXian_S>().YCXNumber)
				YCXNum=GuangXian[i].GetComponent<_GuangXian_S>().YCXNumber;
		}

		// Rebuilds the shared panel list from scratch. Entries must stay in this order because
		// ApplyPropertyPanel reads them back by index: 0 header, 1 name, 2 count, 3 size, 4
		// transparency, 5 to 9 flags, 10 attenuation, 11 header, 12 to 14 position, 15 header, 16
		// to 18 angles.
		Lab3D.propertySets.Clear();
		Lab3D.rectPropertyRect=new Rect(0,0,450,331);
		Lab3D.PropertyContentHeight=275;
		Lab3D.isPropertySetsFormHasInitButton=false;//没有“初始化界面的按钮”
		Lab3D.isPropertySetsFormHasBLButton=false;//没有“设置变量记录的按钮”

		//添加一个新的属性类型：空行
		pro=new PropertySet();
		pro.strName="";
		pro.strCenter="【基本属性】";
		pro.strType="空行";
		//最后添加到名单链表中
		Lab3D.propertySets.Add(pro);

		//添加一个新的属性label
		pro=new PropertySet();
		pro.strName="【名称_不能修改】";
		pro.strEnd="";
		pro.strType="字符型";
		pro.strPlaceholder="";
		pro.strProperty=labObj.showName;
		pro.isStrCannotEmpty=true;
		pro.isNameOrder=true;
		//最后添加到名单链表中
		Lab3D.propertySets.Add(pro);

		//添加一个新的属性label
		pro=new PropertySet();
		pro.strName="光线数量";
		pro.strEnd="";
		pro.strType="下拉型";
		pro.strPlaceholder="";
		pro.dropdownLists.Add("2");
		pro.dropdownLists.Add("3");
		pro.dropdownLists.Add("4");
		pro.dropdownLists.Add("5");
		// The current count as text, for example 3 becomes "3", matching one of the dropdown
		// items.
		pro.strProperty=labObj.floatDates[3].ToString();
		//最后添加到名单链表中
		Lab3D.propertySets.Add(pro);

		pro=new PropertySet();
		pro.strName="光线大小";
		pro.strEnd="倍";
		pro.strType="滑动条型";
		pro.fProperty=labObj.floatDates[0];
		pro.dmin=0;
		pro.dmax=1;
		//最后添加到名单链表中
		Lab3D.propertySets.Add(pro);

		pro=new PropertySet();
		pro.strName="【透明度】";
		pro.strEnd="";
		pro.strType="透明度滑动条型";
		pro.fProperty=labObj.floatDates[2];
		pro.dmin=0;
		pro.dmax=1;
		//最后添加到名单链表中
		Lab3D.propertySets.Add(pro);

		pro=new PropertySet();
		pro.strName="光线参考平面";
		pro.strEnd="";
		pro.strType="布尔型";
		pro.bProperty=labObj.boolDates[0];
		//最后添加到名单链表中
		Lab3D.propertySets.Add(pro);

		pro=new PropertySet();
		pro.strName="光线均匀分布";
		pro.strEnd="";
		pro.strType="布尔型";
		pro.bProperty=labObj.boolDates[1];
		//最后添加到名单链表中
		Lab3D.propertySets.Add(pro);

		pro=new PropertySet();
		pro.strName="光线均匀显示";
		pro.strEnd="";
		pro.strType="布尔型";
		pro.bProperty=labObj.boolDates[2];
		//最后添加到名单链表中
		Lab3D.propertySets.Add(pro);

		pro=new PropertySet();
		pro.strName="影响出射光线角度折反射";
		pro.strEnd="";
		pro.strType="布尔型";
		pro.bProperty=labObj.optBoolDates[0];
		//最后添加到名单链表中
		Lab3D.propertySets.Add(pro);

		pro=new PropertySet();
		pro.strName="影响出射光线角度衰减";
		pro.strEnd="";
		pro.strType="布尔型";
		pro.bProperty=labObj.optBoolDates[1];
		//最后添加到名单链表中
		Lab3D.propertySets.Add(pro);

		//添加一个新的属性label
		pro=new PropertySet();
		pro.strName="光线衰减减值";
		pro.strEnd="";
		pro.strType="下拉型";
		pro.strPlaceholder="";
		// The options run from "0" up to YCXNum and end with "不衰减"; a YCXNum of 3 gives "0", "1",
		// "2", "3", "不衰减".
		for(int d=0;d<=YCXNum+1;d++)
		{
			if(d!=YCXNum+1)
				pro.dropdownLists.Add(d.ToString());
			else
				pro.dropdownLists.Add("不衰减");
		}
		if(labObj.floatDates[4]==-1)
			pro.strProperty="不衰减";
		else
			pro.strProperty=labObj.floatDates[4].ToString();
		//最后添加到名单链表中
		Lab3D.propertySets.Add(pro);

		//添加一个新的属性类型：空行
		pro=new PropertySet();
		pro.strName="";
		pro.strCenter="【位置】";
		pro.strType="空行";
		//最后添加到名单链表中
		Lab3D.propertySets.Add(pro);

		//添加一个新的属性label
		pro=new PropertySet();
		pro.strName="【x】";
		pro.strEnd="米";
		pro.strType="小数型";
		pro.strPlaceholder="";
		// The value is shown as formatted by Lab3D.strNumberRule and parsed back to double. Entry
		// is limited to -1..1 for x, 0..1 for y and -0.75..0.75 for z, all inclusive.
		pro.dProperty=double.Parse(labObj.x0.ToString(Lab3D.strNumberRule));
		pro.isStrCannotEmpty=true;
		pro.isdMinMax=true;
		pro.dmin=-1;
		pro.isdminInclude=true;
		pro.dmax=1;
		pro.isdmaxInclude=true;
		//最后添加到名单链表中
		Lab3D.propertySets.Add(pro);

		//添加一个新的属性label
		pro=new PropertySet();
		pro.strName="【y】";
		pro.strEnd="米";
		pro.strType="小数型";
		pro.strPlaceholder="";
		pro.dProperty=double.Parse(labObj.y0.ToString(Lab3D.strNumberRule));
		pro.isStrCannotEmpty=true;
		pro.isdMinMax=true;
		pro.dmin=0;
		pro.isdminInclude=true;
		pro.dmax=1;
		pro.isdmaxInclude=true;
		//最后添加到名单链表中
		Lab3D.propertySets.Add(pro);

		//添加一个新的属性label
		pro=new PropertySet();
		pro.strName="【z】";
		pro.strEnd="米";
		pro.strType="小数型";
		pro.strPlaceholder="";
		pro.dProperty=double.Parse(labObj.z0.ToString(Lab3D.strNumberRule));
		pro.isStrCannotEmpty=true;
		pro.isdMinMax=true;
		pro.dmin=-0.75;
		pro.isdminInclude=true;
		pro.dmax=0.75;
		pro.isdmaxInclude=true;
		//最后添加到名单链表中
		Lab3D.propertySets.Add(pro);

		//添加一个新的属性类型：空行
		pro=new PropertySet();
		pro.strName="";
		pro.strCenter="【角度】";
		pro.strType="空行";
		//最后添加到名单链表中
		Lab3D.propertySets.Add(pro);

		//添加一个新的属性label
		pro=new PropertySet();
		pro.strName="【rx】";
		pro.strEnd="度";
		pro.strType="小数型";
		pro.strPlaceholder="";
		// Angles may be entered from -360 to 360 inclusive.
		pro.dProperty=double.Parse(labObj.rx0.ToString(Lab3D.strNumberRule));
		pro.isStrCannotEmpty=true;
		pro.isdMinMax=true;
		pro.dmin=-360;
		pro.isdminInclude=true;
		pro.dmax=360;
		pro.isdmaxInclude=true;
		//最后添加到名单链表中
		Lab3D.propertySets.Add(pro);

		//添加一个新的属性label
		pro=new PropertySet();
		pro.strName="【ry】";
		pro.strEnd="度";
		pro.strType="小数型";
		pro.strPlaceholder="";
		pro.dProperty=double.Parse(labObj.ry0.ToString(Lab3D.strNumberRule));
		pro.isStrCannotEmpty=true;
		pro.isdMinMax=true;
		pro.dmin=-360;
		pro.isdminInclude=true;
		pro.dmax=360;
		pro.isdmaxInclude=true;
		//最后添加到名单链表中
		Lab3D.propertySets.Add(pro);

		//添加一个新的属性label
		pro=new PropertySet();
		pro.strName="【rz】";
		pro.strEnd="度";
		pro.strType="小数型";
		pro.strPlaceholder="";
		pro.dProperty=double.Parse(labObj.rz0.ToString(Lab3D.strNumberRule));
		pro.isStrCannotEmpty=true;
		pro.isdMinMax=true;
		pro.dmin=-360;
		pro.isdminInclude=true;
		pro.dmax=360;
		pro.isdmaxInclude=true;
		//最后添加到名单链表中
		Lab3D.propertySets.Add(pro);
	}		

	private void ApplyPropertyPanel()
	{	
		// Num walks the list in SetPropertyPanel's order and starts at 1 to skip the first header.
		int Num=0;
		Num++;
		labObj.showName=Lab3D.propertySets[Num++].strProperty;
		labObj.floatDates[3]=int.Parse(Lab3D.propertySets[Num++].strProperty);
		labObj.floatDates[0]=Lab3D.propertySets[Num++].fProperty;
		// Entry 4, the transparency slider, is read three times. Colour is read here, then --Num
		// steps back so floatDates[2] takes its fProperty and floatDates[1] its dProperty, before
		// Num++ moves on to entry 5.
		labObj.colorDates[0]=Lab3D.propertySets[Num++].colProperty;
		labObj.floatDates[2]=Lab3D.propertySets[--Num].fProperty;
		labObj.floatDates[1]=(float)Lab3D.propertySets[Num].dProperty;
		Num++;
		labObj.boolDates[0]=Lab3D.propertySets[Num++].bProperty;
		labObj.boolDates[1]=Lab3D.propertySets[Num++].bProperty;
		labObj.boolDates[2]=Lab3D.propertySets[Num++].bProperty;
		labObj.optBoolDates[0]=Lab3D.propertySets[Num++].bProperty;
		labObj.optBoolDates[1]=Lab3D.propertySets[Num++].bProperty;
		// "不衰减" maps back to -1; any other item is parsed as an integer count.
		if(Lab3D.propertySets[Num].strProperty=="不衰减")
			labObj.floatDates[4]=-1;
		else
			labObj.floatDates[4]=int.Parse(Lab3D.propertySets[Num].strProperty);
		// Skips the 【位置】 header at index 11 to reach x at 12; the Num++ below skips the 【角度】
		// header at 15.
		Num+=2;
		labObj.x0=Lab3D.propertySets[Num++].dProperty;
		labObj.y0=Lab3D.propertySets[Num++].dProperty;
		labObj.z0=Lab3D.propertySets[Num++].dProperty;
		Num++;
		labObj.rx0=Lab3D.propertySets[Num++].dProperty;
		labObj.ry0=Lab3D.propertySets[Num++].dProperty;
		labObj.rz0=Lab3D.propertySets[Num++].dProperty;

		// Applies the edited record to the scene, rebuilding the rays with the new count and
		// flags.
		PreparObjDatasForRun();
	}		
}
