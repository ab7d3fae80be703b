using System;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using UnityEngine;

public class LimitMultiWindow : MonoBehaviour
{
	[MethodImpl(MethodImplOptions.NoInlining)]
	private void Awake()
	{
		// Awake runs once when Unity loads the component, so the check happens at startup.
		this.Virfy();
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	private void Virfy()
	{
		string text = Application.dataPath;
		int num = text.LastIndexOf(vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(6594));
		// Takes the part of the data path after the last match of the first string, then trims it
		// at the last match of the second.
		string text2 = text.Substring(num + 1, text.Length - num - 1);
		string text3 = text2.Substring(0, text2.LastIndexOf(vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(10870)));
		if (this.exeName != text3)
		{
			Application.Quit();
		}
		// With exactly two processes of that name, the first one returned is killed; with more,
		// this one quits.
		Process[] array = Process.GetProcessesByName(this.exeName);
		if (array.Length == 2)
		{
			array[0].Kill();
			return;
		}
		if (array.Length > 2)
		{
			Application.Quit();
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public LimitMultiWindow()
	{
		cH8IXcwQY4Peh2qpAn.xrUtBVoaXtCT6B0w6a.lRa8kD4zN0N1b();
	}

	/// <summary>
	/// Is compared with the name taken from the data path and used to look up running processes.
	/// </summary>
	public string exeName;
}
