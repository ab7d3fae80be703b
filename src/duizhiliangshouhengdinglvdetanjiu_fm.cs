/*
 * Sets b to true when a collider named exactly XTZP enters this trigger, and to false when a
 * collider of that name exits.
 */
using UnityEngine;
public class duizhiliangshouhengdinglvdetanjiu_fm : MonoBehaviour
{
	public bool b;


	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	private void OnTriggerEnter(Collider other)
	{
		
		Debug.Log(other.name);
		if (other.name == "XTZP")
		{
			b = true;
		}
		
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	private void OnTriggerExit(Collider other)
	{
		if (other.name == "XTZP")
		{
			b = false;
		}
	}
}
