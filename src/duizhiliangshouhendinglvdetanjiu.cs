/*
 * Runs a timed visual sequence when jiarebolibang is called and zxp's flag is set: saizi follows
 * the boli1 path and then the boli2 path. It is then snapped to a fixed local position while yanwu
 * fades in, bolibang fades, huoyan is shown and qiqiu scales up. Each step starts the next through
 * iTween's oncomplete callback, which calls the named method on this GameObject. Renaming a method
 * without changing its string breaks the chain.
 */
using UnityEngine;

public class duizhiliangshouhendinglvdetanjiu : MonoBehaviour
{
public float h;
	
public Transform zxpshazi;
	
public Transform saizi;
	
public GameObject bolibang;
	
public GameObject yanwu;
	
public GameObject huoyan;
	
public GameObject qiqiu;
	
public duizhiliangshouhengdinglvdetanjiu_zxp zxp;
	
public duizhiliangshouhengdinglvdetanjiu_fm fm;
	
		// Use this for initialization
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	void Start()
	{
		// Reading .material gives this renderer its own material instance, so the _Cutoff change
		// affects only zxpshazi and not other objects sharing the material.
		zxpshazi.GetComponent<Renderer>().material.SetFloat("_Cutoff", -0.0475f);
	}

	// Update is called once per frame
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	void Update()
	{
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	public void jiarebolibang()
	{
		Debug.Log(zxp.b);
		// Nothing happens unless zxp's collider currently overlaps an object named FM. If the flag
		// is false, the whole chain is skipped.
		if (zxp.b)
		{
			iTween.MoveTo(saizi.gameObject, iTween.Hash("path", iTweenPath.GetPath("boli1"), "time", 1, "oncomplete", "jiarebolibang2", "oncompletetarget", gameObject));
		}
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	void jiarebolibang1()
	{

		iTween.FadeTo(bolibang, iTween.Hash("alpha", 0.5f, "time", 2, "oncomplete", "OnBolibangFaded", "oncompletetarget", gameObject));
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	void jiarebolibang2()
	{
		iTween.MoveTo(saizi.gameObject, iTween.Hash("path", iTweenPath.GetPath("boli2"), "time", 1, "oncomplete", "jiarebolibang3", "oncompletetarget", gameObject));
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	void jiarebolibang3()
	{
		// Placed directly rather than tweened, so saizi lands on this exact local position however
		// the boli2 path ended.
		saizi.transform.localPosition = new Vector3(0.0172f, 0.085f, -0.0003f);
		iTween.FadeTo(yanwu, iTween.Hash("alpha", 0.95f, "time", 3, "oncomplete", "OnYanwuFaded", "oncompletetarget", gameObject));
		iTween.FadeTo(bolibang, iTween.Hash("alpha", -0.5f, "time", 2));
		huoyan.SetActive(true);
		iTween.ScaleTo(qiqiu, new Vector3(0.9f, 0.9f, 0.9f), 2.5f);
	}
}
