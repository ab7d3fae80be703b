/*
 * Drives a red flashlight object in the lab scene: on Awake it registers itself in Lab3D's shared
 * object list with a menu, and on Start it exposes its pose as program variables. Each Update
 * keeps the stored pose and movement limits in step with the transform and the camera mode. It
 * then casts a ray from dianTongRay along that object's negative local x axis, and on a head hit
 * FanSheLit follows mirror bounces from head to head, placing one spotlight per bounce.
 * SetPropertyPanel and ApplyPropertyPanel share one fixed entry order in Lab3D.propertySets, and
 * applying ends by pushing the values back through PreparObjDatasForRun.
 */
using UnityEngine;

public class _ShouDianTong_red_S : MonoBehaviour
{
	// Prefabs
	public GameObject dianTongRay;
	/// <summary>
	/// Source of the colour, intensity and spot angle that the first bounce spotlight starts from;
	/// PreparObjDatasForRun sets its colour and intensity from colorDates[0].
	/// </summary>
	public Light beamLight;
	public static bool HitBool;

	/// <summary>
	/// Child objects found by name prefix in Awake; PreparObjDatasForRun tints both with
	/// colorDates[0], so both must exist before Start.
	/// </summary>
	private GameObject DengPao;
	private GameObject GuangZhu;
	// Internal variables
	private Ray ray;
	/// <summary>
	/// Shared between Update and FanSheLit: Update's first raycast fills it, and FanSheLit reads it
	/// for bounce zero and then overwrites it with each later raycast.
	/// </summary>
	private RaycastHit hit;
	//障碍物的Layer;
	private LayerMask mask;
	//last prefabs
	private GameObject[] SportLit = new GameObject[30];
	//当前预制体的总数量
	int NamNumber;
	/// <summary>
	/// Highest chain length seen so far, compared with NamNumber in Update to find spotlights left
	/// over from longer chains.
	/// </summary>
	int NamNymberEnd;
	public int nReflections;//激活光束的次数
	/// <summary>
	/// The reflection angle, direction and last hit point carry from one bounce to the next inside
	/// FanSheLit, so each bounce builds on the previous one.
	/// </summary>
	private float angle;
	private Vector3 inDirection;
	private Vector3 Hit_Point;
	private Vector3 Ray_star;
	/// <summary>
	/// Running bounce length: half the first segment, then the mean of the previous value and each
	/// new segment; it lowers intensity and widens spot angle.
	/// </summary>
	private float Distance;

	//检测 变量
	private bool Is2D = false;
	private bool Is3D = false;

	private LabObjectOptics labObj;

	void Awake()
	{
		//游戏物体自身初始设定
		DengPao = Lab3D.GetChildGameObjectStartsWith(gameObject, "DengPao|");
		GuangZhu = Lab3D.GetChildGameObjectStartsWith(gameObject, "GuangZhu|");

		//基础设置
		labObj = new LabObjectOptics();
		labObj.gmeObj = this.gameObject;
		// Post-increment: if ObjNameNO is 5, the scene object becomes 光源5, ObjNameNO becomes 6,
		// and the shown name below starts at 光源6.
		gameObject.name = "光源" + Lab3D.ObjNameNO++;
		labObj.name = gameObject.name;
		int nameIndex = 0;
		labObj.showName = "光源" + (Lab3D.ObjNameNO + nameIndex);
		// Whenever a shown name clashes, the number goes up and i = -1 restarts the scan from
		// index 0, so the name ends at the first number no other entry uses; with 光源6 and 光源7
		// taken it settles on 光源8.
		for (int i = 0; i < Lab3D.labObjs.Count; i++)
		{
			if (Lab3D.labObjs[i] == labObj)
			{
				continue;
			}
			if (labObj.showName == Lab3D.labObjs[i].showName)
			{
				nameIndex++;
				labObj.showName = "光源" + (Lab3D.ObjNameNO + nameIndex);
				i = -1;
			}
		}
		labObj.parentName = "";
		labObj.prefabName = "_ShouDianTong_red_S";
		labObj.type = "OBJ_SHANDIANTONG";
		labObj.iSelectOrder = 1;
		labObj.position0 = transform.position;
		labObj.eulerAngles0 = transform.eulerAngles;
		labObj.scale0 = transform.localScale;
		labObj.isCastShadows = true;
		labObj.isRigidbody = false;
		// Sets the limit type for each axis by camera mode, and Update changes it again whenever
		// the mode flips during play.
		if (Camera.main.orthographic == true)
		{
			labObj.limitPXType = 0;
			labObj.limitPYType = 0;
			labObj.limitPZType = 0;
			Is3D = true;
		}
		else
		{
			labObj.limitPXType = 2;
			labObj.limitPYType = 2;
			labObj.limitPZType = 2;
			Is2D = true;
		}

        //限制型参数
        labObj.limitMinPosition = new Vector3(
            Lab3D.labScene.desktopMin.x + 1,
            Lab3D.labScene.desktopMin.y + 2,
            Lab3D.labScene.desktopMin.z + 1.25f);
        // The allowed box is the desktop bounds inset by 1 on x, by 2 at the bottom and 1 at the
        // top on y, and by 1.25 on z.
        labObj.limitMaxPosition = new Vector3(
            Lab3D.labScene.desktopMax.x-1,
            Lab3D.labScene.desktopMax.y-1,
            Lab3D.labScene.desktopMax.z - 1.25f);
        labObj.limitEXType = 0;
        labObj.limitEYType = 0;
        labObj.limitEZType = 0;

		// colorDates[0] is the one colour slot that every other method reads; it must be added
		// here before Start runs.
		labObj.colorDates.Add(new Color(1, 0, 0));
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
		// iCount, strMenu and iMenuState must agree in length; both entries get state 2.
		labObj.labMenu.iCount = 2;
		labObj.labMenu.strMenu = new string[2];
		labObj.labMenu.iMenuState = new int[2];
		labObj.labMenu.isShowing = false;
		labObj.labMenu.strMenu[0] = "设置";
		labObj.labMenu.iMenuState[0] = 2;
		labObj.labMenu.strMenu[1] = "更多";
		labObj.labMenu.iMenuState[1] = 2;
		labObj.settingDialogName = "属性面板";
		Lab3D.labObjs.Add(labObj);
    }

