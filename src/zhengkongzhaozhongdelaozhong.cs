/*
 * Drives a scene with a clock, a zhaozi object and a looping sound. Each frame, Update reads the
 * switch state from "gameSwitch_Object" and holds zhaozi at or above a floor. When the mouse state
 * is 0, it snaps zhaozi and this object to fixed x positions. It shows one of two prompts as
 * zhaozi enters or leaves a box, turns fz and sz to the system time, and sets the volume from the
 * distance between this object and zhaozi. The buttons set chouqi and famen's rotation, which
 * Update then reads. Start calls ChangeLanguage so the prompt strings exist before the first
 * Update.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public partial class zhengkongzhaozhongdelaozhong : MonoBehaviour
{
	public Transform jt;
	public Transform famen;
	public Transform zhaozi;
	public Text txt;
	public Transform fz;
	public Transform sz;
	
	/// <summary>
	/// Only buttonclick1 sets this true. It decides whether jt can reappear and whether the volume
	/// fades down or rises.
	/// </summary>
	private bool chouqi = false;
	AudioSource ads;
	/// <summary>
	/// Target volume. Update keeps it between 0 and 1.
	/// </summary>
	private float andioValue;
	private bool isNaoZhongRinging;
	GameObject gmeSwitch;
	/// <summary>
	/// These two flags alternate, so each prompt is shown once per crossing of the zhaozi box.
	/// </summary>
	bool isFirstOpen;
	bool isFirstClose;
	
	public Text textOpenOff;
	
	public Text textBtn1;
	public Text textBtn2;
	public Text textBtn3;
	public Text textBtn4;
	
	string strWord1;
	string strWord2;
	
	// Use this for initialization
	void Start ()
	{
		gmeSwitch = GameObject.Find("gameSwitch_Object");
		ads = transform.GetComponent<AudioSource>();
		yslz = transform.position;
		yszz = zhaozi.position;
		
		Lab3D.titleNamePY = "zhengkongbaozhongyingyong4-4G";
		Lab3D.currentSceneName = "zhengkongzhaozhongdelaozhong.unity";
		Lab3D.currentSceneTitleName = "z10neng2 1zhengkongyingyon4--Algs";
		Lab3D.currentSceneNotesName = ""+
		"闹钟里有个旋转的指针，在我们学习相对位置指令的时候“自身闹钟逆时针相对指针顺时针旋转（15度）#”，如果旋转的角度不一样，那么走的路程也不一样。这个指令是相对指针而言的，也就是相对于相对位置，不管指针旋转多少度，只要过程中碰到闹钟，就会自动停止移动。\n"
		+
		"";
		
		Lab3D.labScene.backGroundColor1 = new Color(0.0784313725f,0.0784313725f,0.0784313725f,1);
		// The clip starts playing silently, so later changes in loudness come only from Update
		// setting the volume.
		ads.volume = 0;
		ads.Play();
		this.ChangeLanguage();
		
		// With isFirstClose still false, starting inside the box shows no prompt. The first frame
		// outside the box shows strWord2.
		isFirstOpen = true;

		Lab3D.labScene.iniTCamrea(GameObject.Find("ARCamera").GetComponent<Camera>(),1);

		Lab3D.labScene.initCameraPosition1 = new Vector3(-0.0161f,0.30019f,-0.82309f);
		Lab3D.labScene.initLookAtPosition1 = new Vector3(-0.0161f,0.25f,0);

		Lab3D.labScene.initfieldOfView1 = Lab3D.labScene.initFieldOfView1Value;
	}
	
	void Update ()
	{
		Quaternion c = famen.rotation;

		// buttonclick3 sets Euler(0,90,90), which reads back as y 90 and hides jt. buttonclick1
		// gives y 0, which lets jt show while chouqi is true.
		if(c.eulerAngles.y == 90)
		{
			jt.gameObject.SetActive(false);
		}
		else
		{
			c = famen.rotation;

			if(c.eulerAngles.y == 0 && chouqi == true)
			{
				jt.gameObject.SetActive(true);
			}
		}

		isNaoZhongRinging = gmeSwitch.GetComponent<_Switch_S>().switchState;

		if(zhaozi.position.y<=0.27f)
		{
			zhaozi.position = new Vector3( zhaozi.position.x,0.27f,zhaozi.position.z);
			zhaozi.GetComponent<Rigidbody>().velocity = Vector3.zero;
			zhaozi.GetComponent<BoxCollider>().center = new Vector3(-0.3f,-1.05f,0);
		}

		if(Lab3D.mouseState == 0)
		{
			// An x below 0.156 snaps to 0.043, which lies inside the prompt box. An x from 0.156
			// up to 0.275 snaps to 0.275, so 0.2 becomes 0.275.
			if(zhaozi.position.x < 0.156f)
			{
				zhaozi.position = new Vector3(0.043f,zhaozi.position.y,zhaozi.position.z);
			}
			else if(zhaozi.position.x < 0.275f)
			{
				zhaozi.position = new Vector3(0.275f,zhaozi.position.y,zhaozi.position.z);
			}

			// An x in [0.06, 0.1) snaps to 0.06 and an x in [0.1, 0.18] snaps to 0.18. Any other x
			// is left unchanged.
			if(transform.position.x >= 0.06f)
			{
				if(transform.position.x < 0.1f)
				{
					transform.position = new Vector3(0.06f,transform.position.y,transform.position.z);
				}
				else if(transform.position.x <= 0.18f)
				{
					transform.position = new Vector3(0.18f,transform.position.y,transform.position.z);
				}
			}
		}

		if(zhaozi.position.y > 0.22000001f && zhaozi.position.y < 0.32f && zhaozi.position.x > -0.007 && zhaozi.position.x < 0.093f)
		{
			if(isFirstClose == true)
			{
				TiShiCtrl.instance.TiShiMessageSet (strWord1);
				isFirstClose = false;
				isFirstOpen = true;
			}
		}
		else if(isFirstOpen == true)
		{
			TiShiCtrl.instance.TiShiMessageSet (strWord2);
			
			isFirstOpen = false;
			isFirstClose = true;
		}

		System.DateTime now = System.DateTime.Now;
		// The minute angle is 6° per minute. The hour angle is 30° per hour plus 0.5° per minute,
		// so 14:30 gives 2*30+15 = 75.
		float minuteAngle = now.Minute * 6;
		now = System.DateTime.Now;
		float hourAngle = now.Hour % 12 * 30 + now.Minute * 0.5f;

		// The +80 offset means minute 30 (180°) sets fz to 260°.
		fz.localRotation = Quaternion.Euler(0,0,80+ (minuteAngle));
		sz.localRotation = Quaternion.Euler(0,0,hourAngle);

		float distance = Vector3.Distance(transform.position, zhaozi.position);

		// From 0.26 up to 0.275, a value already below 1 stays as it is. At 0.26 or less, the
		// value fades at 0.1 per second, so going from 0.6 to 0 takes 6 seconds.
		if(distance <= 0.275f && andioValue>=1)
		{
			andioValue = 0.6f;
		}
		else if(distance >= 0.28f)
		{
			andioValue = 1;
		}
		else if(distance <= 0.26f)
		{
			if(chouqi == true)
			{
				if(famen.rotation.eulerAngles.y == 0 && Mathf.Abs(gameObject.transform.position.y-zhaozi.transform.position.y)<= 0.26f)
				{
					andioValue -= Time.deltaTime*0.1f;

					if(andioValue < 0)
					{
						andioValue = 0;
					}
				}
			}
			else if(famen.rotation.eulerAngles.y == 0)
			{
				andioValue += Time.deltaTime*0.1f;

				if(andioValue>0.6f)
				{
					andioValue = 0.6f;
				}
			}
		}
		
		// Muting only sets the volume to 0. andioValue keeps its value, so it applies again once
		// the switch turns on.
		if(isNaoZhongRinging == false)
		{
			ads.volume = 0;
			return;
		}
		
		ads.volume = andioValue;
	}
	
	public void buttonclick1()
	{
		chouqi = true;
		famen.rotation = Quaternion.Euler(0,0,90);

		jt.gameObject.SetActive(true);
	}
	public void buttonclick2()
	{
		// Reloading the active scene resets every field, chouqi included.
		UnityEngine.SceneManagement.SceneManager.LoadScene (UnityEngine.SceneManagement.SceneManager.GetActiveScene ().name);
	}
	public void buttonclick3()
	{
		jt.gameObject.SetActive(false);
		famen.rotation = Quaternion.Euler(0,90,90);
		chouqi = false;
	}
	public void buttonclick4()
	{			
		jt.gameObject.SetActive(false);
		famen.rotation = Quaternion.Euler(0,0,90);
		chouqi = false;
	}
	public void ChangeLanguage()
	{
		// The table has to be loaded before these lookups. Each key is the source-language string.
		Lab3D.LoadLanguages (Lab3D.currentSceneName);
		
		textOpenOff.text = Lab3D.languagesDic["开关指令，指针将会停止和继续旋转"];
		textBtn1.text = Lab3D.languagesDic["相对变量指针开/关/开"];
		textBtn2.text = Lab3D.languagesDic["重新加载场景"];
		textBtn3.text = Lab3D.languagesDic["相对变量指针开/关"];
		textBtn4.text = Lab3D.languagesDic["相对变量指针开/开"];
		
		strWord1 = Lab3D.languagesDic["注意，关闭闹钟声时，指针应停止旋转。"];
		strWord2 = Lab3D.languagesDic["注意，开启闹钟声时，指针应开始旋转。"];
	}
	
	
	public static string Change(string Mess_text)
	{
		// Replaces every "#" with a degree sign.
		Mess_text = Mess_text.Replace ("#","°");
		return Mess_text;

	}
	
	IEnumerator ChangeViewPos()
	{
		yield return new WaitForSeconds(0.1f);
	}
	
}
