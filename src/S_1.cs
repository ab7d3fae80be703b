using UnityEngine;

/// <summary>
/// A light tube (children S_1, S_2 of a lamp or bench): its beams in GuangXian, its anchor points in
/// S1_ (a null entry ends them), and the object it is bound to.
/// </summary>
public class S_1 : MonoBehaviour
{
	public GameObject[] S1_;
	public GameObject[] GuangXian;
	public int GuangXianShuLiang;
	public GameObject BangDingObj;
	public GameObject BangDingPos;
	public bool S1_Cub_1, S1_Cub_2, S2_Cub_1, S2_Cub_2;

	public void SetGuangXianShuLiang(int Num)
	{
		GuangXianShuLiang = Num;
	}
}
