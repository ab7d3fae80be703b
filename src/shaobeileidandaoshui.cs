/*
 * While the object is tagged PourTag, each frame deforms the corner points of the attached
 * MegaFFD2x2x2 lattice in two phases, chosen by the x value of corner (0,0,0). Below 0.75, only
 * the x=0 face slides along +x. From 0.75 up to 0.95, the lattice is also flattened in y, its far
 * z=0 edge is pulled back in x, and its z=0 face shifts in z. After that, it flags isWaterOver,
 * hides the renderer, restores the unit-cube corners and retags the object EmptyTag, which stops
 * further updates.
 */
using System.Runtime.CompilerServices;
using UnityEngine;

public class shaobeileidandaoshui : MonoBehaviour
{
	private const string PourTag = "PourTag";

	private const string EmptyTag = "EmptyTag";

	private MegaFFD2x2x2 ffd2X2X2;

	/// <summary>
	/// Rates in lattice units per second, because each step is scaled by Time.deltaTime; with
	/// speedx of zero or less, corner (0,0,0) never reaches 0.95 and pouring never ends.
	/// </summary>
	public float speedx;

	public float speedy;

	public float speedz;

	/// <summary>
	/// Set true when pouring finishes and cleared only by ResetState.
	/// </summary>
	public bool isWaterOver;

