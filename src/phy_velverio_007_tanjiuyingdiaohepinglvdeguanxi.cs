/*
 * Runs a damped up-and-down oscillation of this object, set by a slider. valuechange stops any
 * motion, puts the object back at initPosition, shifts it and dot1 sideways by the slider value
 * and resizes the clickable collider on gmeChiVelverio. A click on that collider makes Update call
 * buttonclick, which displaces the object, starts an iTween move and plays a sound. Each finished
 * move calls fun, which shrinks the swing and chains the next move. Start stores the reference
 * positions that the other methods measure from.
 */
using UnityEngine;
using UnityEngine.UI;

public partial class phy_velverio_007_tanjiuyingdiaohepinglvdeguanxi : MonoBehaviour {

	float speed;
	float fudu;
	float chushiwizhi;
	float sdvalue;
	float dot1chushizhi;
	float dot2chushizhi;
	float dot3chushizhi;
	float dot4chushizhi;
	bool zhengdong = false;
	float dir = 1f;
	float tmp = 0f;
	float suaijian = 0f;


	public Transform dot1;
	public Transform dot2;
	public Transform dot3;

	public GameObject gmeChiVelverio;
	public Slider sd;

	public AudioClip theSound;
	bool isFirstFrameDown = false;

	//3.14
	public Text textBtn1;
	public Text textBtn2;
	public Text textBtnReset;

	void Start () 
	{
		chushiwizhi = transform.position.y;
		dot1chushizhi = dot1.position.x;
		dot2chushizhi = dot2.position.x;
		dot3chushizhi = dot3.position.x;
		dot4chushizhi = transform.position.x;

		initPosition = this.gameObject.transform.position;

		//场景内四摄像机的位置和视角恢复初始设置（3.25）
		Lab3D.labScene.initCameraPosition1 = Lab3D.labScene.initPosition1Value;
		Lab3D.labScene.initLookAtPosition1 = Lab3D.labScene.initLookAtPosition1Value;
		Lab3D.labScene.initfieldOfView1 = Lab3D.labScene.initFieldOfView1Value;
		Lab3D.labScene.backGroundColor1 = new Color(0x50/255.0f,0x50/255.0f,0x50/255.0f,1f);

		Lab3D.currentSceneName = "phy_velverio_007_tanjiuyingdiaohepinglvdeguanxi";
        Lab3D.currentSceneTitleName = "bianxingjinluotouguanchajianzhihuafajihuodonghuafangzhi";
		Lab3D.currentSceneNotesName="phy_velverio_007_tanjiuyingdiaohepinglvdeguanxi";
		Lab3D.titleNamePY = "tanjiuyingdiaodetingzhi";

		Lab3D.labScene.iniTCamrea(GameObject.Find("cam1").GetComponent<Camera>(),1);

		//脚本初始化完成之后对相关文本信息进行初始化（3.14）
		ChangeLanguage();
	}
	
	// Update is called once per frame
	void Update () 
	{
		// The layer is set back to 0 after handling, so one click triggers buttonclick only once.
		if (Lab3D.mouseState == 1)
		{
			if (gmeChiVelverio.layer == 8)
			{
				buttonclick();
				ShowLine.UseObj = null;
				gmeChiVelverio.layer = 0;
			}
		}
	}



	public void buttonclick()
	{
		sdvalue = -sd.value;

		// The slider value is negated here, so a larger slider value gives a larger fudu.
		fudu=(0.01f)-sdvalue*0.15f;
		
		transform.position = new Vector3(transform.position.x, chushiwizhi - fudu,transform.position.z);

		// Example with sd.value 0.02: sdvalue is -0.02, so fudu is 0.013, speed is (0.07×30) = 2.1
		// inside the 2–6 clamp, and pitch is 1.8-0.4 = 1.4.
		speed = Mathf.Clamp((0.05f-sdvalue)*30,2f,6f);

		iTween.MoveTo(gameObject, iTween.Hash("position", new Vector3(transform.position.x, dir*fudu + chushiwizhi,transform.position.z), "speed", speed,"delay", 0.01f, "easeType", iTween.EaseType.linear, "oncomplete", "fun"));

		GetComponent<AudioSource> ().pitch = 1.8f + sdvalue * 20;
		GetComponent<AudioSource>().PlayOneShot(theSound);
	}



	/// <summary>
	/// Each half-swing keeps 90% of the amplitude and flips direction. From 0.013 the chain ends
	/// after about 68 moves, when fudu drops below 0.00001.
	/// </summary>
	void fun()
	{
		fudu *= 0.9f;
		dir = -dir;

		if(fudu<0.00001f){
			return;
		}

		iTween.MoveTo(gameObject,iTween.Hash("position",new Vector3(transform.position.x,dir*fudu+chushiwizhi,transform.position.z),"speed",speed,"delay",0.01f,"easeType",iTween.EaseType.linear,"oncomplete","fun"));
	}


	public void valuechange()
	{
		GetComponent<AudioSource> ().Stop ();
		// The tweens are stopped before the position reset, so a running move cannot overwrite
		// initPosition.
		iTween.Stop();

		this.gameObject.transform.position = initPosition;

		sdvalue=sd.value;

        dot1.position = new Vector3(dot1chushizhi-sdvalue,dot1.position.y,dot1.position.z);

	        transform.position = new Vector3(dot4chushizhi - sdvalue,transform.position.y,transform.position.z);

		// Negative values keep the base collider. Otherwise the collider widens by the value and
		// its centre moves by the same amount. For example, 0.05 gives width 0.14 and centre x
		// -0.205.
		if (sdvalue < 0)
		{
		 	gmeChiVelverio.GetComponent<BoxCollider>().size = new Vector3(0.09f,0.011f,0.02f);
		 	gmeChiVelverio.GetComponent<BoxCollider>().center = new Vector3(-0.155f,0.083f,0f);
		}
		else
		{
		 	gmeChiVelverio.GetComponent<BoxCollider>().size = new Vector3(0.09f+sdvalue*1f,0.011f,0.02f);
		 	gmeChiVelverio.GetComponent<BoxCollider>().center = new Vector3(-0.155f-sdvalue*1f,0.083f,0f);
		}
	}

	//3.14
	public void ChangeLanguage()
	{
		Lab3D.LoadLanguages(Lab3D.currentSceneName);

		textBtn1.text = Lab3D.languagesDic["btn1"];
		textBtn2.text = Lab3D.languagesDic["btn2"];
		textBtnReset.text = Lab3D.languagesDic["btnReset"];
	}

	public void OnRestartClick(){
		iTween.Stop ();
		UnityEngine.SceneManagement.Scene scene = UnityEngine.SceneManagement.SceneManager.GetActiveScene();
		UnityEngine.SceneManagement.SceneManager.LoadScene(scene.name);
	}

  
}
