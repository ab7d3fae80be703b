/*
 * Loads six text assets named by DyyVDbaRvM1YfIq9il.KX0HrYNeb and splits each one into lines on a
 * shared separator. It records the line count of each group. It then fills three parallel arrays
 * from the one group that currentNode selects: the raw line, a key with the comma removed, and a
 * node string that is the same for the whole group. labCount records how many entries were filled,
 * and the two lookup methods scan only that many. Set currentNode before calling init, and call
 * init before any lookup, because the lookups read the arrays that init builds.
 */
using System;
using UnityEngine;
using vJiGl01UUJfXfNWas3;

public static class Bly_Gao_Labs{    

	public static string [] strLabName;//中文显示名称
	public static string [] strLabName_C;//实验编号
	public static string [] strLabNode;  //实验房间标志

	/// <summary>
	/// This is the number of filled slots in the three arrays. Lookups stop here, not at the array
	/// length, which is always conutAllX.
	/// </summary>
	public static int labCount=0;
	static string target = "http://203.0.113.37:80/exp/BStation.do?op=10";//动态获取
	static string source = "http://203.0.113.37:80/exp/BStation.do?op=9";//动态获取
	public static int conutAllX=0;    //所有学院实验室数目
	public static int conutLiX=0;     //理学院  
	public static int conutGuangX=0;  //光学院  
	public static int conutShengX=0;  //生命科学院  
	public static int conutDianX=0;   //机电学院  
	public static int conutNengX=0;   //能源学院 
	public static string currentNode;
	public static float ScrollbarVerticalValue;

    public static void init()
    {
		TextAsset textAssetAll = (TextAsset)Resources.Load(DyyVDbaRvM1YfIq9il.KX0HrYNeb(11592));
		TextAsset textAssetLi = (TextAsset)Resources.Load(DyyVDbaRvM1YfIq9il.KX0HrYNeb(11610));
		TextAsset textAssetGuang = (TextAsset)Resources.Load(DyyVDbaRvM1YfIq9il.KX0HrYNeb(11626));
		TextAsset textAssetSheng = (TextAsset)Resources.Load(DyyVDbaRvM1YfIq9il.KX0HrYNeb(11648));
		TextAsset textAssetDian = (TextAsset)Resources.Load(DyyVDbaRvM1YfIq9il.KX0HrYNeb(11670));
		TextAsset textAssetNeng = (TextAsset)Resources.Load(DyyVDbaRvM1YfIq9il.KX0HrYNeb(11690));
		string[] separator = new string[] { DyyVDbaRvM1YfIq9il.KX0HrYNeb(5022) };
		// StringSplitOptions.None keeps empty pieces, so a trailing separator adds an empty last
		// entry that still counts in the lengths below.
		string[] arrayAll = textAssetAll.text.Split(separator, StringSplitOptions.None);
		string[] arrayLi = textAssetLi.text.Split(separator, StringSplitOptions.None);
		string[] arrayGuang = textAssetGuang.text.Split(separator, StringSplitOptions.None);
		string[] arraySheng = textAssetSheng.text.Split(separator, StringSplitOptions.None);
		string[] arrayDian = textAssetDian.text.Split(separator, StringSplitOptions.None);
		string[] arrayNeng = textAssetNeng.text.Split(separator, StringSplitOptions.None);

		conutAllX = arrayAll.Length;
		// All three arrays take the first group's size whichever group is chosen, and slots past
		// labCount stay null.
		strLabName = new string[conutAllX];
		strLabName_C = new string[conutAllX];
		strLabNode = new string[conutAllX];
		conutLiX = arrayLi.Length;
		conutGuangX = arrayGuang.Length;
		conutShengX = arraySheng.Length;
		conutDianX = arrayDian.Length;
		conutNengX = arrayNeng.Length;

		// Only one branch runs, chosen by comparing currentNode with fixed strings. The first
		// branch's string is the value the static constructor assigns, so that group is the
		// default.
		if (currentNode == DyyVDbaRvM1YfIq9il.KX0HrYNeb(2750))
		{
			for (int i = 0; i < conutAllX; i++)
			{
				strLabName[i] = arrayAll[i];
				if (arrayAll[i].IndexOf(',') >= 0)
				{
					// An entry "12,Optics,x" gives the key "12Optics": the first comma is removed
					// and everything from the second comma on is dropped.
					string[] parts = arrayAll[i].Split(',');
					strLabName_C[i] = parts[0] + parts[1];
				}
				else
				{
					strLabName_C[i] = arrayAll[i];
				}
				// Every entry of the chosen group gets this same node string.
				strLabNode[i] = DyyVDbaRvM1YfIq9il.KX0HrYNeb(11710);
			}
			labCount = conutAllX;
		}
		else if (currentNode == DyyVDbaRvM1YfIq9il.KX0HrYNeb(2758))
		{
			for (int i = 0; i < conutLiX; i++)
			{
				strLabName[i] = arrayLi[i];
				if (arrayLi[i].IndexOf(',') >= 0)
				{
					string[] parts = arrayLi[i].Split(',');
					strLabName_C[i] = parts[0] + parts[1];
				}
				else
				{
					strLabName_C[i] = arrayLi[i];
				}
				strLabNode[i] = DyyVDbaRvM1YfIq9il.KX0HrYNeb(11742);
			}
			labCount = conutLiX;
		}
		else if (currentNode == DyyVDbaRvM1YfIq9il.KX0HrYNeb(2766))
		{
			for (int i = 0; i < conutGuangX; i++)
			{
				strLabName[i] = arrayGuang[i];
				if (arrayGuang[i].IndexOf(',') >= 0)
				{
					string[] parts = arrayGuang[i].Split(',');
					strLabName_C[i] = parts[0] + parts[1];
				}
				else
				{
					strLabName_C[i] = arrayGuang[i];
				}
				strLabNode[i] = DyyVDbaRvM1YfIq9il.KX0HrYNeb(11774);
			}
			labCount = conutGuangX;
		}
		else if (currentNode == DyyVDbaRvM1YfIq9il.KX0HrYNeb(2782))
		{
			for (int i = 0; i < conutShengX; i++)
			{
				strLabName[i] = arraySheng[i];
				if (arraySheng[i].IndexOf(',') >= 0)
				{
					string[] parts = arraySheng[i].Split(',');
					strLabName_C[i] = parts[0] + parts[1];
				}
				else
				{
					strLabName_C[i] = arraySheng[i];
				}
				strLabNode[i] = DyyVDbaRvM1YfIq9il.KX0HrYNeb(11806);
			}
			labCount = conutShengX;
		}
		else if (currentNode == DyyVDbaRvM1YfIq9il.KX0HrYNeb(2774))
		{
			for (int i = 0; i < conutDianX; i++)
			{
				strLabName[i] = arrayDian[i];
				if (arrayDian[i].IndexOf(',') >= 0)
				{
					string[] parts = arrayDian[i].Split(',');
					strLabName_C[i] = parts[0] + parts[1];
				}
				else
				{
					strLabName_C[i] = arrayDian[i];
				}
				strLabNode[i] = DyyVDbaRvM1YfIq9il.KX0HrYNeb(11840);
			}
			labCount = conutDianX;
		}
		else if (currentNode == DyyVDbaRvM1YfIq9il.KX0HrYNeb(2792))
		{
			for (int i = 0; i < conutNengX; i++)
			{
				strLabName[i] = arrayNeng[i];
				if (arrayNeng[i].IndexOf(',') >= 0)
				{
					string[] parts = arrayNeng[i].Split(',');
					strLabName_C[i] = parts[0] + parts[1];
				}
				else
				{
					strLabName_C[i] = arrayNeng[i];
				}
				strLabNode[i] = DyyVDbaRvM1YfIq9il.KX0HrYNeb(11872);
			}
			labCount = conutNengX;
		}
	}