    void Start()
	{
		// Must run first: it copies the x0..rz0 values into x..rz, which the variables below take
		// as their initial values.
		PreparObjDatasForRun();

		// Registers six program variables named from showName, one each for x, y, z, rx, ry and
		// rz, all starting with strValue equal to strInitValue.
		LabProgram.BL bl;

		bl = new LabProgram.BL();
		bl.name = labObj.showName + "VAR_NAME_1";
		bl.strType = "";
		bl.strNote = "VAR_NOTE_1";
		bl.strInitValue = labObj.x.ToString();
		bl.strValue = bl.strInitValue;
		LabProgram.BLs.Add(bl);

		bl = new LabProgram.BL();
		bl.name = labObj.showName + "VAR_NAME_2";
		bl.strType = "";
		bl.strNote = "VAR_NOTE_2";
		bl.strInitValue = labObj.y.ToString();
		bl.strValue = bl.strInitValue;
		LabProgram.BLs.Add(bl);

		bl = new LabProgram.BL();
		bl.name = labObj.showName + "VAR_NAME_3";
		bl.strType = "";
		bl.strNote = "VAR_NOTE_3";
		bl.strInitValue = labObj.z.ToString();
		bl.strValue = bl.strInitValue;
		LabProgram.BLs.Add(bl);

		bl = new LabProgram.BL();
		bl.name = labObj.showName + "VAR_NAME_4";
		bl.strType = "";
		bl.strNote = "VAR_NOTE_4";
		bl.strInitValue = labObj.rx.ToString();
		bl.strValue = bl.strInitValue;
		LabProgram.BLs.Add(bl);

		bl = new LabProgram.BL();
		bl.name = labObj.showName + "VAR_NAME_5";
		bl.strType = "";
		bl.strNote = "VAR_NOTE_5";
		bl.strInitValue = labObj.ry.ToString();
		bl.strValue = bl.strInitValue;
		LabProgram.BLs.Add(bl);

		bl = new LabProgram.BL();
		bl.name = labObj.showName + "VAR_NAME_6";
		bl.strType = "";
		bl.strNote = "VAR_NOTE_6";
		bl.strInitValue = labObj.rz.ToString();
		bl.strValue = bl.strInitValue;
		LabProgram.BLs.Add(bl);
	}

