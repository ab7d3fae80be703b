/*
 * Holds a title, six text strings, six matching note strings and a display flag, with helpers to
 * reset, copy and binary-serialize them. Init blanks every field, Copy takes each value from
 * another instance, and Save and Load write and read the fourteen values in one fixed order, so a
 * stream written by Save round-trips through Load.
 */
using System.IO;
using UnityEngine;
using UnityEngine.UI;

public class DiscoveryNotes
{
	public string strTitle;

	public string strText1;
	public string strText2;
	public string strText3;
	public string strText4;
	public string strText5;
	public string strText6;

	public string strText1_Notes;
	public string strText2_Notes;
	public string strText3_Notes;
	public string strText4_Notes;
	public string strText5_Notes;
	public string strText6_Notes;

	public bool isShowLine;

	/// <summary>
	/// Sets every string to empty rather than leaving it null, so a fresh instance can go straight
	/// to Save, because BinaryWriter.Write(string) throws on a null string.
	/// </summary>
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]public void Init()
	{
		strTitle = "";
		strText1 = "";
		strText2 = "";
		strText3 = "";
		strText4 = "";
		strText5 = "";
		strText6 = "";
		strText1_Notes = "";
		strText2_Notes = "";
		strText3_Notes = "";
		strText4_Notes = "";
		strText5_Notes = "";
		strText6_Notes = "";
		isShowLine = false;
	}

	/// <summary>
	/// Strings are immutable, so sharing the source's references acts as a full copy; the source
	/// must not be null.
	/// </summary>
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]public void Copy(DiscoveryNotes from)
	{
		strTitle = from.strTitle;

		strText1 = from.strText1;
		strText2 = from.strText2;
		strText3 = from.strText3;
		strText4 = from.strText4;
		strText5 = from.strText5;
		strText6 = from.strText6;

		strText1_Notes = from.strText1_Notes;
		strText2_Notes = from.strText2_Notes;
		strText3_Notes = from.strText3_Notes;
		strText4_Notes = from.strText4_Notes;
		strText5_Notes = from.strText5_Notes;
		strText6_Notes = from.strText6_Notes;

		isShowLine = from.isShowLine;
	}

	/// <summary>
	/// Each string is written with a length prefix, then the flag as one byte; Load reads the same
	/// order, so a new field must be added at the same position in both.
	/// </summary>
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]public void Save(BinaryWriter bw)
	{
		bw.Write(strTitle);

		bw.Write(strText1);
		bw.Write(strText2);
		bw.Write(strText3);
		bw.Write(strText4);
		bw.Write(strText5);
		bw.Write(strText6);

		bw.Write(strText1_Notes);
		bw.Write(strText2_Notes);
		bw.Write(strText3_Notes);
		bw.Write(strText4_Notes);
		bw.Write(strText5_Notes);
		bw.Write(strText6_Notes);
		bw.Write(isShowLine);
	}

	/// <summary>
	/// Overwrites every field; a stream that ends early makes a read throw EndOfStreamException,
	/// leaving the fields read so far already replaced.
	/// </summary>
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]public void Load(BinaryReader br)
	{
		strTitle = br.ReadString();

		strText1 = br.ReadString();
		strText2 = br.ReadString();
		strText3 = br.ReadString();
		strText4 = br.ReadString();
		strText5 = br.ReadString();
		strText6 = br.ReadString();

		strText1_Notes = br.ReadString();
		strText2_Notes = br.ReadString();
		strText3_Notes = br.ReadString();
		strText4_Notes = br.ReadString();
		strText5_Notes = br.ReadString();
		strText6_Notes = br.ReadString();

		isShowLine = br.ReadBoolean();
	}
}
