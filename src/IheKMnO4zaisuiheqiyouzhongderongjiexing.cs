/*
 * Runs a staged dissolving demonstration. Two public calls show two groups of objects, and water
 * or oil can be added only after both groups are present. While a liquid is being added, Update
 * raises the _RimPower shader value of a pair of liquid renderers until it reaches 1, then hides
 * that pair's droppers and marks the stage done. Shaking is accepted only after both the water and
 * oil stages finish. It freezes the objects, shakes the tubes, and shrinks objects and fades
 * colors over three seconds.
 */
using UnityEngine;
using System.Runtime.CompilerServices;

public class IheKMnO4zaisuiheqiyouzhongderongjiexing: MonoBehaviour
{
	/// <summary>
	/// jiarudian shows the first four entries and jiaruKMnO4 shows the last four; zhengdang needs
	/// all eight to carry a Rigidbody.
	/// </summary>
	public GameObject[] dian=new GameObject[8];
	public GameObject[] diguan=new GameObject[4];
	public GameObject[] shiguan=new GameObject[4];
	public Transform[] yeti=new Transform[4];
	public Material mat1, mat2;
	public float h;
	bool b1, b2, b3;
	bool bb1, bb2, bb3;
	bool bb4;
	[MethodImpl(MethodImplOptions.NoInlining)]
     void Start () 
	{
		
	}
	
	// Update is called once per frame
	[MethodImpl(MethodImplOptions.NoInlining)]
     void Update () 
	{
		float f1=0, f2=0;
		//各种水是否加够，然后开始溶解
		if (b1)//加完水
		{
			//开始溶解
			f1=yeti[0].GetComponent<Renderer>().material.GetFloat("_RimPower");
			// Only yeti[0]'s value is read, and it is then written to yeti[2] too, so the pair
			// stays in step; starting from 0 it reaches 1 after about one second of frames.
			f1+=Time.deltaTime*1f;
			if(f1>1){
				f1=1f;
				b1=false;
				// Marks the water stage done; zhengdang checks this together with bb4.
				bb3=true;
				diguan[0].SetActive(false);
				diguan[2].SetActive(false);
			}
			yeti[0].GetComponent<Renderer>().material.SetFloat("_RimPower",f1);
			yeti[2].GetComponent<Renderer>().material.SetFloat("_RimPower",f1);
		}
		if (b2)//加完油
		{
			//开始溶解
			f2=yeti[1].GetComponent<Renderer>().material.GetFloat("_RimPower");
			f2+=Time.deltaTime*1f;
			if(f2>1){
				f2=1f;
				b2=false;
				diguan[1].SetActive(false);
				diguan[3].SetActive(false);
				// Marks the oil stage done, the second condition zhengdang needs.
				bb4=true;
			}
			yeti[1].GetComponent<Renderer>().material.SetFloat("_RimPower",f2);
			yeti[3].GetComponent<Renderer>().material.SetFloat("_RimPower",f2);
		}
	}

	//加入点性质
	[MethodImpl(MethodImplOptions.NoInlining)]
     public void jiarudian(){
		for(int i=0;i<4;i++)
		{
			dian[i].SetActive(true);
		}
		bb1=true;
	}
	//加入高锰酸钾
	[MethodImpl(MethodImplOptions.NoInlining)]
     public void jiaruKMnO4(){
		for(int i=4;i<8;i++)
		{
			dian[i].SetActive(true);
		}
		bb2=true;
	}

	//加水
	[MethodImpl(MethodImplOptions.NoInlining)]
     public void jiashui(){
		// Adding water is ignored until both jiarudian and jiaruKMnO4 have run; jiayou uses the
		// same check for oil.
		if(bb1)
		{
			if(bb2)
			{
				diguan[0].SetActive(true);
				diguan[2].SetActive(true);
				b1=true;
			}
		}
	}

	//加油
	[MethodImpl(MethodImplOptions.NoInlining)]
     public void jiayou(){
		if(bb1)
		{
			if(bb2)
			{
				diguan[1].SetActive(true);
				diguan[3].SetActive(true);
				b2=true;
			}
		}
	}


	//反应，执行晃动，颜色渐变。
	[MethodImpl(MethodImplOptions.NoInlining)]
     public void zhengdang(){
		if(bb3 && bb4)
		{
			for(int i=0;i<8;i++)
			{
				// Kinematic bodies keep physics from moving the objects while the tubes shake and
				// the objects scale down.
				dian[i].GetComponent<Rigidbody>().isKinematic=true;
			}
			//执行动画
			for(int j=0;j<4;j++)
			{
				// Sets each tube's height to 0.2 before a three-second shake of 10 degrees around
				// z.
				shiguan[j].transform.position=new Vector3(shiguan[j].transform.position.x, 0.2f, shiguan[j].transform.position.z);
				iTween.ShakeRotation(shiguan[j],iTween.Hash("amount",new Vector3(0,0,10),"time",3,"delay",0.01f));
			}
			b3=true;
			//碰撞体变小
			iTween.ScaleTo(dian[2],Vector3.zero,3);
			iTween.ScaleTo(dian[3],Vector3.zero,3);
			iTween.ScaleTo(dian[4],Vector3.zero,3);
			iTween.ScaleTo(dian[5],Vector3.zero,3);
			//颜色渐变
			iTween.ColorTo(yeti[1].gameObject,mat1.color,3);
			iTween.ColorTo(yeti[2].gameObject,mat2.color,3);
		}
	}
}
