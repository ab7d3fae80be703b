/*
 * Drives three parallel sets of scene objects, indexed 1 to 3, each made of a shui, yaoshi, daoyan
 * and shaobei object plus a material. Start sets one float property on each shui material to
 * -0.022. Each public buttonclickN shows its yaoshi, turns it toward rotation (90, 180, 0) over
 * one second and shows its daoyan. funN_1 hides both again and lifts shaobeiN by 0.015 over half a
 * second. funN_2 fades shuiN toward mN's color while shaking shaobeiN. The sets share no state, so
 * a change to one index must be repeated in the other two.
 */
using UnityEngine;
using cH8IXcwQY4Peh2qpAn;
using vJiGl01UUJfXfNWas3;

public class rongyezhuchendebiaoshi : MonoBehaviour
{
	private void Start()
	{
		// Renderer.material returns a per-object material instance, so this value changes only
		// this shui and not other objects that share its material asset.
		shui1.GetComponent<Renderer>().material.SetFloat(DyyVDbaRvM1YfIq9il.KX0HrYNeb(30002), -0.022f);
		shui2.GetComponent<Renderer>().material.SetFloat(DyyVDbaRvM1YfIq9il.KX0HrYNeb(30002), -0.022f);
		shui3.GetComponent<Renderer>().material.SetFloat(DyyVDbaRvM1YfIq9il.KX0HrYNeb(30002), -0.022f);
	}

	private void Update()
	{
	}

	public void buttonclick1()
	{
		yaoshi1.gameObject.SetActive(true);
		// The hash alternates keys and values: a target rotation, a one-second duration, a string
		// value that differs per set, and this component's GameObject.
		iTween.RotateTo(yaoshi1, iTween.Hash(new object[]
		{
			DyyVDbaRvM1YfIq9il.KX0HrYNeb(29748),
			new Vector3(90f, 180f, 0f),
			DyyVDbaRvM1YfIq9il.KX0HrYNeb(29666),
			1f,
			DyyVDbaRvM1YfIq9il.KX0HrYNeb(29678),
			DyyVDbaRvM1YfIq9il.KX0HrYNeb(32342),
			DyyVDbaRvM1YfIq9il.KX0HrYNeb(29848),
			base.gameObject
		}));
		// daoyan1 appears as soon as the rotation starts, not when it ends.
		daoyan1.SetActive(true);
	}

	private void fun1_1()
	{
		yaoshi1.gameObject.SetActive(false);
		daoyan1.SetActive(false);
		// The target y is read from the current position, so each run raises shaobei1 a further
		// 0.015, for example from 1.000 to 1.015 and then to 1.030.
		iTween.MoveTo(shaobei1, iTween.Hash(new object[]
		{
			DyyVDbaRvM1YfIq9il.KX0HrYNeb(32358),
			shaobei1.transform.position.y + 0.015f,
			DyyVDbaRvM1YfIq9il.KX0HrYNeb(29666),
			0.5f,
			DyyVDbaRvM1YfIq9il.KX0HrYNeb(29678),
			DyyVDbaRvM1YfIq9il.KX0HrYNeb(32364),
			DyyVDbaRvM1YfIq9il.KX0HrYNeb(29848),
			base.gameObject
		}));
	}

	private void fun1_2()
	{
		// m1.color is a struct copied at this call, so later edits to m1 do not change the running
		// fade.
		iTween.ColorTo(shui1, m1.color, 3f);
		// The shake moves only about z, by up to 10 degrees, and stops after 2 seconds, a second
		// before the 3-second fade ends.
		iTween.ShakeRotation(shaobei1, new Vector3(0f, 0f, 10f), 2f);
	}

