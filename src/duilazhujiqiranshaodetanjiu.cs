/*
 * Drives a chain of prop animations with iTween. Each public entry point moves or rotates objects,
 * and each tween's oncomplete calls the next private step on this GameObject by name. Start stores
 * the starting positions of dao, shihuisui, ganzao and hcobj, and later steps use them to send
 * those objects back, so Start must run before any entry point. Some steps set a flag that makes
 * Update animate a material's _TintColor every frame.
 */
using UnityEngine;

public partial class duilazhujiqiranshaodetanjiu : MonoBehaviour
{
	private void Start()
	{
		// Each position is recorded once. Every later "return" move goes to these values, even if
		// the objects were moved elsewhere afterwards.
		this.ysdao = this.dao.transform.position;
		this.ysshihuisui = this.shihuisui.transform.position;
		this.ysganzao = this.ganzao.transform.position;
		this.yshc = this.hcobj.transform.position;
	}

	private void Update()
	{
		// Fades hcg's tint toward black, lowering each channel by one unit per second, so a start
		// of (1, 1, 1) reaches black in about one second. When all three channels reach zero the
		// flag is cleared, after black has been written one last time.
		if (this.blhc)
		{
			Color tintColor = this.hcg.GetComponent<Renderer>().material.GetColor("_TintColor");
			float red = tintColor.r - Time.deltaTime;
			float blue = tintColor.b - Time.deltaTime;
			float green = tintColor.g - Time.deltaTime;
			if (red < 0f)
			{
				red = 0f;
			}
			if (green < 0f)
			{
				green = 0f;
			}
			if (blue < 0f)
			{
				blue = 0f;
			}
			if (red + blue + green <= 0f)
			{
				this.blhc = false;
			}
			// Color takes r, g, b, so green and blue are passed back in their
			// original channels.
			this.hcg.GetComponent<Renderer>().material.SetColor("_TintColor", new Color(red, green, blue, 1f));
		}
		if (this.blshihuisui)
		{
			this.shsxiaoguo.GetComponent<Renderer>().material.GetColor("_TintColor");
		}
		if (this.blganzao)
		{
			Color color = this.gzxiaoguo.GetComponent<Renderer>().material.GetColor("_TintColor");
			// Raises alpha by 0.03 per second with a cap of 0.33, so a fade from zero takes 11
			// seconds. Nothing here clears blganzao, so the capped value is rewritten every frame.
			float a = color.a + Time.deltaTime * 0.03f;
			if (a > 0.33f)
			{
				a = 0.33f;
			}
			color.a = a;
			this.gzxiaoguo.GetComponent<Renderer>().material.SetColor("_TintColor", color);
		}
	}

	/// <summary>
	/// Sends ganzao and shihuisui back to their stored positions with zero rotation, then flies
	/// hcobj along the named path. On arrival, hc1 starts the tint fade and turns hcobj upright
	/// over one second, and hc2 then returns it to its stored position.
	/// </summary>
	public void huocai()
	{
		iTween.MoveTo(this.ganzao, this.ysganzao, 0.5f);
		iTween.RotateTo(this.ganzao, Vector3.zero, 0.5f);
		iTween.MoveTo(this.shihuisui, this.ysshihuisui, 0.5f);
		iTween.RotateTo(this.shihuisui, Vector3.zero, 0.5f);
		iTween.MoveTo(this.hcobj, iTween.Hash(new object[]
		{
			"path",
			iTweenPath.GetPath("huocaiguiji1"),
			"time",
			0.3f,
			"oncomplete",
			"hc1",
			"oncompletetarget",
			base.gameObject
		}));
	}

	private void hc1()
	{
		this.blhc = true;
		iTween.RotateTo(this.hcobj, iTween.Hash(new object[]
		{
			"rotation",
			Vector3.zero,
			"time",
			1,
			"oncomplete",
			"hc2",
			"oncompletetarget",
			base.gameObject
		}));
	}

	private void hc2()
	{
		iTween.MoveTo(this.hcobj, this.yshc, 0.5f);
	}

	/// <summary>
	/// Moves dao along the "dao" path in 0.3 s. drq1 then sends it back and moves shina along
	/// "shina1" over 5 s at constant speed.
	/// </summary>
	public void dianranqian()
	{
		iTween.MoveTo(this.dao, iTween.Hash(new object[]
		{
			"path",
			iTweenPath.GetPath("dao"),
			"time",
			0.3f,
			"oncomplete",
			"drq1",
			"oncompletetarget",
			base.gameObject
		}));
	}

