/*
 * Once the linked script is released, touching the x or y collider clears that side's timer flag
 * and lets its rigidbody fall under physics.
 */
using System.Runtime.CompilerServices;
using UnityEngine;

public class OnColliderCtrl089 : MonoBehaviour
{
	public bijiaozhichuixialuodekuaiman script;

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void OnCollisionEnter(Collision collision)
	{
		if (!script.isRelease)
		{
			return;
		}
		// Concatenating true yields "True", so this matches a collider named "x (True)".
		if (collision.collider.name == "x (" + true + ")")
		{
			script.isTimeZC1 = false;
			script.rigid1.useGravity = true;
			script.rigid1.isKinematic = false;
		}
		if (collision.collider.name == "y (" + true + ")")
		{
			script.isTimeZC2 = false;
			script.rigid2.useGravity = true;
			script.rigid2.isKinematic = false;
		}
	}
}
