/*
 * Simulates a card hanging between two hooks that are loaded with chained weights. Start records
 * the hooks' starting positions, sets the camera and scene names, and fills the labels. Every
 * frame, Update moves the hooks to match the card's x position and tilt. Once buttonclick1 has set
 * IsSong, Update counts the weights on each side, slides the card toward the heavier side and
 * eases its tilt back to 45 degrees. buttonclick2 clears IsSong and rotates the card, and
 * buttonclick3 reloads the scene.
 */
using System.Collections;
using System.Runtime.CompilerServices;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public partial class tanjiuerlipinghendetiaojian : MonoBehaviour
{
	public GameObject Hand;

	public Transform PaperR;

	public Transform dot1_2;

	public Transform PaperL;

	public Transform dot2_2;

	public Transform crydot1_1;

	public Transform crydot1_2;

	public Transform crydot2_1;

	public Transform crydot2_2;

	public Transform cddot;

	public Transform gm1;

	public Transform gm2;

	public Transform gm3;

	public Transform gm4;

	public bool IsSong;

	public tanjiuerlipinghendetiaojian_gz gzL;

	public tanjiuerlipinghendetiaojian_gz gzR;

	public Button btn;

	private float gdcd;

	public int mL;

	public int mR;

	public int a;

	private int KaPianState;

	public bool isMove;

	public Text txtRotato;

	public Text txtRelease;

	public Text txtBtnReset;

	[MethodImpl(MethodImplOptions.NoInlining)]
	private void Start()
	{
		// ChangePos offsets the hooks from these cached starting positions, so they must be
		// captured before the first Update.
		this.gzLP0 = this.gzL.transform.position;
		this.gzRP0 = this.gzR.transform.position;
		this.ysgm1 = this.gm1.position;
		this.ysgm2 = this.gm2.position;
		this.ysgm3 = this.gm3.position;
		this.ysgm4 = this.gm4.position;
		this.gdcd = Vector3.Distance(this.PaperL.position, this.cddot.position);
		Lab3D.labScene.initCameraPosition1 = new Vector3(-0f, 0.45f, -0.8f);
		Lab3D.labScene.initLookAtPosition1 = new Vector3(-0f, 0.35f, 0f);
		Lab3D.labScene.initfieldOfView1 = Lab3D.labScene.initFieldOfView1Value;
		Lab3D.currentSceneName = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(21844);
		Lab3D.currentSceneTitleName = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(53690);
		Lab3D.currentSceneNotesName = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(53712);
		Lab3D.titleNamePY = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(53798);
		this.ChangeLanguage();
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	private void Update()
	{
		// The crydot markers are copied onto the paper and dot points every frame so that they
		// follow them.
		this.crydot1_1.position = this.PaperR.position;
		this.crydot1_2.position = this.dot1_2.position;
		this.crydot2_1.position = this.PaperL.position;
		this.crydot2_2.position = this.dot2_2.position;
		// Runs before this frame's translation, so the hooks follow the pose left by the previous
		// frame.
		this.ChangePos(base.transform.position.x, base.transform.rotation.eulerAngles.x);
		if (this.IsSong)
		{
			this.NewML();
			if (this.Hand.activeSelf)
			{
				this.Hand.SetActive(false);
			}
			// 0 means balanced, 1 means the left side is heavier and 2 means the right side is
			// heavier.
			if (mL == mR)
			{
				this.KaPianState = 0;
			}
			else if (mL > mR)
			{
				KaPianState = 1;
			}
			else
			{
				KaPianState = 2;
			}
			// a counts the frames spent unbalanced, so the speed grows linearly with time.
			if (this.KaPianState != 0)
			{
				this.a++;
			}
			// Setting a to 0 makes d zero, which stops the card once it passes 0.04 toward its
			// heavier side.
			if (base.transform.position.x > 0.04f && this.KaPianState == 2)
			{
				a = 0;
			}
			if (base.transform.position.x < -0.04f && this.KaPianState == 1)
			{
				a = 0;
			}
			// For example, with mL=3, mR=1, deltaTime 0.02 and a=10, d is 0.004 and the card moves
			// 0.004 in minus x.
			float d = (float)(this.mL - this.mR) * Time.deltaTime * 0.01f * (float)this.a;
			base.transform.Translate(new Vector3(-d, 0f, 0f), Space.World);
			Vector3 eulerAngles = base.transform.rotation.eulerAngles;
			// A card tilted past 45 degrees turns back at 200 degrees per second while still, or
			// by 1000 times |d| per frame while moving (4 degrees when d is 0.004).
			if (eulerAngles.x > 45f)
			{
				if (d == 0f)
				{
					base.transform.rotation = Quaternion.Euler(eulerAngles.x - 200f * Time.deltaTime, 90f, 90f);
				}
				else
				{
					base.transform.rotation = Quaternion.Euler(eulerAngles.x - 1000f * Mathf.Abs(d), 90f, 90f);
				}
			}
		}
		else if (!this.Hand.activeSelf)
		{
			this.Hand.SetActive(true);
		}
		// Putting the object on this layer ends the release.
		if (base.gameObject.layer == LayerMask.NameToLayer(vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(886)))
		{
			this.IsSong = false;
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	private void ChangePos(float MoveX, float rox)
	{
		// The hooks move in opposite directions by MoveX, and both rise by (rox-45)/3000, which is
		// 0.01 at 75 degrees.
		this.gzL.transform.position = new Vector3(this.gzLP0.x, this.gzLP0.y + MoveX + (rox - 45f) / 3000f, this.gzLP0.z);
		this.gzR.transform.position = new Vector3(this.gzRP0.x, this.gzRP0.y - MoveX + (rox - 45f) / 3000f, this.gzRP0.z);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void buttonclick1()
	{
		this.IsSong = true;
		// The card snaps back to 45 degrees only if it is tilted past 60, and the counter a is
		// restarted.
		base.gameObject.layer = LayerMask.NameToLayer(vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(944));
		if (base.transform.localEulerAngles.x > 60f)
		{
			base.transform.rotation = Quaternion.Euler(45f, 90f, 90f);
		}
		this.a = 0;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	private void NewML()
	{
		// Walks the linkobj chain from each hook. Every linked object must carry a
		// tanjiuerlipinghendetiaojian_gm component, and the chain ends at a missing link.
		Transform weight = this.gzL.linkobj;
		int countL = 0;
		int countR = 0;
		while (weight)
		{
			countL++;
			weight = weight.GetComponent<tanjiuerlipinghendetiaojian_gm>().linkobj;
		}
		weight = this.gzR.linkobj;
		while (weight)
		{
			countR++;
			weight = weight.GetComponent<tanjiuerlipinghendetiaojian_gm>().linkobj;
		}
		this.mL = countL;
		this.mR = countR;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void buttonclick2()
	{
		this.IsSong = false;
		// isMove is set after the coroutine's first pass, so the loop keeps asking for the
		// 45-to-75 degree rotation each frame until yr clears isMove.
		base.StartCoroutine(this.RotationCard());
		this.isMove = true;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	private IEnumerator RotationCard()
	{
		do
		{
			JD_Tools.ChildLocalRotate(base.transform, new Vector3(45f, 90f, 90f), new Vector3(75f, 90f, 90f), 0.5f, new JD_Tools.MoveEnd(this.yr));
			yield return new WaitForEndOfFrame();
		}
		while (this.isMove);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	private void yr()
	{
		this.isMove = false;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void buttonclick3()
	{
		// Reloading the active scene restores every starting position and state.
		SceneManager.LoadScene(SceneManager.GetActiveScene().name);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void ChangeLanguage()
	{
		// Uses the scene name set in Start, so it must be called after Start.
		Lab3D.LoadLanguages(Lab3D.currentSceneName);
		this.txtRelease.text = Lab3D.languagesDic[vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(53820)];
		this.txtRotato.text = Lab3D.languagesDic[vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(53832)];
		this.txtBtnReset.text = Lab3D.languagesDic[vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(33746)];
	}
}
