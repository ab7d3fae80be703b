/*
 * buttonclick starts a 5-second iTween move of bolibang along path Str.t32160, shows shuizhu and
 * jiqiping, and records the real time. While b is set, Update retags shuidan every frame, hides
 * both objects once 6 seconds have passed, and clears b after 7 seconds.
 */
using System.Runtime.CompilerServices;
using UnityEngine;
using UnityEngine.UI;

public class longliusuandexishi : MonoBehaviour
{
	public GameObject shuizhu;

	public GameObject jiqiping;

	public GameObject bolibang;

	public Transform shuidan;

	private bool b;

	private float tmpt;

	[MethodImpl(MethodImplOptions.NoInlining)]
	private void Start()
	{
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	private void Update()
	{
		if (!b)
		{
			return;
		}
		// After 6 seconds the retag below overrides this within the same frame, so the tag left
		// when b clears is Str.t30964.
		shuidan.tag = Str.t30950;
		if (Time.realtimeSinceStartup - tmpt > 6f)
		{
			shuizhu.SetActive(false);
			jiqiping.SetActive(false);
			shuidan.tag = Str.t30964;
		}
		if (Time.realtimeSinceStartup - tmpt > 7f)
		{
			b = false;
			// Called without arguments, iTween.Stop halts every running tween, not just this one.
			iTween.Stop();
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void buttonclick()
	{
		b = true;
		iTween.MoveTo(bolibang, iTween.Hash(Str.t29816, iTweenPath.GetPath(Str.t32160), Str.t29666, 5f, Str.t29928, Str.t32172, Str.t32184, 0.5f));
		shuizhu.SetActive(true);
		jiqiping.SetActive(true);
		// realtimeSinceStartup ignores timeScale, so the timings hold even when the game is paused
		// or slowed.
		tmpt = Time.realtimeSinceStartup;
	}
}
