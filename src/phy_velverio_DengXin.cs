/*
 * Each physics step that a collider with a certain name stays inside this trigger while denggai's
 * local x is below -1.26, it sets the shared isFire flag and starts the particles.
 */
using System.Runtime.CompilerServices;
using DG.Tweening;
using UnityEngine;
using vJiGl01UUJfXfNWas3;

public class phy_velverio_DengXin : MonoBehaviour
{
	[MethodImpl(MethodImplOptions.NoInlining)]
	private void Start()
	{
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void OnTriggerStay(Collider other)
	{
		if (other.name == DyyVDbaRvM1YfIq9il.KX0HrYNeb(45778))
		{
			if (miduyuwendu.instance.denggai.transform.localPosition.x < -1.26f)
			{
				miduyuwendu.instance.isFire = true;
				// Play is skipped while the particles are running, so the effect is not restarted
				// on every step.
				if (!miduyuwendu.instance.particle.isPlaying)
				{
					miduyuwendu.instance.particle.Play();
				}
			}
		}
	}
}
