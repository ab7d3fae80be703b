/*
 * Builds and drives a scene object with two tube children, S_1 and S_2, and draws one connector
 * object between each matching pair of their anchors. Awake creates a LabObjectOptics record,
 * gives it unique names and registers it in Lab3D.labObjs; its x0 to rz0 fields and its
 * vector3Dates, boolDates, optStrDates and floatDates lists hold the object's state.
 * PreparObjDatasForRun pushes that record onto the transform, the helper boxes and the tubes' S_1
 * components. DealObjDatasInUpdate_RuningAndPause pulls the live transform back into the record on
 * every Update. SetPropertyPanel fills Lab3D.propertySets in a fixed order and ApplyPropertyPanel
 * reads the same indexes back before re-running PreparObjDatasForRun, so the two must change
 * together; LateUpdate rebuilds the connectors every frame and destroys those past the current
 * count.
 */
using UnityEngine;
public class _LaZhu_S : MonoBehaviour {
	/// <summary>
	/// The two tube children, both read through GetComponent&lt;S_1&gt;(); LateUpdate pairs entry i
	/// of one tube's S1_ array with entry i of the other's.
	/// </summary>
	GameObject S_1;		    //接收灯管子对象
	GameObject S_2;		    //发送灯管子对象
	GameObject FirePos;

	GameObject S1_Cub_0;     //灯管子子对象-光线1协助盒子，用于定光线1连接点
	GameObject S1_Cub_1;     //灯管子子对象-光线2协助盒子，用于定光线2连接点
	GameObject S2_Cub_0;     //灯管子子对象-光线1协助盒子，用于定光线1连接点
	GameObject S2_Cub_1;     //灯管子子对象-光线2协助盒子，用于定光线2连接点

	/// <summary>
	/// XunHuangNum is rebuilt in every LateUpdate, while XunHuangNumEnd keeps the highest value it
	/// has reached and never shrinks, so it bounds the cleanup loop.
	/// </summary>
	int XunHuangNum;     //光线的数目
	int XunHuangNumEnd;	//记录规则光线显示数目
	int GuangXianShuLiang = 2;

	//对象数据--------------begin
	float S_1_YCXNum;			//记录规则光线属性
	float S_2_YCXNum;			//记录规则光线属性
	/// <summary>
	/// Connectors are indexed like the S1_ anchors; the array lives across frames, so a slot can
	/// still hold an object from an earlier frame.
	/// </summary>
	GameObject[] XuLaZhu;   	//光线
	GameObject BangDingObj;		//绑定对象
	GameObject BangDingPos; 	//绑定位置
	bool Is2D;
	bool Is3D;

