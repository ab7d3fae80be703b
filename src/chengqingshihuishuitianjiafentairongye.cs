/*
 * Runs a two-step animation that adds one liquid and then another. tjshihuishui moves
 * dg_shihuishui along a path and starts psshihuishui. Update then raises the shihuishui material's
 * _Cutoff until it reaches 2.5, and after that sends the object back and sets b2. tjfengtai does
 * nothing until b2 is set. Once it runs, it moves dg_fengtai and plays psfentai, and Update fades
 * the colour of shihuishui. When the fade completes, dg_fengtai is moved along a final path.
 */
using UnityEngine;

public class chengqingshihuishuitianjiafentairongye : MonoBehaviour
{
	public Transform dg_fengtai;
	public Transform dg_shihuishui;
	public Transform shihuishui;
	public ParticleSystem psfentai;
	public ParticleSystem psshihuishui;
	/// <summary>
	/// b1 drives the _Cutoff rise in Update, b2 allows tjfengtai to run, and b3 starts the colour
	/// fade once.
	/// </summary>
	bool b1=false;
	bool b2=false;
    bool b3=false;
    //Use this for initialization
    void Start () {
	
	}
	
	//Update is called once per frame
	void Update () {
		if (b1) {
			float shihuishui_height = shihuishui.GetComponent<Renderer> ().material.GetFloat ("_Cutoff");
			shihuishui_height += Time.deltaTime * 0.75f;
			// The rate is 0.75 per second, so a value starting at 0 reaches the 2.5 cap after
			// about 3.3 seconds.
			if (shihuishui_height >= 2.5f) {
				shihuishui_height = 2.5f;
				b1 = false;
				iTween.MoveTo (dg_shihuishui.gameObject, iTween.Hash ("path", iTweenPath.GetPath ("chengqingshihuishuitianjiafentairongyeShihuishuiFanhui"), "time", 2, "oncomplete", "djshs2", "oncompletetarget", gameObject));
				psshihuishui.gameObject.SetActive (false);
			}
			shihuishui.GetComponent<Renderer> ().material.SetFloat ("_Cutoff", shihuishui_height);
		}
        if (b3)
        {
            // b3 is cleared right after the call, so ColorTo starts only once rather than every
            // frame.
            iTween.ColorTo(shihuishui.gameObject, iTween.Hash("color", new Color(1f, 0.3f, 0.3f, 0.7f), "time", 3, "oncomplete", "djft2", "oncompletetarget", gameObject));
            b3 = false;
        }
	}


	//添加石灰水动画
	public void tjshihuishui()
	{
		iTween.MoveTo (dg_shihuishui.gameObject, iTween.Hash ("path", iTweenPath.GetPath ("chengqingshihuishuitianjiafentairongyeShihuishui"), "time", 2, "oncomplete", "djshs1", "oncompletetarget", gameObject));
	}
	//开始倒入石灰水
	void djshs1 ()
	{
		psshihuishui.gameObject.SetActive (true);
		psshihuishui.Stop ();
		psshihuishui.Play ();
		b1 = true;
	}
	void djshs2()
	{
		b2 = true;
	}
	//分台动画
	public void tjfengtai()
	{
		// b2 is set only by djshs2, after the return move finishes, so calls made before then are
		// ignored.
		if (b2) {
			iTween.MoveTo (dg_fengtai.gameObject, iTween.Hash ("path", iTweenPath.GetPath ("chengqingshihuishuitianjiafentairongyeFengtai"), "time", 2, "oncomplete","djft1", "oncompletetarget", gameObject));
		}
	}
	//分台后
	void djft1()
	{
		psfentai.gameObject.SetActive(true);
		psfentai.Stop ();
		psfentai.Play ();
		b3 = true;
	}
	void djft2()
	{
		psfentai.gameObject.SetActive (false);
		iTween.MoveTo (dg_fengtai.gameObject, iTween.Hash ("path", iTweenPath.GetPath ("chengqingshihuishuitianjiafentairongyeFengtaiFenmoguan"), "time", 2));
	}
}