    private void Update()
    {
        //在游戏运行中，一直保持 位置，旋转角度，缩放值 的更新
        DealObjDatasInUpdate_RuningAndPause();

        // While this object is on the named layer and mouseState is 1, the body is frozen
        // (kinematic, asleep, zero velocity); otherwise gravity follows isUseGravity and only
        // vertical velocity is kept, so horizontal drift stops each frame.
        if (gameObject.layer == LayerMask.NameToLayer("LAYER_NAME") && Lab3D.mouseState == 1)
        {
            if (labObj.gmeObj.GetComponent<Rigidbody>() != null)
            {
                labObj.gmeObj.GetComponent<Rigidbody>().useGravity = false;
                labObj.gmeObj.GetComponent<Rigidbody>().isKinematic = true;
                labObj.gmeObj.GetComponent<Rigidbody>().Sleep();
                labObj.gmeObj.GetComponent<Rigidbody>().velocity = new Vector3(0, 0, 0);
            }
        }
        else
        {
            if (labObj.gmeObj.GetComponent<Rigidbody>() != null)
            {
                labObj.gmeObj.GetComponent<Rigidbody>().useGravity = labObj.isUseGravity;
                labObj.gmeObj.GetComponent<Rigidbody>().WakeUp();
                labObj.gmeObj.GetComponent<Rigidbody>().velocity = new Vector3(0, labObj.gmeObj.GetComponent<Rigidbody>().velocity.y, 0);
            }
        }

        // Awake sets Is3D in orthographic mode and Is2D in perspective mode, so a switch happens
        // when the camera mode changes.
        if (Camera.main.orthographic == false && Is3D == true)
        {
            labObj.limitPXType = 2;
            labObj.limitPYType = 2;
            labObj.limitPZType = 2;
            Is3D = false;
            Is2D = true;
        }
        else if (Camera.main.orthographic == true && Is2D == true)
        {
            labObj.limitPXType = 0;
            labObj.limitPYType = 0;
            labObj.limitPZType = 0;
            Is3D = true;
            Is2D = false;
        }

        // Runs after the limit types above are settled, so it applies the current camera mode's
        // limits.
        Lab3D.FixPosition(labObj);
        Lab3D.FixVelocity(labObj);

        // The beam leaves dianTongRay along its negative local x axis, so that child's orientation
        // sets the beam direction.
        ray = new Ray(dianTongRay.transform.position, -dianTongRay.transform.right);
        // Layers in this mask are excluded from every raycast through ~mask, both here and in
        // FanSheLit.
        mask = (1 << 2) |  (1 << LayerMask.NameToLayer("RayZhangai")) | (4); // Ignore Raycast and Ray
        //开始发射光束

        // The chain count is reset every frame, so a miss removes the old chain.
        NamNumber = 0;
        if (Physics.Raycast(ray, out hit, 1000, ~mask))
        {
            // Either name enters FanSheLit, but bounce zero there only acts on ShouDianTongHead3;
            // a hit on the other name leaves NamNumber at 0 and places no spotlight.
            if (hit.collider.name == "ShouDianTongHead3" || hit.collider.name == "HEAD_NAME_2")
            {
                FanSheLit();
            }
        }

        if (NamNymberEnd < NamNumber)
        {
            NamNymberEnd = NamNumber;
        }
        // Destroys spotlights left over from a longer chain in an earlier frame. NamNymberEnd
        // holds the highest count seen, so if the chain drops from 3 to 1, SportLit[2] and
        // SportLit[1] are destroyed. A miss this frame destroys the whole old chain.
        for (int i = NamNymberEnd; i > NamNumber; i--)
        {
            Destroy(SportLit[i - 1]);
        }
    }

