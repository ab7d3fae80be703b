/*
 * Holds scene display settings, and Copy overwrites every field with the value from another
 * instance.
 */
using UnityEngine;

public class LabSetting
{
	public string strSurrounding;
	public Color colGB;
	public float fHJLight;
	public float fSYLight;
	public bool isShadow;
	public bool isRefect;
	public int iAntiAliasing;
	public Color colGlass;
	public float fMetallicGlass;
	public float fSmoothnessGlass;
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	public void Copy(LabSetting from)
	{
		// Any new field must also be added to Copy, or a copied instance will keep its own old
		// value for that field.
		strSurrounding=from.strSurrounding;
		colGB=from.colGB;
		fHJLight=from.fHJLight;
		fSYLight=from.fSYLight;
		isShadow=from.isShadow;
		isRefect=from.isRefect;
		iAntiAliasing=from.iAntiAliasing;
		colGlass=from.colGlass;
		fMetallicGlass=from.fMetallicGlass;
		fSmoothnessGlass=from.fSmoothnessGlass;
	}
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	public void LoadSetting()
	{
	}
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	public void SaveSetting()
	{
	}
}
