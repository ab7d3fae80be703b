/*
 * Blinks a UI target, either one Selectable or MaskableGraphic or an object[] of them, by toggling
 * its normal colour between a highlight colour and its recorded original. Callers start a blink
 * through the static SetUIHighLight, which only stores the target and mode; the instance's Update
 * then drives HighLight each frame, which alternates ChangeHighLightColor and ChangeNormalColor on
 * a timer. All blink state is static, so one target blinks at a time and a single active component
 * drives it. CloseUIHighLight restores the original colour if needed and clears that state.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

public class _JDUIHighLightMgr_S : MonoBehaviour
{
	public Color highLightColor;

	/// <summary>
	/// Number of blinks; each blink is two colour toggles, so the cycle ends after highLightCount *
	/// 2 toggles.
	/// </summary>
	public int highLightCount;

	public static bool isUIHighLighting;

	public static object highLightObj;

	/// <summary>
	/// Toggles done for the current target; for example, highLightCount 3 ends after 6, and the
	/// last toggle puts the normal colour back.
	/// </summary>
	static int totalCount;

	float tmpTime;

	public float frequency;

	static bool isHighLightColor;

	static ColorBlock tmpCb;

	static List<Color> tmpHighLightColorList = new List<Color>();

	/// <summary>
	/// Original colours are appended on every highlight toggle; restoring reads index i (0 for a
	/// single target), which holds the value captured on the first toggle, until ReSetUIHighLight
	/// clears the list.
	/// </summary>
	static List<Color> tmpNormalColorList = new List<Color>();

	static ChangeType tmpCt;

	/// <summary>
	/// relative swaps in each Selectable's own highlightedColor; irrelative uses highLightColor.
	/// MaskableGraphic targets always use highLightColor.
	/// </summary>
	public enum ChangeType
	{
		relative = 0,
		irrelative = 1
	}

	/// <summary>
	/// Scaled seconds since Start, used to ignore highlight requests during the first 3 seconds.
	/// </summary>
	static float time;

	[MethodImpl(MethodImplOptions.NoInlining)]
	void Start()
	{
		time = 0f;
		highLightColor = new Color(0.4f, 0.4f, 0.4f);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	void Update()
	{
		time += Time.deltaTime;

		UpdateHighLighting();
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	void UpdateHighLighting()
	{
		if (!isUIHighLighting)
		{
			return;
		}

		// A null target, as from SetUIHighLight(null), stops the cycle without any colour restore.
		if (highLightObj == null)
		{
			isUIHighLighting = false;

			Debug.Log(vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(374));
		}
		else
		{
			HighLight(highLightObj, frequency, highLightCount, tmpCt);
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public static void SetUIHighLight(object obj, ChangeType ct = ChangeType.relative)
	{
		if (time < 3f)
		{
			return;
		}

		// Switching to a differently named target restores and resets the old one first; the same
		// target keeps its running toggle count.
		if (highLightObj != null && !isSameHighLightObj(obj))
		{
			CloseUIHighLight();
		}

		isUIHighLighting = true;

		highLightObj = obj;

		tmpCt = ct;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	static bool isSameHighLightObj(object obj)
	{
		if (obj == null)
		{
			return false;
		}

		if (highLightObj == null)
		{
			return false;
		}

		if (obj is object[] && highLightObj is object[])
		{
			var objs = (object[])obj;
			var highLightObjs = (object[])highLightObj;

			if (objs.Length != highLightObjs.Length)
			{
				return false;
			}

			for (int i = 0; i < objs.Length; i++)
			{
				if (objs[i] is Selectable && highLightObjs[i] is Selectable)
				{
					if (((Selectable)objs[i]).name != ((Selectable)highLightObjs[i]).name)
					{
						return false;
					}
				}
				else if (objs[i] is MaskableGraphic && highLightObjs[i] is MaskableGraphic)
				{
					if (((MaskableGraphic)objs[i]).name != ((MaskableGraphic)highLightObjs[i]).name)
					{
						return false;
					}
				}
				else
				{
					return false;
				}
			}

			return true;
		}

		if (obj is object[] || highLightObj is object[])
		{
			return false;
		}

		if (obj is Selectable && highLightObj is Selectable)
		{
			return ((Selectable)obj).name == ((Selectable)highLightObj).name;
		}

		if (obj is MaskableGraphic && highLightObj is MaskableGraphic)
		{
			return ((MaskableGraphic)obj).name == ((MaskableGraphic)highLightObj).name;
		}

		return false;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	void HighLight(object obj, float frequency, int count, ChangeType ct = ChangeType.relative)
	{
		// Unscaled time keeps the blinking going while Time.timeScale is 0.
		tmpTime += Time.unscaledDeltaTime;

		// One colour toggle per 1/frequency seconds of unscaled time; frequency is set in the
		// Inspector, as highLightCount is.
		if (tmpTime > 1 / frequency)
		{
			if (isHighLightColor)
			{
				ChangeNormalColor(obj, ct);
			}
			else
			{
				ChangeHighLightColor(obj, ct);
			}

			tmpTime = 0;

			totalCount++;
		}

		if (totalCount >= count * 2)
		{
			CloseUIHighLight();
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public static void CloseUIHighLight()
	{
		// Restore only when the last toggle left the highlight colour on.
		if (isHighLightColor)
		{
			ChangeNormalColor(highLightObj, tmpCt);
		}

		ReSetUIHighLight();
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	static void ReSetUIHighLight()
	{
		totalCount = 0;
		
		highLightObj = null;
		
		isUIHighLighting = false;
		
		tmpNormalColorList.Clear();
		
		tmpHighLightColorList.Clear();
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	void ChangeHighLightColor(object obj, ChangeType ct = ChangeType.relative)
	{
		if (obj is object[])
		{
			var objs = (object[])obj;

			for (int i = 0; i < objs.Length; i++)
			{
				ChangeHighLightColorSingle(objs[i], ct, i);
			}
		}
		else
		{
			ChangeHighLightColorSingle(obj, ct);
		}

		isHighLightColor = true;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	void ChangeHighLightColorSingle(object obj, ChangeType ct = ChangeType.relative, int i = -1)
	{
		if (obj is Selectable)
		{
			var selectable = (Selectable)obj;

			tmpCb = selectable.colors;

			tmpNormalColorList.Add(tmpCb.normalColor);

			if (ct == ChangeType.relative)
			{
				tmpHighLightColorList.Add(tmpCb.highlightedColor);

				// i is -1 for a single target, which uses entry 0.
				if (i == -1)
				{
					tmpCb.normalColor = tmpHighLightColorList[0];
				}
				else
				{
					tmpCb.normalColor = tmpHighLightColorList[i];
				}
			}
			else if (ct == ChangeType.irrelative)
			{
				tmpCb.normalColor = highLightColor;
			}

			// Unity's overloaded bool check skips a destroyed component.
			if (selectable)
			{
				selectable.colors = tmpCb;
			}
		}
		else if (obj is MaskableGraphic)
		{
			var graphic = (MaskableGraphic)obj;

			tmpNormalColorList.Add(graphic.color);

			if (graphic)
			{
				graphic.color = highLightColor;
			}
		}
		else
		{
			// An unsupported element type stops and resets the whole cycle.
			Debug.Log(vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(396));

			CloseUIHighLight();
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	static void ChangeNormalColor(object obj, ChangeType ct = ChangeType.relative)
	{
		if (obj is object[])
		{
			var objs = (object[])obj;

			for (int i = 0; i < objs.Length; i++)
			{
				ChangeNormalColorSingle(objs[i], ct, i);
			}
		}
		else
		{
			ChangeNormalColorSingle(obj, ct);
		}

		isHighLightColor = false;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	static void ChangeNormalColorSingle(object obj, ChangeType ct = ChangeType.relative, int i = -1)
	{
		if (obj is Selectable)
		{
			var selectable = (Selectable)obj;

			tmpCb = selectable.colors;

			if (i == -1)
			{
				tmpCb.normalColor = tmpNormalColorList[0];
			}
			else
			{
				tmpCb.normalColor = tmpNormalColorList[i];
			}

			if (selectable)
			{
				selectable.colors = tmpCb;
			}
		}
		else if (obj is MaskableGraphic)
		{
			var graphic = (MaskableGraphic)obj;

			if (i == -1)
			{
				graphic.color = tmpNormalColorList[0];
			}
			else
			{
				graphic.color = tmpNormalColorList[i];
			}
		}
	}
}