    /// <summary>
    /// Builds the spotlight chain for this frame. nReflections begins at 1 and each successful
    /// bounce adds one, so the loop runs once more only after a hit; it stops at the first ray that
    /// misses a ShouDianTongHead3 collider, or after 30 spotlights.
    /// </summary>
    public void FanSheLit()
    {
        // The loop bound grows by one after each hit, so the chain keeps going while every new ray
        // lands on a head and stops at the first miss, or once NamNumber reaches the array length.
        nReflections = 1;

        for (int i = 0; i < nReflections && NamNumber < SportLit.Length; i++)
        {

            // Bounce zero reuses the hit from Update's raycast; later bounces cast their own ray
            // along the reflected direction.
            if (i == 0)
            {
                if (hit.collider.name == "ShouDianTongHead3")
                {
                    // Example: a head 4 units from the source gives Distance 2; with beam
                    // intensity 3 the spotlight gets intensity 1, and its spot angle is the beam's
                    // plus 2 + 60.
                    Distance = Vector3.Distance(dianTongRay.transform.position, hit.point) / 2;

                    Vector3 toHit = hit.point - dianTongRay.transform.position;

                    //反射计算
                    angle = Vector3.Angle(toHit, hit.normal) - 90.0f;

                    inDirection = Vector3.RotateTowards(toHit, hit.normal, 2 * angle * Mathf.Deg2Rad, 0);

                    Ray_star = hit.point;
                    Hit_Point = hit.point;
                    ray = new Ray(Ray_star, inDirection);

                    // Spotlights are named from this object's name, ZuoBiao and the index, so one
                    // from a previous frame is found and moved instead of being created again.
                    SportLit[NamNumber] = GameObject.Find(gameObject.name + "ZuoBiao" + NamNumber);                 //存在的物体赋予目标obj
                    if (SportLit[NamNumber] == null)                                                                        //判断物体是否存在
                    {
                        // Loads the prefab from Resources by name; it must carry a Light
                        // component, which the lines below read.
                        SportLit[NamNumber] = (GameObject)Instantiate(Resources.Load("ShouZhangan_blue_S"));        //创建物体
                        SportLit[NamNumber].name = gameObject.name + "ZuoBiao" + NamNumber;
                    }

                    SportLit[NamNumber].transform.position = Ray_star;
                    // Points the spotlight one unit along the reflected ray, so it shines in the
                    // outgoing direction.
                    SportLit[NamNumber].transform.LookAt(ray.GetPoint(1));

                    SportLit[NamNumber].GetComponent<Light>().color = beamLight.color;
                    SportLit[NamNumber].GetComponent<Light>().intensity = beamLight.intensity - Distance;
                    SportLit[NamNumber].GetComponent<Light>().spotAngle = beamLight.spotAngle + Distance + Distance * 30;

                    NamNumber += 1;

                    nReflections += 1;

                }
            }
            else
            {
                //引入反射光线的方向
                if (Physics.Raycast(ray, out hit, 1000, ~mask) && hit.collider.name == "ShouDianTongHead3")
                {

                    //折射光束的长度；
                    Distance = (Distance + Vector3.Distance(Hit_Point, hit.point)) / 2;

                    print(Distance);

                    //反射计算
                    angle = Vector3.Angle(inDirection, hit.normal) - 90.0f;

                    inDirection = Vector3.RotateTowards(inDirection, hit.normal, 2 * angle * Mathf.Deg2Rad, 0);

                    Ray_star = hit.point;
                    Hit_Point = hit.point;
                    ray = new Ray(Ray_star, inDirection);

                    SportLit[NamNumber] = GameObject.Find(gameObject.name + "ZuoBiao" + NamNumber);                 //存在的物体赋予目标obj
                    if (SportLit[NamNumber] == null)                                                                        //判断物体是否存在
                    {
                        SportLit[NamNumber] = (GameObject)Instantiate(Resources.Load("ShouZhangan_blue_S"));        //创建物体
                        SportLit[NamNumber].name = gameObject.name + "ZuoBiao" + NamNumber;
                    }

                    //光的存储效果和颜色效果变更
                    SportLit[NamNumber].transform.position = Ray_star;
                    SportLit[NamNumber].transform.LookAt(ray.GetPoint(1));
                    SportLit[NamNumber].GetComponent<Light>().color = beamLight.color;
                    // Each later spotlight starts from the previous spotlight's values rather than
                    // the beam's, so intensity keeps falling and spot angle keeps widening along
                    // the chain; this relies on NamNumber being at least 1 here.
                    SportLit[NamNumber].GetComponent<Light>().intensity = SportLit[NamNumber - 1].GetComponent<Light>().intensity - Distance;
                    SportLit[NamNumber].GetComponent<Light>().spotAngle = SportLit[NamNumber - 1].GetComponent<Light>().spotAngle + Distance * 30;

                    NamNumber += 1;
                    nReflections++;
                }
            }
        }
    }


