/*
 * Animates scooping a powder into a tube and then adding an acid. qufenmo starts a chain of iTween
 * completion callbacks, qfm1 through qfm7. The chain tilts shiguan, lifts gaizi, dips yaoshi, tips
 * the powder into the tube and restores the pose saved in Start, and at the end it sets b.
 * quyansuan moves dg_fengtai only once b is set, and djft1 then starts two Update loops: a _Cutoff
 * rise on shihuishui and a decay of psshihuishui's emission rate.
 */
using UnityEngine;

public partial class na2co3hclfanying : MonoBehaviour {
	public GameObject shiguan;
	public GameObject yaoshi;
	public GameObject gaizi;
	public GameObject yaoshifenmo;
	public GameObject shiguanfenmo;
	public Transform dg_fengtai;
	public Transform shihuishui;
	public ParticleSystem psfentai;
	public ParticleSystem psshihuishui;
	bool b=false;
	bool b1=false;
	bool b2=false;
	Quaternion ysyaoshiro;
	Quaternion ysshiguanro;
	// Use this for initialization
	void Start () {
		// These saved poses are restored in qfm7, so yaoshi starts each run from its scene
		// position.
		ysyaoshi=yaoshi.transform.position;
		ysyaoshiro=yaoshi.transform.rotation;
		ysshiguan=shiguan.transform.position;
		ysshiguanro=shiguan.transform.rotation;
	}
	
	// Update is called once per frame
	void Update () {
		if (b1) {
			float cutoff = shihuishui.GetComponent<Renderer> ().material.GetFloat ("_Cutoff");
			cutoff += Time.deltaTime * 0.01f;
			// At 0.01 per second, a _Cutoff that starts at 0 takes 2.25 seconds to reach the
			// 0.0225 cap.
			if (cutoff >= 0.0225f) {
				cutoff = 0.0225f;
				b1 = false;
				iTween.MoveTo(dg_fengtai.gameObject,iTween.Hash("path",iTweenPath.GetPath("ts_dg_fengtai"),"time",2,"oncomplete","djshs2","oncompletetarget",gameObject));
				shiguanfenmo.SetActive(false);
			}
			shihuishui.GetComponent<Renderer> ().material.SetFloat ("_Cutoff", cutoff);
		}
		if (b2) {
			// At 5 per second, a rate of 30 falls to zero in 6 seconds.
			psshihuishui.emissionRate -= Time.deltaTime * 5;
			if (psshihuishui.emissionRate <= 0) {
				b2 = false;
				// The rate is reset to 30 before the object is deactivated, so the next activation
				// starts at full emission.
				psshihuishui.emissionRate = 30;
				psshihuishui.gameObject.SetActive (false);
			}
		}

	}
	//取分墨管
	public void qufenmo()
	{
		iTween.RotateTo (shiguan, iTween.Hash ("rotation", new Vector3 (0f, 0f, -75f), "time", 1, "oncomplete", "qfm1", "oncompletetarget", gameObject));

	}
	//取分墨管后
	void qfm1(){
		iTween.RotateTo (gaizi, new Vector3 (180, 0, 0), 2);
		iTween.MoveTo (gaizi, iTween.Hash ("path", iTweenPath.GetPath ("gz1"), "time", 2, "oncomplete", "qfm2", "oncompletetarget", gameObject));
	}
	void qfm2()
	{
		yaoshi.SetActive (true);
		// The spoon dips to height 0.057, where the powder appears in qfm3, and then rises to
		// 0.152.
		iTween.MoveTo (yaoshi, iTween.Hash ("position", new Vector3 (yaoshi.transform.position.x, 0.057f, yaoshi.transform.position.z), "time", 2, "oncomplete", "qfm3", "oncompletetarget", gameObject));
	}
	void qfm3()
	{
		yaoshifenmo.SetActive (true);
		iTween.MoveTo (yaoshi, iTween.Hash ("position", new Vector3 ( yaoshi.transform.position.x,0.152f, yaoshi.transform.position.z), "time", 0.2f, "oncomplete", "qfm4", "oncompletetarget", gameObject, "easetype", iTween.EaseType.linear));
	}
	void qfm4()
	{
		iTween.RotateTo (yaoshi, iTween.Hash ("rotation", new Vector3 (0f, 180f, 15), "time", 0.2f, "oncomplete", "qfm5", "oncompletetarget", gameObject));
	}
	void qfm5()
	{
		iTween.MoveTo (yaoshi, iTween.Hash ("path", iTweenPath.GetPath ("yc1"), "time", 2, "oncomplete", "qfm6", "oncompletetarget", gameObject));
	}
	void qfm6()
	{
		// yaoshi is parented to shiguan so the spoon turns with the tube while the tube rotates
		// upright.
		yaoshi.transform.parent = shiguan.transform;
		iTween.RotateTo (shiguan, iTween.Hash ("rotation", new Vector3 (0f, 0f, 0f), "time", 0.2f, "oncomplete", "qfm7", "oncompletetarget", gameObject));
	}
	void qfm7()
	{
		yaoshifenmo.SetActive (false);
		shiguanfenmo.SetActive (true);
		yaoshi.SetActive (false);
		yaoshi.transform.parent = null;
		// qfm7 detaches the spoon before restoring its pose, so the saved world rotation and
		// position apply directly.
		yaoshi.transform.rotation = ysyaoshiro;
		yaoshi.transform.position = ysyaoshi;
		iTween.RotateTo (gaizi, new Vector3 (0, 0, 0), 2);
		iTween.MoveTo (gaizi, iTween.Hash ("path", iTweenPath.GetPath ("gz2"), "time", 2));
		// b is set only after the whole scooping chain ends, which gates quyansuan.
		b = true;
	}
	//取盐酸
	public void quyansuan()
	{
		if (b) {
			iTween.MoveTo (dg_fengtai.gameObject, iTween.Hash ("path", iTweenPath.GetPath ("ts_gd_fengtai2"), "time", 2, "oncomplete", "djft1", "oncompletetarget", gameObject));
		}
	}
	//分台动画
	void djft1()
	{
		psfentai.gameObject.SetActive(true);
		psshihuishui.gameObject.SetActive(true);
		psfentai.Stop ();
		psfentai.Play ();
		// The two flags run independent loops in Update, one for the material and one for the
		// particles.
		b1 = true;
		b2 = true;
	}
}
