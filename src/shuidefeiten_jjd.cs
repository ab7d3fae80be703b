/*
 * Moves this object through an open and a close motion using chained iTween moves, and toggles
 * huomiao at the end points. Start derives three positions from the starting pose. Opening ends at
 * v2 with huomiao shown; closing ends back at v0 with it hidden.
 */
using UnityEngine;

public partial class shuidefeiten_jjd : MonoBehaviour
{
	private void Start()
	{
		this.v0 = base.transform.position;
		// v1 is 0.03 left of and 0.05 above the start. v2 is a further 0.1 left but at a fixed
		// height of 0.02. For example, a start of (1, 0.5, 0) gives v1 (0.97, 0.55, 0) and v2
		// (0.87, 0.02, 0).
		this.v1 = new Vector3(this.v0.x - 0.03f, this.v0.y + 0.05f, this.v0.z);
		this.v2 = new Vector3(this.v1.x - 0.1f, 0.02f, this.v1.z);
		this.huomiao.SetActive(false);
	}

	private void Update()
	{
	}

	public void opengaizi()
	{
		iTween.MoveTo(base.gameObject, iTween.Hash(new object[]
		{
			"position",
			this.v1,
			"time",
			0.5f,
			"easetype",
			"linear",
			"oncomplete",
			"open1"
		}));
	}

	private void open1()
	{
		// open1, close1 and ximei run as the oncomplete of the tween before them, by name.
		iTween.MoveTo(base.gameObject, this.v2, 0.5f);
		// huomiao turns on as this second move begins, not when it ends.
		this.huomiao.SetActive(true);
	}

	public void closegaizi()
	{
		iTween.MoveTo(base.gameObject, iTween.Hash(new object[]
		{
			"position",
			this.v1,
			"time",
			0.5f,
			"easetype",
			"easeOutBack",
			"oncomplete",
			"close1"
		}));
	}

	private void ximei()
	{
		this.huomiao.SetActive(false);
	}

	private void close1()
	{
		iTween.MoveTo(base.gameObject, iTween.Hash(new object[]
		{
			"position",
			this.v0,
			"time",
			0.5f,
			"easetype",
			"easeInCirc",
			"oncomplete",
			"ximei"
		}));
		// Runs alongside the move, resetting rotation to zero in 0.15 s while the 0.5 s move is
		// still under way.
		iTween.RotateTo(base.gameObject, iTween.Hash(new object[]
		{
			"rotation",
			Vector3.zero,
			"time",
			0.15f,
			"easetype",
			"linear"
		}));
	}

	private void close2()
	{
		iTween.MoveTo(base.gameObject, iTween.Hash(new object[]
		{
			"position",
			this.v1,
			"time",
			0.5f,
			"easetype",
			"spring"
		}));
	}

	private void close3()
	{
		iTween.MoveTo(base.gameObject, iTween.Hash(new object[]
		{
			"position",
			this.v0,
			"time",
			0.5f
		}));
	}

	public GameObject huomiao;
}