    //预置场景中物体的设定-运行前物体参数设定
    public virtual void PreparObjDatasForRun()
    {
        // Resets the live pose and size from the stored *0 values, then applies colour, intensity
        // and transform from them. Both Start and ApplyPropertyPanel end up here.
        labObj.x = labObj.x0;
        labObj.y = labObj.y0;
        labObj.z = labObj.z0;
        labObj.rx = labObj.rx0;
        labObj.ry = labObj.ry0;
        labObj.rz = labObj.rz0;
        labObj.dLength = labObj.dLength0;
        labObj.dHeight = labObj.dHeight0;
        labObj.dWidth = labObj.dWidth0;

        beamLight.color = labObj.colorDates[0];

        DengPao.GetComponent<MeshRenderer>().material.color = labObj.colorDates[0];

        GuangZhu.GetComponent<MeshRenderer>().material.color = labObj.colorDates[0];
        // Intensity scales with the colour's alpha: alpha 1 gives 3 and alpha 0.5 gives 1.5.
        beamLight.intensity = labObj.colorDates[0].a * 3;

        gameObject.transform.position = new Vector3((float)labObj.x, (float)labObj.y, (float)labObj.z);
        gameObject.transform.eulerAngles = new Vector3((float)labObj.rx, (float)labObj.ry, (float)labObj.rz);
        // Awake filled dWidth0 from y and dHeight0 from z, so the scale vector uses Length, Width,
        // Height order to match.
        gameObject.transform.localScale = new Vector3((float)labObj.dLength, (float)labObj.dWidth, (float)labObj.dHeight);
    }

    //运行中，实时更新；
    public virtual void DealObjDatasInUpdate_RuningAndPause()
    {
        // Copies the transform back into the *0 values every frame, so a dragged object's pose is
        // what the property panel and the next PreparObjDatasForRun see; scale is not copied back.
        labObj.x0 = gameObject.transform.position.x;
        labObj.y0 = gameObject.transform.position.y;
        labObj.z0 = gameObject.transform.position.z;
        labObj.rx0 = gameObject.transform.eulerAngles.x;
        labObj.ry0 = gameObject.transform.eulerAngles.y;
        labObj.rz0 = gameObject.transform.eulerAngles.z;
    }