	/// <summary>
	/// This is the same sequence as buttonclick1 for set 2, and only the string value in the hash
	/// differs.
	/// </summary>
	public void buttonclick2()
	{
		yaoshi2.gameObject.SetActive(true);
		iTween.RotateTo(yaoshi2, iTween.Hash(new object[]
		{
			DyyVDbaRvM1YfIq9il.KX0HrYNeb(29748),
			new Vector3(90f, 180f, 0f),
			DyyVDbaRvM1YfIq9il.KX0HrYNeb(29666),
			1f,
			DyyVDbaRvM1YfIq9il.KX0HrYNeb(29678),
			DyyVDbaRvM1YfIq9il.KX0HrYNeb(32380),
			DyyVDbaRvM1YfIq9il.KX0HrYNeb(29848),
			base.gameObject
		}));
		daoyan2.SetActive(true);
	}

	private void fun2_1()
	{
		yaoshi2.gameObject.SetActive(false);
		daoyan2.SetActive(false);
		iTween.MoveTo(shaobei2, iTween.Hash(new object[]
		{
			DyyVDbaRvM1YfIq9il.KX0HrYNeb(32358),
			shaobei2.transform.position.y + 0.015f,
			DyyVDbaRvM1YfIq9il.KX0HrYNeb(29666),
			0.5f,
			DyyVDbaRvM1YfIq9il.KX0HrYNeb(29678),
			DyyVDbaRvM1YfIq9il.KX0HrYNeb(32396),
			DyyVDbaRvM1YfIq9il.KX0HrYNeb(29848),
			base.gameObject
		}));
	}

	private void fun2_2()
	{
		iTween.ColorTo(shui2, m2.color, 3f);
		iTween.ShakeRotation(shaobei2, new Vector3(0f, 0f, 10f), 2f);
	}

	/// <summary>
	/// This is the same sequence for set 3.
	/// </summary>
	public void buttonclick3()
	{
		yaoshi3.gameObject.SetActive(true);
		iTween.RotateTo(yaoshi3, iTween.Hash(new object[]
		{
			DyyVDbaRvM1YfIq9il.KX0HrYNeb(29748),
			new Vector3(90f, 180f, 0f),
			DyyVDbaRvM1YfIq9il.KX0HrYNeb(29666),
			1f,
			DyyVDbaRvM1YfIq9il.KX0HrYNeb(29678),
			DyyVDbaRvM1YfIq9il.KX0HrYNeb(32412),
			DyyVDbaRvM1YfIq9il.KX0HrYNeb(29848),
			base.gameObject
		}));
		daoyan3.SetActive(true);
	}

	private void fun3_1()
	{
		yaoshi3.gameObject.SetActive(false);
		daoyan3.SetActive(false);
		iTween.MoveTo(shaobei3, iTween.Hash(new object[]
		{
			DyyVDbaRvM1YfIq9il.KX0HrYNeb(32358),
			shaobei3.transform.position.y + 0.015f,
			DyyVDbaRvM1YfIq9il.KX0HrYNeb(29666),
			0.5f,
			DyyVDbaRvM1YfIq9il.KX0HrYNeb(29678),
			DyyVDbaRvM1YfIq9il.KX0HrYNeb(32428),
			DyyVDbaRvM1YfIq9il.KX0HrYNeb(29848),
			base.gameObject
		}));
	}

	private void fun3_2()
	{
		iTween.ColorTo(shui3, m3.color, 3f);
		iTween.ShakeRotation(shaobei3, new Vector3(0f, 0f, 10f), 2f);
	}

	public rongyezhuchendebiaoshi()
	{
		xrUtBVoaXtCT6B0w6a.lRa8kD4zN0N1b();
	}

	/// <summary>
	/// No code here assigns these fields, so Start throws if any shui field is left empty.
	/// </summary>
	public GameObject shui1;

	public GameObject shui2;

	public GameObject shui3;

	public GameObject yaoshi1;

	public GameObject yaoshi2;

	public GameObject yaoshi3;

	public GameObject daoyan1;

	public GameObject daoyan2;

	public GameObject daoyan3;

	public GameObject shaobei1;

	public GameObject shaobei2;

	public GameObject shaobei3;

	/// <summary>
	/// Only the color of each material is read, as the target of the fade.
	/// </summary>
	public Material m1;

	public Material m2;

	public Material m3;
}
