/*
 * Holds b true while a collider named exactly FM is inside this trigger. Both sequence scripts
 * read this flag through their zxp field before starting.
 */
using UnityEngine;

public class duizhiliangshouhengdinglvdetanjiu_zxp : MonoBehaviour
{
	public bool b;


	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	private void OnTriggerEnter(Collider other)
	{
		Debug.Log(other.name);
		if (other.name == "FM")
		{
			b = true;
		}
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	private void OnTriggerExit(Collider other)
	{
		if (other.name == "FM")
		{
			b = false;
		}
	}
}