	private void drq1()
	{
		iTween.MoveTo(this.dao, this.ysdao, 0.5f);
		iTween.MoveTo(this.shina, iTween.Hash(new object[]
		{
			"path",
			iTweenPath.GetPath("shina1"),
			"time",
			5f,
			"easetype",
			iTween.EaseType.linear
		}));
	}

	/// <summary>
	/// Returns shihuisui, then brings ganzao to a fixed point in 0.25 s. gz1 tilts it to -135
	/// degrees about X over 0.5 s, and gz2 sets blganzao so Update starts raising the alpha of
	/// gzxiaoguo.
	/// </summary>
	public void gzShaobei()
	{
		iTween.MoveTo(this.shihuisui, this.ysshihuisui, 0.5f);
		iTween.RotateTo(this.shihuisui, Vector3.zero, 0.5f);
		iTween.MoveTo(this.ganzao, iTween.Hash(new object[]
		{
			"position",
			new Vector3(-0.025f, 0.175f, 0.05f),
			"time",
			0.25f,
			"oncomplete",
			"gz1",
			"oncompletetarget",
			base.gameObject
		}));
	}

	private void gz1()
	{
		iTween.RotateTo(this.ganzao, iTween.Hash(new object[]
		{
			"rotation",
			new Vector3(-135f, 0f, 0f),
			"time",
			0.5f,
			"oncomplete",
			"gz2",
			"oncompletetarget",
			base.gameObject
		}));
	}

	private void gz2()
	{
		this.blganzao = true;
	}

	/// <summary>
	/// Works the same way as gzShaobei with the two objects swapped, and shs2 ends by setting
	/// blshihuisui.
	/// </summary>
	public void shsShaobei()
	{
		iTween.MoveTo(this.ganzao, this.ysganzao, 0.5f);
		iTween.RotateTo(this.ganzao, Vector3.zero, 0.5f);
		iTween.MoveTo(this.shihuisui, iTween.Hash(new object[]
		{
			"position",
			new Vector3(-0.025f, 0.175f, 0.05f),
			"time",
			0.25f,
			"oncomplete",
			"shs1",
			"oncompletetarget",
			base.gameObject
		}));
	}

	private void shs1()
	{
		iTween.RotateTo(this.shihuisui, iTween.Hash(new object[]
		{
			"rotation",
			new Vector3(-135f, 0f, 0f),
			"time",
			0.5f,
			"oncomplete",
			"shs2",
			"oncompletetarget",
			base.gameObject
		}));
	}

	private void shs2()
	{
		this.blshihuisui = true;
	}

	/// <summary>
	/// Shows huomiao and hides yanwu; ximeihou does the reverse.
	/// </summary>
	public void dianranshi()
	{
		this.huomiao.SetActive(true);
		this.yanwu.SetActive(false);
	}

	/// <summary>
	/// Also shows hcobj2 and turns it upright over one second, after which mh1 moves it to a fixed
	/// point in 0.5 s. Meanwhile ganzao and shihuisui return to their stored poses.
	/// </summary>
	public void ximeihou()
	{
		this.huomiao.SetActive(false);
		this.yanwu.SetActive(true);
		this.hcobj2.SetActive(true);
		iTween.MoveTo(this.ganzao, this.ysganzao, 0.5f);
		iTween.RotateTo(this.ganzao, Vector3.zero, 0.5f);
		iTween.MoveTo(this.shihuisui, this.ysshihuisui, 0.5f);
		iTween.RotateTo(this.shihuisui, Vector3.zero, 0.5f);
		iTween.RotateTo(this.hcobj2, iTween.Hash(new object[]
		{
			"rotation",
			Vector3.zero,
			"time",
			1f,
			"oncomplete",
			"mh1",
			"oncompletetarget",
			base.gameObject
		}));
	}

	private void mh1()
	{
		iTween.MoveTo(this.hcobj2, new Vector3(0.005f, 0.1f, 0f), 0.5f);
	}

	public GameObject hcobj;

	public GameObject dao;

	public GameObject shina;

	public GameObject shihuisui;

	public GameObject ganzao;

	public GameObject huomiao;

	public GameObject yanwu;

	public GameObject hcobj2;

	/// <summary>
	/// Its material's _TintColor is faded while blhc is set.
	/// </summary>
	public Transform hcg;

	public Transform shsxiaoguo;

	/// <summary>
	/// Its material's tint alpha rises while blganzao is set.
	/// </summary>
	public Transform gzxiaoguo;

	public Transform lazhu;

	private bool blshihuisui;

	private bool blganzao;

	private bool blhc;
}
