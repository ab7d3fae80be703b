/*
 * Lets the user pick one of six liquids. Each public method swaps biaoqian's material and resets
 * kaiguan's z rotation to 27 degrees. liusuan, yansuan, qingyanghuana and qingyanghuagai set b,
 * while zhengliushui and yichun clear it. Update turns the lens flare deng on only while b is set
 * and kaiguan's z angle is below 1 degree, so the light needs both an option that sets b and a
 * turn of kaiguan to near zero.
 */
using System.Runtime.CompilerServices;
using UnityEngine;

public class rongyededaodianxing : MonoBehaviour
{
	public Transform kaiguan;

	public Transform biaoqian;

	public Material matH2SO4;

	public Material matHCl;

	public Material matNaOH;

	public Material matH2O;

	public Material matYC;

	public Material matCaOH2;

	public LensFlare deng;

	/// <summary>
	/// True after selecting the H2SO4, HCl, NaOH or Ca(OH)2 material, and false after H2O or YC.
	/// </summary>
	private bool b;

	[MethodImpl(MethodImplOptions.NoInlining)]
	private void Start()
	{
		// Keeps x and y and starts the switch at 27 degrees, so the flare is off at the start.
		kaiguan.rotation = Quaternion.Euler(kaiguan.rotation.eulerAngles.x, kaiguan.rotation.eulerAngles.y, 27f);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	private void Update()
	{
		if (b)
		{
			Quaternion quaternion = kaiguan.rotation;
			// eulerAngles.z lies in the range 0 to 360, so a small turn past zero reads near 360;
			// for example, -0.5 reads as 359.5 and does not light the flare.
			if (quaternion.eulerAngles.z < 1f)
			{
				deng.enabled = true;
				return;
			}
		}
		// Reached when b is false or the angle is 1 degree or more.
		deng.enabled = false;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void liusuan()
	{
		biaoqian.GetComponent<Renderer>().material = matH2SO4;
		b = true;
		// Every selection puts the switch back at 27 degrees, so the flare stays off until kaiguan
		// is turned below 1 again.
		kaiguan.rotation = Quaternion.Euler(kaiguan.rotation.eulerAngles.x, kaiguan.rotation.eulerAngles.y, 27f);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void yansuan()
	{
		biaoqian.GetComponent<Renderer>().material = matHCl;
		kaiguan.rotation = Quaternion.Euler(kaiguan.rotation.eulerAngles.x, kaiguan.rotation.eulerAngles.y, 27f);
		b = true;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void qingyanghuana()
	{
		b = true;
		biaoqian.GetComponent<Renderer>().material = matNaOH;
		kaiguan.rotation = Quaternion.Euler(kaiguan.rotation.eulerAngles.x, kaiguan.rotation.eulerAngles.y, 27f);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void qingyanghuagai()
	{
		b = true;
		biaoqian.GetComponent<Renderer>().material = matCaOH2;
		kaiguan.rotation = Quaternion.Euler(kaiguan.rotation.eulerAngles.x, kaiguan.rotation.eulerAngles.y, 27f);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void zhengliushui()
	{
		// With b cleared, the flare stays off even if kaiguan is at 0.
		b = false;
		biaoqian.GetComponent<Renderer>().material = matH2O;
		kaiguan.rotation = Quaternion.Euler(kaiguan.rotation.eulerAngles.x, kaiguan.rotation.eulerAngles.y, 27f);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void yichun()
	{
		b = false;
		biaoqian.GetComponent<Renderer>().material = matYC;
		kaiguan.rotation = Quaternion.Euler(kaiguan.rotation.eulerAngles.x, kaiguan.rotation.eulerAngles.y, 27f);
	}
}