	[MethodImpl(MethodImplOptions.NoInlining)]
	private void Start()
	{
		ffd2X2X2 = base.transform.GetComponent<MegaFFD2x2x2>();
		// Places each corner at its own grid coordinates, so the lattice starts undeformed; Update
		// reads ffd2X2X2 without a null check and relies on this having run.
		ffd2X2X2.pt[ffd2X2X2.GridIndex(0, 0, 0)] = new Vector3(0f, 0f, 0f);
		ffd2X2X2.pt[ffd2X2X2.GridIndex(0, 0, 1)] = new Vector3(0f, 0f, 1f);
		ffd2X2X2.pt[ffd2X2X2.GridIndex(0, 1, 0)] = new Vector3(0f, 1f, 0f);
		ffd2X2X2.pt[ffd2X2X2.GridIndex(0, 1, 1)] = new Vector3(0f, 1f, 1f);
		ffd2X2X2.pt[ffd2X2X2.GridIndex(1, 0, 0)] = new Vector3(1f, 0f, 0f);
		ffd2X2X2.pt[ffd2X2X2.GridIndex(1, 0, 1)] = new Vector3(1f, 0f, 1f);
		ffd2X2X2.pt[ffd2X2X2.GridIndex(1, 1, 0)] = new Vector3(1f, 1f, 0f);
		ffd2X2X2.pt[ffd2X2X2.GridIndex(1, 1, 1)] = new Vector3(1f, 1f, 1f);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	private void Update()
	{
		if (!base.transform.CompareTag(PourTag))
		{
			return;
		}
		// Only corner (0,0,0) is tested, but all four x=0 corners move together. At speedx 0.5 and
		// 60 fps, each frame adds about 0.0083, so this phase lasts about 90 frames.
		if (ffd2X2X2.pt[ffd2X2X2.GridIndex(0, 0, 0)].x < 0.75f)
		{
			ffd2X2X2.pt[ffd2X2X2.GridIndex(0, 0, 0)].x += speedx * Time.deltaTime;
			ffd2X2X2.pt[ffd2X2X2.GridIndex(0, 0, 1)].x += speedx * Time.deltaTime;
			ffd2X2X2.pt[ffd2X2X2.GridIndex(0, 1, 0)].x += speedx * Time.deltaTime;
			ffd2X2X2.pt[ffd2X2X2.GridIndex(0, 1, 1)].x += speedx * Time.deltaTime;
			return;
		}
		if (ffd2X2X2.pt[ffd2X2X2.GridIndex(0, 0, 0)].x < 0.95f)
		{
			ffd2X2X2.pt[ffd2X2X2.GridIndex(0, 0, 0)].x += speedx * Time.deltaTime;
			ffd2X2X2.pt[ffd2X2X2.GridIndex(0, 0, 1)].x += speedx * Time.deltaTime;
			ffd2X2X2.pt[ffd2X2X2.GridIndex(0, 1, 0)].x += speedx * Time.deltaTime;
			ffd2X2X2.pt[ffd2X2X2.GridIndex(0, 1, 1)].x += speedx * Time.deltaTime;
			ffd2X2X2.pt[ffd2X2X2.GridIndex(0, 0, 0)].y += speedy * Time.deltaTime;
			ffd2X2X2.pt[ffd2X2X2.GridIndex(0, 0, 1)].y += speedy * Time.deltaTime;
			// Bottom corners rise and top corners fall by the same step, so the height shrinks by
			// twice speedy times deltaTime each frame.
			ffd2X2X2.pt[ffd2X2X2.GridIndex(1, 0, 1)].y += speedy * Time.deltaTime;
			ffd2X2X2.pt[ffd2X2X2.GridIndex(1, 0, 0)].y += speedy * Time.deltaTime;
			ffd2X2X2.pt[ffd2X2X2.GridIndex(0, 1, 0)].y -= speedy * Time.deltaTime;
			ffd2X2X2.pt[ffd2X2X2.GridIndex(0, 1, 1)].y -= speedy * Time.deltaTime;
			ffd2X2X2.pt[ffd2X2X2.GridIndex(1, 1, 1)].y -= speedy * Time.deltaTime;
			ffd2X2X2.pt[ffd2X2X2.GridIndex(1, 1, 0)].y -= speedy * Time.deltaTime;
			ffd2X2X2.pt[ffd2X2X2.GridIndex(1, 0, 0)].x -= speedx * Time.deltaTime;
			ffd2X2X2.pt[ffd2X2X2.GridIndex(1, 1, 0)].x -= speedx * Time.deltaTime;
			ffd2X2X2.pt[ffd2X2X2.GridIndex(0, 0, 0)].z += speedz * Time.deltaTime;
			ffd2X2X2.pt[ffd2X2X2.GridIndex(0, 1, 0)].z += speedz * Time.deltaTime;
			ffd2X2X2.pt[ffd2X2X2.GridIndex(1, 0, 0)].z += speedz * Time.deltaTime;
			ffd2X2X2.pt[ffd2X2X2.GridIndex(1, 1, 0)].z += speedz * Time.deltaTime;
			return;
		}
		isWaterOver = true;
		base.transform.GetComponent<Renderer>().enabled = false;
		ffd2X2X2.pt[ffd2X2X2.GridIndex(0, 0, 0)] = new Vector3(0f, 0f, 0f);
		ffd2X2X2.pt[ffd2X2X2.GridIndex(0, 0, 1)] = new Vector3(0f, 0f, 1f);
		ffd2X2X2.pt[ffd2X2X2.GridIndex(0, 1, 0)] = new Vector3(0f, 1f, 0f);
		ffd2X2X2.pt[ffd2X2X2.GridIndex(0, 1, 1)] = new Vector3(0f, 1f, 1f);
		ffd2X2X2.pt[ffd2X2X2.GridIndex(1, 0, 0)] = new Vector3(1f, 0f, 0f);
		ffd2X2X2.pt[ffd2X2X2.GridIndex(1, 0, 1)] = new Vector3(1f, 0f, 1f);
		ffd2X2X2.pt[ffd2X2X2.GridIndex(1, 1, 0)] = new Vector3(1f, 1f, 0f);
		ffd2X2X2.pt[ffd2X2X2.GridIndex(1, 1, 1)] = new Vector3(1f, 1f, 1f);
		// With the tag changed, the next Update returns at once.
		base.transform.tag = EmptyTag;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	[ContextMenu("ResetState")]
	public void ResetState()
	{
		isWaterOver = false;
		// May run from the context menu before Start has cached the component.
		if (ffd2X2X2 == null)
		{
			ffd2X2X2 = base.transform.GetComponent<MegaFFD2x2x2>();
		}
		ffd2X2X2.pt[ffd2X2X2.GridIndex(0, 0, 0)] = new Vector3(0f, 0f, 0f);
		ffd2X2X2.pt[ffd2X2X2.GridIndex(0, 0, 1)] = new Vector3(0f, 0f, 1f);
		ffd2X2X2.pt[ffd2X2X2.GridIndex(0, 1, 0)] = new Vector3(0f, 1f, 0f);
		ffd2X2X2.pt[ffd2X2X2.GridIndex(0, 1, 1)] = new Vector3(0f, 1f, 1f);
		ffd2X2X2.pt[ffd2X2X2.GridIndex(1, 0, 0)] = new Vector3(1f, 0f, 0f);
		ffd2X2X2.pt[ffd2X2X2.GridIndex(1, 0, 1)] = new Vector3(1f, 0f, 1f);
		ffd2X2X2.pt[ffd2X2X2.GridIndex(1, 1, 0)] = new Vector3(1f, 1f, 0f);
		ffd2X2X2.pt[ffd2X2X2.GridIndex(1, 1, 1)] = new Vector3(1f, 1f, 1f);
		// The tag is left unchanged, so pouring resumes only once the object is tagged PourTag
		// again.
		base.transform.GetComponent<Renderer>().enabled = true;
	}
}
