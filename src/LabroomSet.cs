/*
 * Sets up a lab room's lighting, visible objects and materials when the scene starts. Start
 * switches on the sun light and the outdoor object, puts the first glass material on the window,
 * assigns shaders found by name to the room materials and colours some of them. It also subscribes
 * to the quality-change event from CameraMain_S. The first LateUpdate hides one logo and may
 * enable the outdoor lab object, depending on this object's name.
 */
using System;
using System.Runtime.CompilerServices;
using UnityEngine;
using UnityEngine.Rendering;

public class LabroomSet : MonoBehaviour
{
	[MethodImpl(MethodImplOptions.NoInlining)]
	private void Awake()
	{
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	private void Start()
	{
		this.light_Sun.gameObject.SetActive(true);
		this.gmeOutSide.SetActive(true);
		this.gmeChuangZi.GetComponent<MeshRenderer>().material = this.matBoLi_ChuangZi1;
		// The desk and drawer materials all get the shader looked up by one shared name;
		// Shader.Find returns null if that shader is not in the build.
		this.matZhuoMian.shader = Shader.Find(vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(3808));
		this.matZhuoMian.SetColor(vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(3828), new Color(0f, 0.3137255f, 0.30588236f));
		this.matZhuoKuang.shader = Shader.Find(vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(3808));
		this.matChouTiMian.shader = Shader.Find(vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(3808));
		this.matChouTiMian_Side.shader = Shader.Find(vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(3808));
		this.matChouTiKuang.shader = Shader.Find(vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(3808));
		this.matChouTiKuang_Side.shader = Shader.Find(vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(3808));
		// The wall and floor use a second shader name.
		this.matQiang.shader = Shader.Find(vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(3844));
		this.matQiang.SetColor(vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(3828), new Color(1f, 1f, 0.9764706f));
		this.matHeiBan.shader = Shader.Find(vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(3808));
		this.matHeiBan.SetColor(vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(3828), new Color(0f, 0f, 0f));
		this.matFloor.shader = Shader.Find(vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(3844));
		// Quality is not applied here; HandleQualityChanged runs only when CameraMain_S raises a
		// later change.
		CameraMain_S.OnQualityChanged += new CameraMain_S.ChangeQuality(this.HandleQualityChanged);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void LateUpdate()
	{
		// The flag starts true, so this body runs once, on the first LateUpdate after every Start
		// has run.
		if (!this.isFirstLateUpdate)
		{
			return;
		}
		this.isFirstLateUpdate = false;
		this.Logo_JALTAZO.SetActive(false);
		// If this object's name contains the looked-up substring, gmeLab_OutSide keeps whatever
		// active state it already had.
		if (base.gameObject.name.IndexOf(vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(3898)) != -1)
		{
			return;
		}
		this.gmeLab_OutSide.SetActive(true);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	private void HandleQualityChanged(int i)
	{
		// Only level 2 changes anything; any other value, including a switch away from 2, leaves
		// the desk material as it is.
		if (i != 2)
		{
			return;
		}
		this.matZhuoMian.shader = Shader.Find(vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(3914));
		// The colour is set again after the shader swap, using the same value Start used.
		this.matZhuoMian.SetColor(vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(3828), new Color(0f, 0.3137255f, 0.30588236f));
	}

	public GameObject Logo_Front;

	public GameObject Logo_Text_Front;

	public GameObject Logo_Back;

	public GameObject Logo_Text_Back;

	public GameObject Logo_JALTAZO;

	public GameObject gmeLab_OutSide;

	public GameObject gmeReflectionProbe;

	public Light light_Sun;

	public Material matZhuoMian;

	public Material matZhuoKuang;

	public Material matChouTiMian;

	public Material matChouTiMian_Side;

	public Material matChouTiKuang;

	public Material matChouTiKuang_Side;

	public Material matQiang;

	public Material matFloor;

	public Material matBoLi_ChuangZi1;

	public Material matBoLi_ChuangZi2;

	public Material matHeiBan;

	public GameObject gmeChuangZi;

	public GameObject gmeOutSide;

	public GameObject gmeHeiBan;

	public GameObject gmeZhiDuBiao;

	public GameObject gmeKeChengBiao;

	private bool isFirstLateUpdate = true;
}
