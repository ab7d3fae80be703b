/*
 * Loads 3D display settings into static Lab3D fields from a text file. The file's path is the data
 * path, cut at its last Str.t6594, plus Str.t32854. If the file is missing, defaults are written
 * and read back, and then the names of Phy_Velverio_Labs entries flagged in isDemo are written to
 * a second file under the data path.
 */
using System.IO;
using System.Runtime.CompilerServices;
using UnityEngine;

public class ConfigOf3D : MonoBehaviour
{
	private string url;

	private int End;

	[MethodImpl(MethodImplOptions.NoInlining)]
	private void Awake()
	{
		url = Application.dataPath;
		// The data path must contain Str.t6594, because a -1 here makes every later Substring call
		// throw.
		End = url.LastIndexOf(Str.t6594);
		// Invoke finds the method by the name in Str.t32830 and runs it half a second later.
		Invoke(Str.t32830, 0.5f);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void wwwGetText()
	{
		if (File.Exists(url.Substring(0, End) + Str.t32854))
		{
			string[] lines = File.ReadAllLines(url.Substring(0, End) + Str.t32854);
			Lab3D.typeOf3D = lines[0];
			Lab3D.EyeDis = float.Parse(lines[1]);
			if (lines[2] == Str.t32884)
			{
				Lab3D.ChangeLR = 1;
			}
			else if (lines[2] == Str.t32894)
			{
				Lab3D.ChangeLR = -1;
			}
			return;
		}
		StreamWriter streamWriter = new FileInfo(url.Substring(0, End) + Str.t32854).CreateText();
		streamWriter.WriteLine(Str.t14890);
		streamWriter.WriteLine(Str.t32904);
		streamWriter.WriteLine(Str.t32884);
		streamWriter.Close();
		streamWriter.Dispose();
		// This call now finds the file just written and loads the defaults into Lab3D.
		wwwGetText();
		streamWriter = new FileInfo(url + Str.t32918).CreateText();
		// strLabName must be at least as long as isDemo.
		for (int num = 0; num < Phy_Velverio_Labs.isDemo.Length; num++)
		{
			if (Phy_Velverio_Labs.isDemo[num])
			{
				streamWriter.WriteLine(Phy_Velverio_Labs.strLabName[num]);
			}
		}
		streamWriter.Close();
		streamWriter.Dispose();
		wwwGetText();
	}
}