    /// <summary>
    /// Matches against the raw stored line, not the comma-free key, and returns that line without
    /// its first three characters, so "ab-Lab" gives "Lab". Returns "" when nothing matches. A
    /// matching entry shorter than three characters makes Substring throw.
    /// </summary>
    public static string SceneNameToLabName(string strSceneName){
		UnityEngine.Debug.Log(DyyVDbaRvM1YfIq9il.KX0HrYNeb(11906));
		for (int i = 0; i < labCount; i++)
		{
			if (strLabName[i] == strSceneName)
			{
				return strLabName[i].Substring(3, strLabName[i].Length - 3);
			}
		}
		return "";
	}

    /// <summary>
    /// Rebuilds each entry's key the same way init builds strLabName_C. Returns the first index
    /// whose key equals strSceneName, or -1 if none does.
    /// </summary>
    public static int SceneNameToIndex(string strSceneName){
		for (int i = 0; i < labCount; i++)
		{
			if (strLabName[i].IndexOf(',') >= 0)
			{
				string[] parts = strLabName[i].Split(',');
				if (parts[0] + parts[1] == strSceneName)
				{
					return i;
				}
			}
			else if (strLabName[i] == strSceneName)
			{
				return i;
			}
		}
		return -1;
	}

    /// <summary>
    /// Runs before any member is first used, so calling init without setting currentNode picks the
    /// first branch. The scroll value starts at 1.
    /// </summary>
    static Bly_Gao_Labs()
    {
		currentNode = DyyVDbaRvM1YfIq9il.KX0HrYNeb(2750);
		ScrollbarVerticalValue = 1f;
	}
}
