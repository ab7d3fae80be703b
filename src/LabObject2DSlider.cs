/*
 * Holds the saved settings of a 2D slider lab object and moves them through three paths: SubSave
 * writes them to a binary stream, SubLoad reads them back, and SubCopy takes them from another
 * slider. BinaryReader keeps no field markers, so SubLoad must read each field in exactly the
 * order and type SubSave writes it. A new field has to be added at the same position in all three
 * methods, or every later field in a saved stream is read out of step.
 */
using UnityEngine;
using System.IO;

public class LabObject2DSlider : LabObject
{
	//////////////
	// Save & Load Part //
	//////////////

	public string strBL = ""; //Valuable Name
	public float  fLength; // Slider Length
	public float  fR;  // Initial Value : Minimun 0
	public int    iPutType; // -1:Left, 0:Center, 1:Right

	public float fDegZ; // Rotation Z

	public string strHandleText = ""; // Handle Text

	public float fMin; // Minimum Value
	public float fMax; // Maximum Value

	public Color colFill;     // Progress Bar Color
	public Color colBG;       // BackGround Color
	public Color colHandle;   // Handle Color
	public Color colRect;     // Rectangle Border Color

	public string strFillImage = ""; // Progress Bar Image
	public string strBGImage = "";   // BackGroud Image

	public Vector3 vctHandleRelation; // Handle Offset Position
	
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	public override void SubSave(BinaryWriter bw){
		// Write order is part of the stream format; SubLoad mirrors it field for field.
		bw.Write(strBL);
		bw.Write(fLength);
		bw.Write(fR);
		bw.Write(iPutType);
		
		bw.Write(fDegZ);

		bw.Write(strHandleText);
		
		bw.Write(fMin);
		bw.Write(fMax);
	
		// Colors go through Lab3D helpers, so their byte layout is whatever Lab3D.SaveColor uses
		// and must match Lab3D.LoadColor below.
		Lab3D.SaveColor(bw,colFill);
		Lab3D.SaveColor(bw,colBG);
		Lab3D.SaveColor(bw,colHandle);
		Lab3D.SaveColor(bw,colRect);
		
		bw.Write(strFillImage);
		bw.Write(strBGImage);
		
		Lab3D.SaveVector3(bw,vctHandleRelation);
	}
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	public override void SubLoad(BinaryReader br){
		// Reads strictly in SubSave's order, ending with vctHandleRelation.
		strBL=br.ReadString(); 
		fLength=br.ReadSingle(); 
		fR=br.ReadSingle(); 
		iPutType = br.ReadInt32(); 
		
		fDegZ = br.ReadSingle(); 

		strHandleText = br.ReadString();
		
		fMin = br.ReadSingle();
		fMax = br.ReadSingle();
	
		Lab3D.LoadColor(br, out colFill);
		Lab3D.LoadColor(br, out colBG);
		Lab3D.LoadColor(br, out colHandle);
		Lab3D.LoadColor(br, out colRect);
		
		strFillImage = br.ReadString();
		strBGImage = br.ReadString();

		Lab3D.LoadVector3(br, out vctHandleRelation);
	}
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	public override void SubCopy(LabObject from){
		// Precondition: from must be a LabObject2DSlider, since the as cast yields null for any
		// other type and the reads below then dereference it.
		LabObject2DSlider q=from as LabObject2DSlider;
		
		strBL = q.strBL;
		fLength = q.fLength;
		fR = q.fR;
		iPutType = q.iPutType;
		
		fDegZ = q.fDegZ;

		strHandleText = q.strHandleText;
		
		fMin = q.fMin;
		fMax = q.fMax;

		// Colors and the handle offset are copied through Lab3D helpers, matching how SubSave and
		// SubLoad handle them.
		Lab3D.CopyColor(out colFill, q.colFill);
		Lab3D.CopyColor(out colBG, q.colBG);
		Lab3D.CopyColor(out colHandle, q.colHandle);
		Lab3D.CopyColor(out colRect, q.colRect);
		
		strFillImage = q.strFillImage;
		strBGImage = q.strBGImage;
		
		Lab3D.CopyVector3(out vctHandleRelation, q.vctHandleRelation);
	}
}