    /// <summary>
    /// Rebuilds the shared Lab3D.propertySets from scratch, so the panel shows whichever object
    /// built it last. There are 16 entries in a fixed order that ApplyPropertyPanel reads by index:
    /// title, name, colour, five blanks, title, x, y, z, title, rx, ry, rz.
    /// </summary>
    private void SetPropertyPanel()
    {
        PropertySet ls;

        //open
        Lab3D.propertySets.Clear();

        Lab3D.rectPropertyRect = new Rect(0, 0, 450, 256);
        Lab3D.PropertyContentHeight = 200;
        Lab3D.isPropertySetsFormHasInitButton = false;
        Lab3D.isPropertySetsFormHasBLButton = false;

        ls = new PropertySet();
        ls.strName = "";
        ls.strCenter = "物体属性";
        ls.strType = "TYPE_TITLE";
        Lab3D.propertySets.Add(ls);

        ls = new PropertySet();
        ls.strName = "名称";
        ls.strEnd = "";
        ls.strType = "TYPE_NAME";
        ls.strPlaceholder = "";
        ls.strProperty = labObj.showName;
        ls.isStrCannotEmpty = true;
        ls.isNameOrder = true;
        Lab3D.propertySets.Add(ls);

        ls = new PropertySet();
        ls.strName = "颜色";
        ls.strEnd = "";
        ls.strType = "颜色";
        ls.colProperty = labObj.colorDates[0];
        Lab3D.propertySets.Add(ls);

        ls = new PropertySet();
        ls.strType = "空";
        Lab3D.propertySets.Add(ls);

        ls = new PropertySet();
        ls.strType = "空";
        Lab3D.propertySets.Add(ls);

        ls = new PropertySet();
        ls.strType = "空";
        Lab3D.propertySets.Add(ls);

        ls = new PropertySet();
        ls.strType = "空";
        Lab3D.propertySets.Add(ls);

        ls = new PropertySet();
        ls.strType = "空";
        Lab3D.propertySets.Add(ls);

        ls = new PropertySet();
        ls.strName = "";
        ls.strCenter = "中心坐标";
        ls.strType = "TYPE_TITLE";
        Lab3D.propertySets.Add(ls);

        ls = new PropertySet();
        ls.strName = "POS_LABEL_1";
        ls.strEnd = "POS_UNIT";
        ls.strType = "滚动框";
        ls.strPlaceholder = "";
        // Rounds through Lab3D.strNumberRule before parsing, so the panel shows the value in that
        // format rather than at full precision.
        ls.dProperty = double.Parse(labObj.x0.ToString(Lab3D.strNumberRule));
        ls.isStrCannotEmpty = true;
        ls.isdMinMax = true;
        // Range is -1 to 1 for x, 0 to 1 for y and -0.75 to 0.75 for z, all ends included.
        ls.dmin = -1;
        ls.isdminInclude = true;
        ls.dmax = 1;
        ls.isdmaxInclude = true;
        Lab3D.propertySets.Add(ls);

        ls = new PropertySet();
        ls.strName = "POS_LABEL_2";
        ls.strEnd = "POS_UNIT";
        ls.strType = "滚动框";
        ls.strPlaceholder = "";
        ls.dProperty = double.Parse(labObj.y0.ToString(Lab3D.strNumberRule));
        ls.isStrCannotEmpty = true;
        ls.isdMinMax = true;
        ls.dmin = 0;
        ls.isdminInclude = true;
        ls.dmax = 1;
        ls.isdmaxInclude = true;
        Lab3D.propertySets.Add(ls);

        ls = new PropertySet();
        ls.strName = "POS_LABEL_3";
        ls.strEnd = "POS_UNIT";
        ls.strType = "滚动框";
        ls.strPlaceholder = "";
        ls.dProperty = double.Parse(labObj.z0.ToString(Lab3D.strNumberRule));
        ls.isStrCannotEmpty = true;
        ls.isdMinMax = true;
        ls.dmin = -0.75;
        ls.isdminInclude = true;
        ls.dmax = 0.75;
        ls.isdmaxInclude = true;
        Lab3D.propertySets.Add(ls);

        ls = new PropertySet();
        ls.strName = "";
        ls.strCenter = "旋转角度";
        ls.strType = "TYPE_TITLE";
        Lab3D.propertySets.Add(ls);

        ls = new PropertySet();
        ls.strName = "ROT_LABEL_1";
        ls.strEnd = "ROT_UNIT";
        ls.strType = "滚动框";
        ls.strPlaceholder = "";
        ls.dProperty = double.Parse(labObj.rx0.ToString(Lab3D.strNumberRule));
        ls.isStrCannotEmpty = true;
        ls.isdMinMax = true;
        ls.dmin = -360;
        ls.isdminInclude = true;
        ls.dmax = 360;
        ls.isdmaxInclude = true;
        Lab3D.propertySets.Add(ls);

        ls = new PropertySet();
        ls.strName = "ROT_LABEL_2";
        ls.strEnd = "ROT_UNIT";
        ls.strType = "滚动框";
        ls.strPlaceholder = "";
        ls.dProperty = double.Parse(labObj.ry0.ToString(Lab3D.strNumberRule));
        ls.isStrCannotEmpty = true;
        ls.isdMinMax = true;
        ls.dmin = -360;
        ls.isdminInclude = true;
        ls.dmax = 360;
        ls.isdmaxInclude = true;
        Lab3D.propertySets.Add(ls);

        ls = new PropertySet();
        ls.strName = "ROT_LABEL_3";
        ls.strEnd = "ROT_UNIT";
        ls.strType = "滚动框";
        ls.strPlaceholder = "";
        ls.dProperty = double.Parse(labObj.rz0.ToString(Lab3D.strNumberRule));
        ls.isStrCannotEmpty = true;
        ls.isdMinMax = true;
        ls.dmin = -360;
        ls.isdminInclude = true;
        ls.dmax = 360;
        ls.isdmaxInclude = true;
        //close
        Lab3D.propertySets.Add(ls);
    }

    private void ApplyPropertyPanel()
    {
        // Walks the entries in the order SetPropertyPanel adds them: skips the title at 0, reads
        // name 1 and colour 2, skips 3 to 8 (five blanks and a title), reads x, y, z at 9 to 11,
        // skips the title at 12, and reads rx, ry, rz at 13 to 15. Adding or moving an entry there
        // shifts every index here.
        int i = 0;
        i++;
        labObj.showName = Lab3D.propertySets[i++].strProperty;
        labObj.colorDates[0] = Lab3D.propertySets[i++].colProperty;
        i++;
        i++;
        i++;
        i++;
        i++;
        i++;
        labObj.x0 = Lab3D.propertySets[i++].dProperty;
        labObj.y0 = Lab3D.propertySets[i++].dProperty;
        labObj.z0 = Lab3D.propertySets[i++].dProperty;
        i++;
        labObj.rx0 = Lab3D.propertySets[i++].dProperty;
        labObj.ry0 = Lab3D.propertySets[i++].dProperty;
        labObj.rz0 = Lab3D.propertySets[i++].dProperty;
        // Pushes the edited *0 values and colour straight onto the transform, light and materials.
        PreparObjDatasForRun();
    }
}
