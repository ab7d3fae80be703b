/*
 * Links three particle systems to whether huomiao is active: their emission ramps up while it is
 * on and down while it is off.
 */
using UnityEngine;

public class shuidefeiteng_ : MonoBehaviour
{
	private void Start()
	{
		this.qipao.emissionRate = 0f;
		this.shuiqininjie.emissionRate = 0f;
		this.shuidi.emissionRate = 0f;
	}

	private void Update()
	{
		if (this.huomiao.activeSelf)
		{
			// count changes by 4 per second and is held within 0 to 20, so a full ramp takes 5
			// seconds.
			this.count += Time.deltaTime * 4f;
		}
		else
		{
			this.count -= Time.deltaTime * 4f;
		}
		if (this.count > 20f)
		{
			this.count = 20f;
		}
		if (this.count < 0f)
		{
			this.count = 0f;
		}
		// At the cap of 20 these give 36, 100 and 20 particles per second.
		this.qipao.emissionRate = this.count * 1.8f;
		this.shuiqininjie.emissionRate = this.count * 5f;
		this.shuidi.emissionRate = this.count;
	}

	public ParticleSystem qipao;

	public ParticleSystem shuiqininjie;

	public ParticleSystem shuidi;

	public GameObject huomiao;

	private float count;
}