	LabObjectOptics labObj;
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private void Awake(){
	  S_1 = Lab3D.GetChildGameObjectStartsWith(gameObject, "S_1");
	  S_2 = Lab3D.GetChildGameObjectStartsWith(gameObject,"S_2");
	  // Sized from S_1's anchor array, so LateUpdate can store at most that many connectors.
	  XuLaZhu = new GameObject[S_1.GetComponent<S_1>().S1_.Length];
	  FirePos = Lab3D.GetChildGameObjectStartsWith(gameObject, "XieFa/FirePos");
      // The fire position goes into a static field of _XiaoKongBan_S, so with several instances
      // the last one to wake sets it.
      _XiaoKongBan_S.LaZhuFirePos = FirePos;
	  S1_Cub_0 =Lab3D.GetChildGameObjectStartsWith(S_1, "S1_Cub_0");
	  S1_Cub_1 = Lab3D.GetChildGameObjectStartsWith(S_1, "S1_Cub_1");
	  // Inside S_2 the helper boxes are looked up with the same S1_ prefixes as inside S_1, so
	  // both tubes use identically named children.
	  S2_Cub_0 = Lab3D.GetChildGameObjectStartsWith(S_2, "S1_Cub_0");
	  S2_Cub_1 = Lab3D.GetChildGameObjectStartsWith(S_2, "S1_Cub_1");

	  labObj = new LabObjectOptics();
	  labObj.gmeObj = gameObject;
	  // ObjNameNO is post-incremented: with a counter of 5 the internal name becomes LaZhu5, the
	  // counter becomes 6, and the display-name search below starts at suffix 6.
	  gameObject.name = "LaZhu" + Lab3D.ObjNameNO++;
	  labObj.name = gameObject.name;

	  int nameNO = 0;
	  bool isNameUsed = true;
	  // Tries successive suffixes until no other registered record has this showName; for example,
	  // if suffix 6 is taken it retries with 7. This record is not in labObjs yet, so it cannot
	  // match itself.
	  while(isNameUsed){
	    labObj.showName = "激光光亮-"+(Lab3D.ObjNameNO+nameNO);
	    isNameUsed = false;
	    for( int i =0; i<Lab3D.labObjs.Count;i++){
	      if(Lab3D.labObjs[i] != labObj && labObj.showName == Lab3D.labObjs[i].showName){
	        isNameUsed = true;
	        nameNO++;
	        break;
	      }
	    }
	  }

	  labObj.parentName = "";
	  labObj.prefabName = "PrefabObjects/LaZhu";
	  labObj.type = LabProgram.strLaZhu;
	  labObj.iSelectOrder = 0;
	  labObj.position0 = transform.position;
	  labObj.eulerAngles0 = transform.eulerAngles;
	  labObj.scale0 = transform.localScale;
	  labObj.isCastShadows = true;
	  labObj.isRigidbody = false;

	  // An orthographic main camera sets Is3D with position limit type 0 on every axis, and a
	  // perspective one sets Is2D with type 2; Update swaps these when the camera mode changes.
	  if(Camera.main.orthographic){
	    labObj.limitPXType = 0;
	    labObj.limitPYType = 0;
	    labObj.limitPZType = 0;
	    Is3D = true;
	  }else{
	    labObj.limitPXType = 2;
	    labObj.limitPYType = 2;
	    labObj.limitPZType = 2;
	    Is2D = true;
	  }

      // Allowed positions are the desktop box shrunk by 1 on x and 1.25 on z, and on y by 2 at the
      // bottom but only 1 at the top.
      labObj.limitMinPosition = new Vector3(Lab3D.labScene.desktopMin.x+1f, 
          Lab3D.labScene.desktopMin.y+2f, Lab3D.labScene.desktopMin.z+1.25f);

      labObj.limitMaxPosition = new Vector3(Lab3D.labScene.desktopMax.x-1f,
          Lab3D.labScene.desktopMax.y-1f,Lab3D.labScene.desktopMax.z-1.25f);

	  // Only yaw gets its own limit type, and the angle range below is zero on x and z and 0 to
	  // 360 on y.
	  labObj.limitEXType = 1;
	  labObj.limitEYType = 2;
	  labObj.limitEZType = 1;

      labObj.limitMinEulerAngles = new Vector3(0, 0, 0);
      labObj.limitMaxEulerAngles = new Vector3(0, 360, 0);

	  // Slot order matters: slots 0 and 1 hold S_1's helper boxes and slots 2 and 3 hold S_2's.
	  // PreparObjDatasForRun, LateUpdate and DealObjDatasInUpdate_RuningAndPause all use these
	  // same indexes.
	  labObj.vector3Dates.Add(S1_Cub_0.transform.position);
	  labObj.vector3Dates.Add(S1_Cub_1.transform.position);
	  labObj.vector3Dates.Add(S2_Cub_0.transform.position);
	  labObj.vector3Dates.Add(S2_Cub_1.transform.position);
	  // boolDates[0] and boolDates[1] hold the active state of S_1 and S_2, so both tubes start
	  // hidden.
	  labObj.boolDates.Add(false);
	  labObj.boolDates.Add(false);
	  // optStrDates holds the showNames of the objects to bind, and an empty string means no
	  // binding. Entries 0 and 1 go to S_1; entries 2 and 3 go to S_2.
	  labObj.optStrDates.Add("");
	  labObj.optStrDates.Add("");
	  labObj.optStrDates.Add("");
	  labObj.optStrDates.Add("");
	  // floatDates holds one chosen beam number per tube; -1 means none is chosen, and the panel
	  // shows it as the empty choice.
	  labObj.floatDates.Add(-1f);
	  labObj.floatDates.Add(-1f);

	  labObj.x0 = gameObject.transform.position.x;
	  labObj.y0 = gameObject.transform.position.y;
	  labObj.z0 = gameObject.transform.position.z;

	  labObj.rx0 = gameObject.transform.eulerAngles.x;
	  labObj.ry0 = gameObject.transform.eulerAngles.y;
	  labObj.rz0 = gameObject.transform.eulerAngles.z;

	  labObj.dLength0 = gameObject.transform.localScale.x;
	  labObj.dWidth0 = gameObject.transform.localScale.y;
	  labObj.dHeight0 = gameObject.transform.localScale.z;

      labObj.isMenuEnable = true;
	  labObj.labMenu = new LabMenu();
	  labObj.labMenu.menuPosition = new Vector3(0, 0, 0);
      // Two menu entries, both with state 2; the strMenu and iMenuState arrays are sized to match
      // iCount.
      labObj.labMenu.iCount = 2;
      labObj.labMenu.strMenu = new string[2];
      labObj.labMenu.iMenuState = new int[2];
      labObj.labMenu.isShowing = false;
      labObj.labMenu.strMenu[0] = "打开光线开关";
      labObj.labMenu.iMenuState[0] = 2;
      labObj.labMenu.strMenu[1] = "关闭光线开关";
      labObj.labMenu.iMenuState[1] = 2;

      labObj.settingDialogName = "LabStatic1000";
		
		// Registration comes last, after the unique-name search, so the list receives a fully
		// filled record.
		Lab3D.labObjs.Add(labObj);
    }
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private void Start () {
		// Runs first so that labObj.x through rz are copied from x0 through rz0 before the
		// variables below read them.
		PreparObjDatasForRun();

		LabProgram.BL bl;
		bl = new LabProgram.BL();
		// Six entries are added to LabProgram.BLs, each named from the showName current at Start,
		// and each starts with equal initial and current values. A later rename through
		// ApplyPropertyPanel does not touch these entries.
		bl.name = labObj.showName+"-x坐标";
		bl.strType = "";
		bl.strNote = "";
		bl.strInitValue = labObj.x.ToString();
		bl.strValue = bl.strInitValue;
		LabProgram.BLs.Add(bl);

        bl = new LabProgram.BL();
		bl.name = labObj.showName+"-y坐标";
		bl.strType = "";
		bl.strNote = "";
		bl.strInitValue = labObj.y.ToString();
		bl.strValue = bl.strInitValue;
		LabProgram.BLs.Add(bl);

        bl = new LabProgram.BL();
		bl.name = labObj.showName+"-z坐标";
		bl.strType = "";
		bl.strNote = "";
		bl.strInitValue = labObj.z.ToString();
		bl.strValue = bl.strInitValue;
		LabProgram.BLs.Add(bl);

        bl = new LabProgram.BL();
		bl.name = labObj.showName+"-roll角";
		bl.strType = "";
		bl.strNote = "";
		bl.strInitValue = labObj.rx.ToString();
		bl.strValue = bl.strInitValue;
		LabProgram.BLs.Add(bl);

        bl = new LabProgram.BL();
		bl.name = labObj.showName+"-yaw角";
		bl.strType = "";
		bl.strNote = "";
		bl.strInitValue = labObj.ry.ToString();
		bl.strValue = bl.strInitValue;
		LabProgram.BLs.Add(bl);

        bl = new LabProgram.BL();
		bl.name = labObj.showName+"-pitch角";
		bl.strType = "";
		bl.strNote = "";
		bl.strInitValue = labObj.rz.ToString();
		bl.strValue = bl.strInitValue;
		LabProgram.BLs.Add(bl);
    }
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private void Update () {
		// Syncing first means x0 through rz0 and the helper-box slots hold this frame's transform
		// before any later step reads them.
		DealObjDatasInUpdate_RuningAndPause();

		// Awake sets Is3D in orthographic mode and Is2D in perspective mode, so this switch fires
		// when the camera mode changes.
		if(!Camera.main.orthographic && Is3D){
			labObj.limitPXType = 2;
			labObj.limitPYType = 2;
			labObj.limitPZType = 2;
			Is3D = false;
			Is2D = true;
		}else if(Camera.main.orthographic && Is2D){
			labObj.limitPXType = 0;
			labObj.limitPYType = 0;
			labObj.limitPZType = 0;
			Is3D = true;
			Is2D = false;
		}

		// Runs after the limit types are refreshed, so these calls receive labObj with the types
		// for the current camera mode.
		Lab3D.FixPosition(labObj);
		Lab3D.FixVelocity(labObj);
	}
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private void LateUpdate () {
		// When any helper box sits on the Invisible layer, a left-button release stores all four
		// box positions in slot order.
		if(S1_Cub_0.layer == LayerMask.NameToLayer("Invisible") || S1_Cub_1.layer == LayerMask.NameToLayer("Invisible")
			|| S2_Cub_0.layer == LayerMask.NameToLayer("Invisible") || S2_Cub_1.layer == LayerMask.NameToLayer("Invisible")){
		  if(Input.GetMouseButtonUp(0)){
			labObj.vector3Dates[0] = S1_Cub_0.transform.position;
			labObj.vector3Dates[1] = S1_Cub_1.transform.position;
			labObj.vector3Dates[2] = S2_Cub_0.transform.position;
			labObj.vector3Dates[3] = S2_Cub_1.transform.position;
		  }
		}

		// Counts from 1, so after the loop XunHuangNum is one more than the number of beams drawn.
		// The count grows by one each pass, so the loop runs until an anchor is missing.
		XunHuangNum = 1;
		for (int i = 0; i < XunHuangNum; i++) {
		  // Stops at the first index where either tube lacks an anchor, so a gap ends the chain
		  // even if later anchors exist.
		  if(S_1.GetComponent<S_1>().S1_[i] == null || S_2.GetComponent<S_1>().S1_[i] == null){
			break;
		  }

		  // Num is the anchor-to-anchor distance, which sets the connector's size.
		  float Num = Vector3.Distance(S_1.GetComponent<S_1>().S1_[i].transform.position, 
		   			S_2.GetComponent<S_1>().S1_[i].transform.position);

		  // Connectors are found by this object's name plus the index, so each instance reuses its
		  // own children. A missing connector is created from the XuLaZhu prefab and parented
		  // here.
		  XuLaZhu[i] = GameObject.Find(gameObject.name+ "XuLaZhu"+i);
		  if(XuLaZhu[i] == null){
			XuLaZhu[i] = Instantiate(Resources.Load("PrefabObjects/XuLaZhu"))as GameObject;
			XuLaZhu[i].name = gameObject.name+ "XuLaZhu"+i;
			XuLaZhu[i].transform.SetParent(gameObject.transform);
		  }

		  // The connector sits on the S_2 anchor and turns to face the S_1 anchor. It scales
		  // uniformly by 18 times the distance, so anchors 0.5 apart give a scale of 9 on each
		  // axis.
		  XuLaZhu[i].transform.position = S_2.GetComponent<S_1>().S1_[i].transform.position;
		  XuLaZhu[i].transform.LookAt(S_1.GetComponent<S_1>().S1_[i].transform);
		  XuLaZhu[i].transform.localScale = new Vector3(Num * 18, Num * 18, Num * 18);
		  XunHuangNum++;
		}

		if(XunHuangNumEnd < XunHuangNum){
			XunHuangNumEnd = XunHuangNum;
		}

		// Destroys every slot from the first index not drawn this frame up to the highest index
		// ever counted. For example, after three connectors were once drawn (End 4), a frame that
		// draws one (count 2) destroys slots 3, 2 and 1.
		for(int j=XunHuangNumEnd-1; j>=XunHuangNum-1; j--){
			Destroy(XuLaZhu[j]);
		}
	}
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public virtual void PreparObjDatasForRun(){
	  //灯管---------------begin
	  labObj.x = labObj.x0;
	  // The stored x0 to rz0 and size values are the source: they are copied into the working
	  // fields, and the transform is then set from those.
	  labObj.y = labObj.y0;
	  labObj.z = labObj.z0;
	  labObj.rx = labObj.rx0;
	  labObj.ry = labObj.ry0;
	  labObj.rz = labObj.rz0;
	  labObj.dLength = labObj.dLength0;
	  labObj.dHeight = labObj.dHeight0;
	  labObj.dWidth = labObj.dWidth0;

	  // Scale is built as (length, width, height), as Awake stores width from y and height from z.
	  gameObject.transform.position = new Vector3((float)(labObj.x),(float)(labObj.y),(float)(labObj.z));
	  gameObject.transform.eulerAngles = new Vector3((float)(labObj.rx),(float)(labObj.ry),(float)(labObj.rz));
	  gameObject.transform.localScale = new Vector3((float)(labObj.dLength),(float)(labObj.dWidth),(float)(labObj.dHeight));

	  // Helper boxes go back to the positions saved in vector3Dates, which Update and LateUpdate
	  // keep current.
	  S1_Cub_0.transform.position = labObj.vector3Dates[0];
	  S1_Cub_1.transform.position = labObj.vector3Dates[1];
	  S2_Cub_0.transform.position = labObj.vector3Dates[2];
	  S2_Cub_1.transform.position = labObj.vector3Dates[3];

	  // Both tubes are given 2, the same figure as GuangXianShuLiang, which bounds the GuangXian
	  // loops below and in SetPropertyPanel.
	  this.S_1.GetComponent<S_1>().SetGuangXianShuLiang(2);
	  S_2.GetComponent<S_1>().SetGuangXianShuLiang(2);

	  // Tube visibility follows the toggles stored in boolDates.
	  this.S_1.SetActive(labObj.boolDates[0]);
	  S_2.SetActive(labObj.boolDates[1]);

	  // Each binding finds the record whose showName matches, then the scene object by that
	  // record's internal name, then its GuangXian/BangDingPos child. The bool fields set here
	  // belong to the S_1 component and are separate from this class's helper-box fields of the
	  // same name.
	  if(labObj.optStrDates[0] != ""){
	   for(int a =0; a<Lab3D.labObjs.Count;a++){
		   if(labObj.optStrDates[0] == Lab3D.labObjs[a].showName){
	   		this.S_1.GetComponent<S_1>().BangDingObj = GameObject.Find(Lab3D.labObjs[a].name);
			this.S_1.GetComponent<S_1>().BangDingPos = Lab3D.GetChildGameObjectStartsWith(this.S_1.GetComponent<S_1>().BangDingObj, "GuangXian/BangDingPos");
			this.S_1.GetComponent<S_1>().S1_Cub_1 = true;
			break;
		   }
	   }
	  }else{
		// An empty choice clears the flag. A name with no matching record leaves the flag and the
		// binding unchanged.
		this.S_1.GetComponent<S_1>().S1_Cub_1 = false;
	  }

	  if(labObj.optStrDates[1] != ""){
	   for(int b =0; b<Lab3D.labObjs.Count;b++){
		   if(labObj.optStrDates[1] == Lab3D.labObjs[b].showName){
	   		// Writes the same BangDingObj and BangDingPos fields as the block above, so when both
	   		// entries are set, S_1 keeps this later binding.
	   		this.S_1.GetComponent<S_1>().BangDingObj = GameObject.Find(Lab3D.labObjs[b].name);
			this.S_1.GetComponent<S_1>().BangDingPos = Lab3D.GetChildGameObjectStartsWith(this.S_1.GetComponent<S_1>().BangDingObj, "GuangXian/BangDingPos");
			this.S_1.GetComponent<S_1>().S1_Cub_2 = true;
			break;
		   }
	   }
	  }else{
		this.S_1.GetComponent<S_1>().S1_Cub_2 = false;
	  }

	  // The same lookup for S_2, whose component is also fetched as S_1; entries 2 and 3 likewise
	  // share one BangDingObj, and entry 3 is applied last.
	  if(labObj.optStrDates[2] != ""){
	   for(int c=0; c<Lab3D.labObjs.Count; c++){
		 if(labObj.optStrDates[2] == Lab3D.labObjs[c].showName){
			S_2.GetComponent<S_1>().BangDingObj = GameObject.Find(Lab3D.labObjs[c].name);
			S_2.GetComponent<S_1>().BangDingPos = Lab3D.GetChildGameObjectStartsWith(S_2.GetComponent<S_1>().BangDingObj, "GuangXian/BangDingPos");
			S_2.GetComponent<S_1>().S2_Cub_1 = true;
			break;
		 }
	   }
	  }else{
		S_2.GetComponent<S_1>().S2_Cub_1 = false;
	  }

	  if(labObj.optStrDates[3] != ""){
	   for(int d=0; d<Lab3D.labObjs.Count; d++){
		 if(labObj.optStrDates[3] == Lab3D.labObjs[d].showName){
			S_2.GetComponent<S_1>().BangDingObj = GameObject.Find(Lab3D.labObjs[d].name);
			S_2.GetComponent<S_1>().BangDingPos = Lab3D.GetChildGameObjectStartsWith(S_2.GetComponent<S_1>().BangDingObj, "GuangXian/BangDingPos");
			S_2.GetComponent<S_1>().S2_Cub_2 = true;
			break;
		 }
	   }
	  }else{
		S_2.GetComponent<S_1>().S2_Cub_2 = false;
	  }

	  // The same count, two beams per tube as given to S_1 above, sets the loop count in SetPropertyPanel.
	  for(int f=0; f<GuangXianShuLiang; f++){
		 // Every GuangXian on the tube gets the same chosen number. YCXSetBool is true only when
		 // the value is -1, the no-choice marker.
		 this.S_1.GetComponent<S_1>().GuangXian[f].GetComponent<_GuangXian_S>().YCXInt = labObj.floatDates[0];
		 if(labObj.floatDates[0] != -1f){
			this.S_1.GetComponent<S_1>().GuangXian[f].GetComponent<_GuangXian_S>().YCXSetBool = false;
		 }else{
			this.S_1.GetComponent<S_1>().GuangXian[f].GetComponent<_GuangXian_S>().YCXSetBool = true;
		 }
	  }
	  for(int g=0; g<GuangXianShuLiang; g++){
		 S_2.GetComponent<S_1>().GuangXian[g].GetComponent<_GuangXian_S>().YCXInt = labObj.floatDates[1];
		 if(labObj.floatDates[1] != -1f){
			S_2.GetComponent<S_1>().GuangXian[g].GetComponent<_GuangXian_S>().YCXSetBool = false;
		 }else{
			S_2.GetComponent<S_1>().GuangXian[g].GetComponent<_GuangXian_S>().YCXSetBool = true;
		 }
	  }
	  //灯管---------------end
	}

