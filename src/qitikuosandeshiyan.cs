/*
 * Runs an interactive bottle scene: the user drags a cap onto a bottle, a divider plate is moved
 * away, and a shader threshold on the inner mesh is lowered over time while the bottle is tinted.
 * Update reads Lab3D.mouseState each frame. Before IsBegin, the cap's tilt follows its x position;
 * once it is released near a fixed anchor, it is pinned under downPing. After that, GeBan leaving
 * an x window starts the run once, and GeBan reaching the slider's end point brings up the diagram
 * view. The button handlers start the slider path, reload the scene, or swap the bottle meshes for
 * the diagram meshes.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public partial class qitikuosandeshiyan : MonoBehaviour
{
    /// <summary>
    /// Render queue given to pingZi's material in Start; PingZiNeiDan is fixed at 2900, so ss
    /// against 2900 decides which of the two draws first.
    /// </summary>
    public int ss;
	//瓶子盖子
	public GameObject PZShang;
	//return按钮
	public GameObject btn1;
	//滑块路径
	public GameObject bl;
	//液面速度
	public float speed;
	//试管架子
	public Transform jiqiping;
	public GameObject pingZi;
	public GameObject pingZiDi;
	public GameObject PingZiNeiDan;
	//新增的格板
	public GameObject GeBan;

	/// <summary>
	/// Latch that keeps the one-time start block in Update (tints, slider move, collider resize)
	/// from running more than once.
	/// </summary>
	private bool IsK = false;
   
	//瓶子瓶盖移动
	private bool b;
	private iTweenPath path;       //加载滑块
	private bool isStarted;        //判断瓶子瓶盖是否移动
	private bool isFirstUpdate;    //判断是否是第一次更新
	public bool IsBegin;

	//额外的
	public float JIaodux;
	/// <summary>
	/// Local y of the cap while pinned: 0.0989 when it snaps on, 0.0974 once the start block has
	/// run.
	/// </summary>
	private float YY;
	public bool IsButtonUp = false;

	//外观 功能
	public bool isWeiGuan;
	public Transform weiGuanShiYiTuTra;
	public WeiGuanDotMove weiGuanDotMoveScript;
	public Text weiGuanButtonText;
	public Transform downPing;
	public Text txtBtnReset;
	private string strLanguage1;
	private string strLanguage2;
    // Use this for initialization
	void Start()
	{
		pingZi.GetComponent<Renderer>().material.renderQueue = ss;
		PingZiNeiDan.GetComponent<Renderer>().material.renderQueue = 2900;
		initDot = bl.transform.position;
		path = bl.GetComponent<iTweenPath>();
		Lab3D.labScene.initCameraPosition1 = new Vector3(-0.1f, 0.28f, -0.5f);
		Lab3D.labScene.initLookAtPosition1 = new Vector3(-0.1f, 0.26f, 0);
		Lab3D.labScene.initfieldOfView1 = Lab3D.labScene.initFieldOfView1Value;
		Lab3D.labScene.backGroundColor1 = new Color(0.3137255f, 0.3137255f, 0.3137255f, 1.0f);
		Lab3D.currentSceneName = "EX_chemistry_Scene3";
		Lab3D.currentSceneTitleName = "EX_chemistry_Scene3_TitleName";
		Lab3D.currentSceneNotesName = "EX_chemistry_Scene3_Notes";
		Lab3D.titleNamePY = "EX_chemistry_Scene3_TitleNamePY";
		Lab3D.labScene.iniTCamrea(GameObject.Find("Camera-0").GetComponent<Camera>(), 1);

		ChangeLanguage();
	}




	// Update is called once per frame
	void Update()
	{
        if (Lab3D.mouseState == 1)
        {
            IsButtonUp = false;
        }
        else if (Lab3D.mouseState == 0)
        {
            IsButtonUp = true;
        }

        if (!IsBegin)
        {
            // Maps the cap's x to a tilt clamped to 0..180: x=0.005 gives 180, x=-0.0255 gives 90,
            // x=-0.056 gives 0.
            JIaodux = Mathf.Clamp(180 - 180 * (0.005f - PZShang.transform.position.x) / 0.061f, 0, 180);
            PZShang.transform.rotation = Quaternion.Euler(new Vector3(JIaodux, 90, 0));
            // Snaps on only when the cap is within 0.05 of the anchor and the mouse state is 0.
            if (Vector3.Distance(PZShang.transform.position, new Vector3(0.008f, 0.089f, 0.0239f)) < 0.05F && Lab3D.mouseState == 0)
            {
                YY = 0.0989f;
                IsBegin = true;
            }
        }

        if (IsButtonUp)
        {
            // Also fires when the mouse is up and the run has not started, and it is the only
            // branch that reparents the cap under downPing; its localPosition below is then
            // relative to downPing.
            if (Vector3.Distance(PZShang.transform.position, new Vector3(0.008f, 0.089f, 0.0239f)) < 0.05F && !isStarted)
            {
                YY = 0.0989f;
                IsBegin = true;
                PZShang.transform.parent = downPing;
            }
        }

        if (IsBegin)
        {
            // Repeated every frame while IsBegin, so the cap stays pinned at YY and upside-down
            // whatever the user drags.
            PZShang.GetComponent<BoxCollider>().enabled = false;
            GeBan.GetComponent<BoxCollider>().enabled = true;
            PZShang.transform.localPosition = new Vector3(0.005f, YY, 0.0165f);
            PZShang.transform.localEulerAngles = new Vector3(180f, 90f, 0f);

            if (b)
            {
                float a = PingZiNeiDan.GetComponent<Renderer>().material.GetFloat("_WzThreshold");
                // Example: speed 0.5 and deltaTime 0.02 lower the value by 0.01 per frame; it is
                // clamped at 0 and b is cleared, which stops further change.
                a = a - Time.deltaTime * speed;
                if (a < 0)
                {
                    a = 0;
                    b = false;
                }
                PingZiNeiDan.GetComponent<Renderer>().material.SetFloat("_WzThreshold", a);
            }

            if (!IsK)
            {
                // The start block fires only when the plate has moved out of the x window from
                // -0.06 to 0.072.
                if (GeBan.transform.position.x < -0.06f || GeBan.transform.position.x > 0.072f)
                {
                    //小格板弹过去了,让瓶滑盖脱离小格板
                    b = true;
                    isStarted = true;
                    iTween.ColorTo(pingZi, new Color(0.4627451f, 0.3568628f, 0.2352941f, 0.3764706f), 21);
                    iTween.ColorTo(pingZiDi, new Color(0.4627451f, 0.3568628f, 0.2352941f, 0.3764706f), 21);
                    // Moves the slider to its end point over one second and detaches it from its
                    // parent.
                    iTween.MoveTo(bl, new Vector3(0.124f, 0.00026f, 0.0006f), 1.0f);
                    bl.transform.parent = null;
                    IsK = true;
                    // The enlarged collider on downPing is set after the cap has been pinned.
                    YY = 0.0974f;
                    downPing.GetComponent<BoxCollider>().center = new Vector3(0.005f, 0.125f, 0);
                    downPing.GetComponent<BoxCollider>().size = new Vector3(0.07f, 0.25f, 0.1f);
                }
            }

            // Distance is measured to the same point the slider is moved to above.
            if (Vector3.Distance(new Vector3(0.124f, 0.00026f, 0.0006f), GeBan.transform.position) < 0.01f)
            {
                GeBan.GetComponent<BoxCollider>().enabled = false;
                weiGuanButtonText.transform.parent.gameObject.SetActive(true);
                StartCoroutine(WeiGuanShiTuSetTrue());
            }
        }
	}

	IEnumerator WeiGuanShiTuSetTrue()
	{
        // Waits 0.02 s before showing the diagram and enabling its dot mover.
        yield return new WaitForSeconds(0.02F);
		weiGuanShiYiTuTra.gameObject.SetActive(true);
		weiGuanDotMoveScript.enabled = true;
	}
	//按下后液面提升
	public void buttonclick()
	{
		b = true;
		isStarted = true;
		// Follows the iTween path registered as "path" at speed 1; the rack below drops to y
		// -0.0075 in 0.75 s, keeping x and z.
		iTween.MoveTo(bl, iTween.Hash("path", iTweenPath.GetPath("path"), "speed", 1f));
		iTween.MoveTo(jiqiping.gameObject, new Vector3(jiqiping.position.x, -0.0075f, jiqiping.position.z), 0.75f);
		btn1.SetActive(false);
	}

	public void buttonclick2()
	{ 
		// Stops running tweens, then reloads the active scene, which resets every field to its
		// scene values.
		iTween.Stop();
		Scene scene = SceneManager.GetActiveScene();
		SceneManager.LoadScene(scene.name);
    }

    public void OnClickWeiGuanButton()
    {
        // Each call flips the mode, sets the button text from the strings loaded in
        // ChangeLanguage, and shows either the bottle meshes or the diagram meshes.
        isWeiGuan = !isWeiGuan;

        if (isWeiGuan)
        {
            weiGuanButtonText.text = strLanguage2;
            pingZi.GetComponent<MeshRenderer>().enabled = false;
            pingZiDi.GetComponent<MeshRenderer>().enabled = false;
            PingZiNeiDan.GetComponent<MeshRenderer>().enabled = false;
            // Only grandchildren of weiGuanShiYiTuTra are toggled; each must carry a MeshRenderer.
            for (int i = 0; i < weiGuanShiYiTuTra.childCount; i++)
            {
                for (int j = 0; j < weiGuanShiYiTuTra.GetChild(i).childCount; j++)
                {
                    weiGuanShiYiTuTra.GetChild(i).GetChild(j).GetComponent<MeshRenderer>().enabled = true;
                }
            }
        }
        else
        {
            weiGuanButtonText.text = strLanguage1;
            pingZi.GetComponent<MeshRenderer>().enabled = true;
            pingZiDi.GetComponent<MeshRenderer>().enabled = true;
            PingZiNeiDan.GetComponent<MeshRenderer>().enabled = true;
            for (int i = 0; i < weiGuanShiYiTuTra.childCount; i++)
            {
                for (int j = 0; j < weiGuanShiYiTuTra.GetChild(i).childCount; j++)
                {
                    weiGuanShiYiTuTra.GetChild(i).GetChild(j).GetComponent<MeshRenderer>().enabled = false;
                }
            }
        }
    }

	public void ChangeLanguage()
	{
		// Languages must be loaded for the current scene name before the dictionary lookups; Start
		// sets that name before calling this.
		Lab3D.LoadLanguages(Lab3D.currentSceneName);
		txtBtnReset.text = Lab3D.languagesDic["AllScene_Button_EN"];
		strLanguage1 = Lab3D.languagesDic["EX_chemistry_Scene3_Button1_EN"];
		strLanguage2 = Lab3D.languagesDic["EX_chemistry_Scene3_Button2_EN"];
		weiGuanButtonText.text = strLanguage1;
	}

	private void OnDestroy()
	{
		// Sets ShowLine.ViewScale to 4 when this object is destroyed, including on a scene reload.
		ShowLine.ViewScale = 4;
	}

	IEnumerator ChangeViewPos()
	{
		yield return new WaitForSeconds(0.1f);
	}

}
