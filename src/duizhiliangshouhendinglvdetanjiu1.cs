/*
 * Runs a staged placement sequence when fangdingzi is called, provided zxp's flag is set and dz1
 * sits just above ztp. It hides the first child renderer of dz1 and dz2, lifts sazi, then brings
 * in dzi1 and dzi2 one after the other, moving each down and rotating it to zero. Finally it
 * lowers sazi back and fades colours. Each step is chained through iTween oncomplete callbacks
 * naming fun1 to fun6 on this GameObject, so the steps always run in that order.
 */
using UnityEngine;

public class duizhiliangshouhendinglvdetanjiu1 : MonoBehaviour
{
	public Transform zxpshazi;
	public Transform dzi1;
	public Transform dzi2;
	public Transform sazi;
	public Transform ztp;
	public Transform dz1;
	public Transform dz2;
	public Material mry;
	public Material mtd;
	public duizhiliangshouhengdinglvdetanjiu_zxp zxp;
	public duizhiliangshouhengdinglvdetanjiu_fm fm;
	
		// Use this for initialization
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	void Start()
	{
		zxpshazi.GetComponent<Renderer>().material.SetFloat("_Cutoff", -0.028f);
	}

	// Update is called once per frame
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	void Update()
	{
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	public void fangdingzi()
	{
		Debug.Log(dz1.transform.position.y - ztp.position.y);
		if (zxp.b)
		{
			// The sequence continues only when dz1 is between 0 and 0.01 above ztp in world y. For
			// example, a gap of 0.005 passes, while 0.02 or -0.001 returns at once.
			if (dz1.transform.position.y - ztp.position.y > 0.01f || dz1.transform.position.y - ztp.position.y < 0)
			{
				return;
			}
			// Raising sazi by 0.1 here and lowering it by 0.1 in fun5 returns it to its starting
			// local height, as long as nothing else moves it in between.
			Vector3 t = sazi.localPosition;
			dz1.transform.GetChild(0).GetComponent<Renderer>().enabled = false;
			dz2.transform.GetChild(0).GetComponent<Renderer>().enabled = false;
			iTween.MoveTo(sazi.gameObject, iTween.Hash("position", new Vector3(t.x, t.y + 0.1f, t.z), "islocal", true, "time", 1, "oncomplete", "fun1", "oncompletetarget", gameObject));
		}
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	void fun1()
	{
		dzi1.gameObject.SetActive(true);
		Vector3 t = dzi1.localPosition;
		// Only the local y is set to a fixed value, while x and z keep their current values.
		// Completion starts fun2.
		iTween.MoveTo(dzi1.gameObject, iTween.Hash("position", new Vector3(t.x, -0.0175f, t.z), "islocal", true, "time", 1, "oncomplete", "fun2", "oncompletetarget", gameObject));
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	void fun2()
	{
		iTween.RotateTo(dzi1.gameObject, iTween.Hash("rotation", new Vector3(0, 0, 0), "time", 1, "oncomplete", "fun3", "oncompletetarget", gameObject));
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	void fun3()
	{
		dzi2.gameObject.SetActive(true);
		Vector3 t = dzi2.localPosition;
		iTween.MoveTo(dzi2.gameObject, iTween.Hash("position", new Vector3(t.x, -0.0175f, t.z), "islocal", true, "time", 1, "oncomplete", "fun4", "oncompletetarget", gameObject));
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	void fun4()
	{
		iTween.RotateTo(dzi2.gameObject, iTween.Hash("rotation", new Vector3(0, 0, 0), "time", 1, "oncomplete", "fun5", "oncompletetarget", gameObject));
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	void fun5()
	{
		Vector3 t = sazi.localPosition;
		iTween.MoveTo(sazi.gameObject, iTween.Hash("position", new Vector3(t.x, t.y - 0.1f, t.z), "islocal", true, "time", 1, "oncomplete", "fun6", "oncompletetarget", gameObject));
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	void fun6()
	{
		// All three colour tweens start together and run for 5 seconds. dzi1 and dzi2 move toward
		// mtd's colour and zxpshazi toward mry's. No further callback follows, so the sequence
		// ends here.
		iTween.ColorTo(dzi1.gameObject, mtd.color, 5);
		iTween.ColorTo(dzi2.gameObject, mtd.color, 5);
		iTween.ColorTo(zxpshazi.gameObject, mry.color, 5);
	}
}