  	//运行状态中处理对象数据
	//你可以修改这个函数用以取得运行状态下的值
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public virtual void DealObjDatasInUpdate_RuningAndPause(){

	  // Copies the live transform back into x0 through rz0. Scale is not copied here, so dLength0,
	  // dWidth0 and dHeight0 are not updated by this method.
	  labObj.x0 = gameObject.transform.position.x;
	  labObj.y0 = gameObject.transform.position.y;
	  labObj.z0 = gameObject.transform.position.z;

	  labObj.rx0 = gameObject.transform.eulerAngles.x;
	  labObj.ry0 = gameObject.transform.eulerAngles.y;
	  labObj.rz0 = gameObject.transform.eulerAngles.z;

	  labObj.vector3Dates[0] = S1_Cub_0.transform.position;
	  labObj.vector3Dates[1] = S1_Cub_1.transform.position;
	  labObj.vector3Dates[2] = S2_Cub_0.transform.position;
	  labObj.vector3Dates[3] = S2_Cub_1.transform.position;
	}
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private void SetPropertyPanel(){
      //灯管-------------------------------begin
	  S_1_YCXNum = 0;
	  // Finds the largest YCXNumber among each tube's GuangXian, starting from 0, so the
	  // beam-number dropdowns cover them all; if every value is negative the result stays 0.
	  for(int i=0; i<GuangXianShuLiang; i++){
		  if(S_1_YCXNum <= this.S_1.GetComponent<S_1>().GuangXian[i].GetComponent<_GuangXian_S>().YCXNumber){
		   S_1_YCXNum = this.S_1.GetComponent<S_1>().GuangXian[i].GetComponent<_GuangXian_S>().YCXNumber;
		  }
	  }
	  S_2_YCXNum = 0;
	  for(int i=0; i<GuangXianShuLiang; i++){
		  if(S_2_YCXNum <= S_2.GetComponent<S_1>().GuangXian[i].GetComponent<_GuangXian_S>().YCXNumber){
		   S_2_YCXNum = S_2.GetComponent<S_1>().GuangXian[i].GetComponent<_GuangXian_S>().YCXNumber;
		  }
	  }

      // The panel list is rebuilt from empty, and the order of the Add calls below is the index
      // contract ApplyPropertyPanel relies on. Index 0 is a label and 1 the name; indexes 2 to 5
      // are the S_1 toggle, two bindings and beam number; 6 to 9 are the same for S_2; 10 is a
      // label, 11 to 13 the position, 14 a label, and 15 to 17 the angles.
      Lab3D.propertySets.Clear();
      Lab3D.rectPropertyRect = new Rect(0, 0, 470, 306);
      Lab3D.PropertyContentHeight = 250f;
      Lab3D.isPropertySetsFormHasInitButton = false;
      Lab3D.isPropertySetsFormHasBLButton = false;

	  PropertySet pS0 = new PropertySet();
	  pS0.strName = "";
	  pS0.strCenter = "基本属性";
	  pS0.strType = LabProgram.strLabel;
	  Lab3D.propertySets.Add(pS0);

	  PropertySet pS1 = new PropertySet();
	  pS1.strName = "名称";
	  pS1.strEnd = "";
	  pS1.strType = LabProgram.strTextBox;
	  pS1.strPlaceholder = "";
	  pS1.strProperty = labObj.showName;
	  pS1.isStrCannotEmpty = true;
	  pS1.isNameOrder = true;
	  Lab3D.propertySets.Add(pS1);

	  PropertySet pS2 = new PropertySet();
	  pS2.strName = "接收灯管-显示";
	  pS2.strEnd = "";
	  pS2.strType = LabProgram.strToggle;
	  pS2.bProperty = labObj.boolDates[0];
	  Lab3D.propertySets.Add(pS2);

	  PropertySet pS3 = new PropertySet();
	  pS3.strName = "规则对象";
	  pS3.strEnd = "";
      pS3.strType = LabProgram.strDropdown;
	  pS3.strPlaceholder = "";
      // Binding dropdowns always begin with an empty choice, which is stored as an empty
      // optStrDates entry and clears the binding.
      pS3.dropdownLists.Add("");
      // Only records of the listed types are offered; the pS4 and pS7 lists also admit strTouJing.
      for(int i=0; i<Lab3D.labObjs.Count; i++){
        if(Lab3D.labObjs[i].type == LabProgram.strLuSaiBan || Lab3D.labObjs[i].type == LabProgram.strIntelligentLaZhu
           || Lab3D.labObjs[i].type == LabProgram.strGuangYuan){
          pS3.dropdownLists.Add(Lab3D.labObjs[i].showName);
        }
      }
	  pS3.strProperty = labObj.optStrDates[0];
	  Lab3D.propertySets.Add(pS3);

	  PropertySet pS4 = new PropertySet();
	  pS4.strName = "被取出NPC光线";
	  pS4.strEnd = "";
      pS4.strType = LabProgram.strDropdown;
	  pS4.strPlaceholder = "";
      pS4.dropdownLists.Add("");
      for(int i=0; i<Lab3D.labObjs.Count; i++){
        if(Lab3D.labObjs[i].type == LabProgram.strLuSaiBan || Lab3D.labObjs[i].type == LabProgram.strIntelligentLaZhu
           || Lab3D.labObjs[i].type == LabProgram.strGuangYuan || Lab3D.labObjs[i].type == LabProgram.strTouJing){
          pS4.dropdownLists.Add(Lab3D.labObjs[i].showName);
        }
      }
	  pS4.strProperty = labObj.optStrDates[1];
	  Lab3D.propertySets.Add(pS4);

	  PropertySet pS5 = new PropertySet();
	  pS5.strName = "选择光线编号";
	  pS5.strEnd = "";
	  pS5.strType = LabProgram.strDropdown;
	  pS5.strPlaceholder = "";
	  // Offers 0 up to the largest YCXNumber, with the empty choice last; a largest value of 2
	  // gives 0, 1, 2 and empty.
	  for(int g=0; g<=S_1_YCXNum+1; g++){
		 string strNum = g.ToString();
		 if(g == S_1_YCXNum+1){
			strNum = "";
		 }
		 pS5.dropdownLists.Add(strNum);
	  }
	  // A stored -1 preselects the empty choice.
	  if(labObj.floatDates[0] != -1f){
	  	pS5.strProperty = labObj.floatDates[0].ToString();
	  }else{
	  	pS5.strProperty = "";
	  }
	  Lab3D.propertySets.Add(pS5);

	  PropertySet pS6 = new PropertySet();
	  pS6.strName = "发送灯管-显示";
	  pS6.strEnd = "";
	  pS6.strType = LabProgram.strToggle;
	  pS6.bProperty = labObj.boolDates[1];
	  Lab3D.propertySets.Add(pS6);

	  PropertySet pS7 = new PropertySet();
	  pS7.strName = "规则对象1编号";
	  pS7.strEnd = "";
      pS7.strType = LabProgram.strDropdown;
	  pS7.strPlaceholder = "";
      pS7.dropdownLists.Add("");
      for(int i=0; i<Lab3D.labObjs.Count; i++){
        if(Lab3D.labObjs[i].type == LabProgram.strLuSaiBan || Lab3D.labObjs[i].type == LabProgram.strIntelligentLaZhu
           || Lab3D.labObjs[i].type == LabProgram.strGuangYuan || Lab3D.labObjs[i].type == LabProgram.strTouJing){
          pS7.dropdownLists.Add(Lab3D.labObjs[i].showName);
        }
      }
	  pS7.strProperty = labObj.optStrDates[2];
	  Lab3D.propertySets.Add(pS7);

	  PropertySet pS8 = new PropertySet();
	  pS8.strName = "光线偏振片-激光条数-选择";
	  pS8.strEnd = "";
      pS8.strType = LabProgram.strDropdown;
	  pS8.strPlaceholder = "";
      pS8.dropdownLists.Add("");
      for(int i=0; i<Lab3D.labObjs.Count; i++){
        if(Lab3D.labObjs[i].type == LabProgram.strLuSaiBan || Lab3D.labObjs[i].type == LabProgram.strIntelligentLaZhu
           || Lab3D.labObjs[i].type == LabProgram.strGuangYuan){
          pS8.dropdownLists.Add(Lab3D.labObjs[i].showName);
        }
      }
	  pS8.strProperty = labObj.optStrDates[3];
	  Lab3D.propertySets.Add(pS8);

	  PropertySet pS9 = new PropertySet();
	  pS9.strName = "选择光线编号";
	  pS9.strEnd = "";
	  pS9.strType = LabProgram.strDropdown;
	  pS9.strPlaceholder = "";
	  for(int n =0; n<=S_2_YCXNum+1;n++){
		  string strNum = n.ToString();
		  if(n == S_2_YCXNum+1){
			strNum = "";
		  }
		  pS9.dropdownLists.Add(strNum);
	  }
	  if(labObj.floatDates[1] != -1f){
	  	pS9.strProperty = labObj.floatDates[1].ToString();
      }else{
	  	pS9.strProperty = "";
      }
	  Lab3D.propertySets.Add(pS9);

	  PropertySet pS10 = new PropertySet();
	  pS10.strName = "";
	  pS10.strCenter = "位置";
	  pS10.strType = LabProgram.strLabel;
	  Lab3D.propertySets.Add(pS10);

		PropertySet pS11 = new PropertySet();
		pS11.strName = "x坐标";
		pS11.strEnd = "米";
		pS11.strType = LabProgram.strEditBox;
		pS11.strPlaceholder = "";
		// Each value is formatted with Lab3D.strNumberRule and parsed back, so the box shows it
		// rounded to that format. Limits are inclusive: x runs from -1 to 1, y from 0 to 1, z from
		// -0.75 to 0.75, and each angle from -360 to 360.
		pS11.dProperty = System.Double.Parse(labObj.x0.ToString(Lab3D.strNumberRule));
	    pS11.isStrCannotEmpty = true;
		pS11.isdMinMax = true;
		pS11.dmin = -1;
		pS11.isdminInclude = true;
		pS11.dmax = 1;
		pS11.isdmaxInclude = true;
		Lab3D.propertySets.Add(pS11);

		PropertySet pS12 = new PropertySet();
		pS12.strName = "y坐标";
		pS12.strEnd = "米";
		pS12.strType = LabProgram.strEditBox;
		pS12.strPlaceholder = "";
		pS12.dProperty = System.Double.Parse(labObj.y0.ToString(Lab3D.strNumberRule));
	    pS12.isStrCannotEmpty = true;
		pS12.isdMinMax = true;
		pS12.dmin = 0;
		pS12.isdminInclude = true;
		pS12.dmax = 1;
		pS12.isdmaxInclude = true;
		Lab3D.propertySets.Add(pS12);

		PropertySet pS13 = new PropertySet();
		pS13.strName = "z坐标";
		pS13.strEnd = "米";
		pS13.strType = LabProgram.strEditBox;
		pS13.strPlaceholder = "";
		pS13.dProperty = System.Double.Parse(labObj.z0.ToString(Lab3D.strNumberRule));
	    pS13.isStrCannotEmpty = true;
		pS13.isdMinMax = true;
		pS13.dmin = -0.75;
		pS13.isdminInclude = true;
		pS13.dmax = 0.75;
		pS13.isdmaxInclude = true;
		Lab3D.propertySets.Add(pS13);

	  PropertySet pS14 = new PropertySet();
	  pS14.strName = "";
	  pS14.strCenter = "角度";
	  pS14.strType = LabProgram.strLabel;
	  Lab3D.propertySets.Add(pS14);

		PropertySet pS15 = new PropertySet();
		pS15.strName = "roll角";
		pS15.strEnd = "度";
		pS15.strType = LabProgram.strEditBox;
		pS15.strPlaceholder = "";
		pS15.dProperty = System.Double.Parse(labObj.rx0.ToString(Lab3D.strNumberRule));
	    pS15.isStrCannotEmpty = true;
		pS15.isdMinMax = true;
		pS15.dmin = -360;
		pS15.isdminInclude = true;
		pS15.dmax = 360;
		pS15.isdmaxInclude = true;
		Lab3D.propertySets.Add(pS15);

		PropertySet pS16 = new PropertySet();
		pS16.strName = "yaw角";
		pS16.strEnd = "度";
		pS16.strType = LabProgram.strEditBox;
		pS16.strPlaceholder = "";
		pS16.dProperty = System.Double.Parse(labObj.ry0.ToString(Lab3D.strNumberRule));
	    pS16.isStrCannotEmpty = true;
		pS16.isdMinMax = true;
		pS16.dmin = -360;
		pS16.isdminInclude = true;
		pS16.dmax = 360;
		pS16.isdmaxInclude = true;
		Lab3D.propertySets.Add(pS16);

		PropertySet pS17 = new PropertySet();
		pS17.strName = "pitch角";
		pS17.strEnd = "度";
        pS17.strType = LabProgram.strEditBox;
		pS17.strPlaceholder = "";
		pS17.dProperty = System.Double.Parse(labObj.rz0.ToString(Lab3D.strNumberRule));
	    pS17.isStrCannotEmpty = true;
		pS17.isdMinMax = true;
		pS17.dmin = -360;
		pS17.isdminInclude = true;
		pS17.dmax = 360;
		pS17.isdmaxInclude = true;
		Lab3D.propertySets.Add(pS17);

	  //灯管-------------------------------end
	}
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private void ApplyPropertyPanel(){
      // Reads propertySets by the fixed index order SetPropertyPanel builds; the first increment
      // skips the header label at index 0.
      int reNum=0;
      reNum++;

      // The new showName is taken as entered, without the suffix search Awake performs.
      labObj.showName = Lab3D.propertySets[reNum++].strProperty;
      labObj.boolDates[0] = Lab3D.propertySets[reNum++].bProperty;
      labObj.optStrDates[0] = Lab3D.propertySets[reNum++].strProperty;
      labObj.optStrDates[1] = Lab3D.propertySets[reNum++].strProperty;

      // The empty choice stores -1; any other choice is parsed as an integer and stored in the
      // float slot.
      if(Lab3D.propertySets[reNum].strProperty == "")
      {
        labObj.floatDates[0] = -1;   
      }else{
        labObj.floatDates[0] = int.Parse(Lab3D.propertySets[reNum].strProperty);  
      }
      reNum++;

      labObj.boolDates[1] = Lab3D.propertySets[reNum++].bProperty;
      labObj.optStrDates[2] = Lab3D.propertySets[reNum++].strProperty;
      labObj.optStrDates[3] = Lab3D.propertySets[reNum++].strProperty;

      if(Lab3D.propertySets[reNum].strProperty == "")
      {
        labObj.floatDates[1] = -1;   
      }else{
	    labObj.floatDates[1] = int.Parse(Lab3D.propertySets[reNum].strProperty);
      }
      reNum++;

      // Skips the position label at index 10.
      reNum++;
	  labObj.x0 = Lab3D.propertySets[reNum++].dProperty;
	  labObj.y0 = Lab3D.propertySets[reNum++].dProperty;
	  labObj.z0 = Lab3D.propertySets[reNum++].dProperty;

      // Skips the angle label at index 14.
      reNum++;
	  labObj.rx0 = Lab3D.propertySets[reNum++].dProperty;
	  labObj.ry0 = Lab3D.propertySets[reNum++].dProperty;
	  labObj.rz0 = Lab3D.propertySets[reNum++].dProperty;

	  // Applies all edited values at once: transform, helper boxes, visibility, bindings and beam
	  // numbers.
	  PreparObjDatasForRun();
	}
}
