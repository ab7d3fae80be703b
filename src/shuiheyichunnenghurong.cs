/*
 * Runs a test tube demonstration in three steps that must happen in order, each unlocked by flags
 * set in iTween completion callbacks. Adding ink fades the liquid's _RimColor toward the ink
 * color. Adding the second liquid is accepted only after that fade ends; it tilts the tube, grows
 * _RimWidth, then tilts the tube back. Shaking is accepted only after that and fades the color
 * toward the ink color again. Both fades share the c1 field with ColorUpdate, which Update calls
 * each frame while a fade flag is on.
 */
using UnityEngine;
using System.Runtime.CompilerServices;

public class shuiheyichunnenghurong : MonoBehaviour 
{
	//公开参数
	public GameObject shiguan;
	public Transform yeti;
	public Material shui;
	public Material moshui;
	public GameObject dimoshui,diyichun;
	//中间参数
	bool b1, b2, b3;
	bool bb1, bb2;
	/// <summary>
	/// c1 holds the current fading color and is overwritten by ColorUpdate; c2 is the fade target.
	/// </summary>
	Color c1,c2=new Color();
	//初始化
	[MethodImpl(MethodImplOptions.NoInlining)]
     void Start () 
	{
		// Sets the liquid's starting look, which later steps read back: width 1 is where the ramp
		// to 1.8 begins, and this rim color is where the first fade starts.
		yeti.GetComponent<Renderer>().material.SetFloat("_RimWidth",1);
		yeti.GetComponent<Renderer>().material.SetFloat("_Zprite",1);
		yeti.GetComponent<Renderer>().material.SetColor("_RimColor",shui.color);
	}

	//帧更新

	[MethodImpl(MethodImplOptions.NoInlining)]
     void Update () 
	{
		float af=0f;
		if(bb1)
		{
			if(ColorUpdate(c1,c2)){
				bb1=false;
				dimoshui.SetActive(false);
			}
			yeti.GetComponent<Renderer>().material.SetColor("_RimColor",c1);
		}
		//溶解
		if(b2)
		{
			af=yeti.GetComponent<Renderer>().material.GetFloat("_RimWidth");
			// Grows 0.5 per second, so going from 1 to 1.8 takes about 1.6 seconds.
			af += Time.deltaTime * 0.5f;

			if (af > 1.8f)
			{
				af = 1.8f;
				diyichun.SetActive(false);
				// The jiayichun2 callback unlocks shaking once the tube is upright again.
				iTween.RotateTo(shiguan.gameObject,iTween.Hash("rotation",new Vector3(0,0,0),"time",1,"oncomplete","jiayichun2","oncompletetarget",gameObject));
			}
			yeti.GetComponent<Renderer>().material.SetFloat("_RimWidth",af);
		}

		if(b3){
			if(ColorUpdate(c1,c2)){
				b3=false;
			}
			yeti.GetComponent<Renderer>().material.SetColor("_RimColor",c1);
		}

	}
	//方式1
	//加入紫色保鲜膜，红墨水在上方流动，紫色竖直渐变到红色。
	[MethodImpl(MethodImplOptions.NoInlining)]
     public void hongmoshui() 
	{
		dimoshui.gameObject.SetActive(true);

		// Rotating to the current rotation leaves the tube still, which acts as a one-second wait
		// before hongmoshui1.
		iTween.RotateTo(shiguan.gameObject,iTween.Hash("rotation",shiguan.transform.rotation,"time",1,"oncompletetarget",gameObject,"oncomplete","hongmoshui1"));
	}
	[MethodImpl(MethodImplOptions.NoInlining)]
     void hongmoshui1(){

		c1=yeti.GetComponent<Renderer>().material.GetColor("_RimColor");

		b1 = true;
		bb1=true;

		c2=moshui.color;

	}


	//方式2
	//溶解
	[MethodImpl(MethodImplOptions.NoInlining)]
     public void jiayichun() 
	{
		if(b1)
		{
		// Update hides dimoshui only when the ink fade ends, so this waits for step one to finish.
		if(!dimoshui.activeSelf)
				iTween.RotateTo(shiguan.gameObject,iTween.Hash("rotation",new Vector3(0,0,-15),"time",1,"oncompletetarget",gameObject,"oncomplete","jiayichun1"));
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
     void jiayichun1()
	{
		diyichun.SetActive(true);
		b2=true;

	}
	[MethodImpl(MethodImplOptions.NoInlining)]
     void jiayichun2()
	{
		bb2=true;
	}

	//方式3
	//震荡溶解
	[MethodImpl(MethodImplOptions.NoInlining)]
     public void zhengdang()
	{
		if(bb2)
		{
			iTween.ShakeRotation(shiguan.gameObject,new Vector3(0,0,20),2);
			b3=true;
			c1=yeti.GetComponent<Renderer>().material.GetColor("_RimColor");
			//记下颜色
			c2=moshui.color;
		}
	}

	//统一去Color furture，length-r-g-b-a, Update执行，直到到达掉的颜色
	[MethodImpl(MethodImplOptions.NoInlining)]
     bool ColorUpdate(Color scr,Color dest)
	{
		Color fur = new Color();
		Color speedLetme=new Color(0.05f,0,0,0);
		// The velocity is created fresh on each call, so each frame moves one SmoothDamp step from
		// c1 toward dest with a 0.1 second smoothing time.
		fur.r=Mathf.SmoothDamp(scr.r,dest.r,ref speedLetme.r,0.1f);
		fur.g=Mathf.SmoothDamp(scr.g,dest.g,ref speedLetme.g,0.1f);
		fur.b=Mathf.SmoothDamp(scr.b,dest.b,ref speedLetme.b,0.1f);
		fur.a=Mathf.SmoothDamp(scr.a,dest.a,ref speedLetme.a,0.1f);
		c1=fur;
		// A fade counts as done only when red reaches 1, whatever the other channels or dest hold.
		if(fur.r>=1){
			return true;
		}else
		return false;
	}


}
