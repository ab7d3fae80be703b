/*
 * Stores a plot's settings (time step, record state, size, centre, axis strings, scales, two
 * colours, grid flags, a display target string and an anchored position) and a list of curves,
 * each with names, a colour, a visibility flag and a list of time/X/Y samples. SubCopy copies all
 * this from another LabObjectCurve, building new Curve and CurveData objects so the copy shares no
 * lists with its source. SubSave and SubLoad write and read one shared binary layout, so the order
 * of writes in one must stay the same as the order of reads in the other.
 */
using System;
using UnityEngine;
using System.IO;
using System.Collections.Generic;

public class LabObjectCurve : LabObject  
{
	public bool			isAuto;

	public double		dTimeStep;
	public int			iRecordState;
	public float		fWidth;
	public float		fHeight;
	public float		fCenterX;
	public float		fCenterY;
	public string		strX = "";
	public string		strY = "";
	public double		dScaleX;
	public double		dScaleY;
	public double		dScalePixelX;
	public double		dScalePixelY;
	public Color		colBG;
	public Color		colFront;
	public bool			isShowGrid;
	public bool			isShowSubGrid;
	public string		strShowWhere = "";
	public Vector2		anchoredPosition;
	public float		fScale;

	/// <summary>
	/// SubCopy and SubLoad clear and refill this list in place rather than assigning a new one, so
	/// any other holder of this list reference sees the replaced contents.
	/// </summary>
	public List<Curve>  curves = new List<Curve>();

	/// <summary>
	/// The cast uses as, so a source that is not a LabObjectCurve gives null, and the first field
	/// read then throws NullReferenceException.
	/// </summary>
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]public override void SubCopy(LabObject from)
	{
		LabObjectCurve data = from as LabObjectCurve;

		isAuto = data.isAuto;

		dTimeStep = data.dTimeStep;
		iRecordState = data.iRecordState;
		fWidth = data.fWidth;
		fHeight = data.fHeight;
		fCenterX = data.fCenterX;
		fCenterY = data.fCenterY;
		strX = data.strX;
		strY = data.strY;
		dScaleX = data.dScaleX;
		dScaleY = data.dScaleY;
		dScalePixelX = data.dScalePixelX;
		dScalePixelY = data.dScalePixelY;
		colBG = new Color(data.colBG.r, data.colBG.g, data.colBG.b, data.colBG.a);
		colFront = new Color(data.colFront.r, data.colFront.g, data.colFront.b, data.colFront.a);
		isShowGrid = data.isShowGrid;
		isShowSubGrid = data.isShowSubGrid;
		strShowWhere = data.strShowWhere;
		anchoredPosition = new Vector2(data.anchoredPosition.x, data.anchoredPosition.y);

		// Clearing first means copying onto an object that already had curves replaces them
		// instead of appending. For example, a source with two curves of 3 and 0 points yields two
		// new curves with 3 and 0 new samples, and later edits to the source's samples do not
		// reach this copy.
		curves.Clear();
		int curveCount = data.curves.Count;
		for (int i = 0; i < curveCount; ++i)
		{
			Curve curve = new Curve();

			curve.strShowName = data.curves[i].strShowName;
			curve.strDataSourceType = data.curves[i].strDataSourceType;
			curve.strNameX = data.curves[i].strNameX;
			curve.strNameY = data.curves[i].strNameY;
			curve.strDrawType = data.curves[i].strDrawType;
			curve.colFront = new Color(data.curves[i].colFront.r, data.curves[i].colFront.g, data.curves[i].colFront.b, data.curves[i].colFront.a);
			curve.isShow = data.curves[i].isShow;

			curve.curveDatas.Clear();
			int dataCount = data.curves[i].curveDatas.Count;
			for (int j = 0; j < dataCount; ++j)
			{
				Curve.CurveData add = new Curve.CurveData();
				add.dDataX = data.curves[i].curveDatas[j].dDataX;
				add.dDataY = data.curves[i].curveDatas[j].dDataY;
				add.dTime = data.curves[i].curveDatas[j].dTime;
				curve.curveDatas.Add(add);
			}

			curves.Add(curve);
		}
	}

	/// <summary>
	/// Layout: the scalar settings come first, then an Int32 curve count, then each curve followed
	/// by its own Int32 point count and its points. BinaryWriter.Write(string) throws on null, so
	/// the curve name strings must be set before saving.
	/// </summary>
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]public override void SubSave(BinaryWriter bw)
	{
		bw.Write(isAuto);

		bw.Write(dTimeStep);
		bw.Write(iRecordState);
		bw.Write(fWidth);
		bw.Write(fHeight);
		bw.Write(fCenterX);
		bw.Write(fCenterY);
		bw.Write(strX);
		bw.Write(strY);
		bw.Write(dScaleX);
		bw.Write(dScaleY);
		bw.Write(dScalePixelX);
		bw.Write(dScalePixelY);
		bw.Write(colBG.r);
		bw.Write(colBG.g);
		bw.Write(colBG.b);
		bw.Write(colBG.a);
		bw.Write(colFront.r);
		bw.Write(colFront.g);
		bw.Write(colFront.b);
		bw.Write(colFront.a);
		bw.Write(isShowGrid);
		bw.Write(isShowSubGrid);
		bw.Write(strShowWhere);
		bw.Write(anchoredPosition.x);
		bw.Write(anchoredPosition.y);

		// The count comes before the records so SubLoad knows how many curve records follow; with
		// zero curves only this Int32 is written.
		bw.Write(curves.Count);
		int curveCount = curves.Count;
		for (int i = 0; i < curveCount; ++i)
		{			
			bw.Write(curves[i].strShowName);
			bw.Write(curves[i].strDataSourceType);
			bw.Write(curves[i].strNameX);
			bw.Write(curves[i].strNameY);
			bw.Write(curves[i].strDrawType);
			bw.Write(curves[i].colFront.r);
			bw.Write(curves[i].colFront.g);
			bw.Write(curves[i].colFront.b);
			bw.Write(curves[i].colFront.a);
			bw.Write(curves[i].isShow);
			// Each point then takes three doubles, 24 bytes, in the order dTime, dDataX, dDataY,
			// which SubLoad reads back in that same order.
			bw.Write(curves[i].curveDatas.Count);
			int count = curves[i].curveDatas.Count;	
			for (int j = 0; j < count; j++)
			{
				bw.Write(curves[i].curveDatas[j].dTime);
				bw.Write(curves[i].curveDatas[j].dDataX);
				bw.Write(curves[i].curveDatas[j].dDataY);
			}
		}
	}

	/// <summary>
	/// Reads exactly the sequence SubSave writes: each colour as four floats r, g, b, a, and the
	/// position as two floats x, y. A stream from any other writer yields shifted values or throws
	/// EndOfStreamException.
	/// </summary>
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]public override void SubLoad(BinaryReader br)
	{
		isAuto = br.ReadBoolean();

		dTimeStep = br.ReadDouble();
		iRecordState = br.ReadInt32();
		fWidth = br.ReadSingle();
		fHeight = br.ReadSingle();
		fCenterX = br.ReadSingle();
		fCenterY = br.ReadSingle();
		strX = br.ReadString();
		strY = br.ReadString();
		dScaleX = br.ReadDouble();
		dScaleY = br.ReadDouble();
		dScalePixelX = br.ReadDouble();
		dScalePixelY = br.ReadDouble();
		float colBGR = br.ReadSingle();
		float colBGG = br.ReadSingle();
		float colBGB = br.ReadSingle();
		float colBGA = br.ReadSingle();
		colBG = new Color(colBGR, colBGG, colBGB, colBGA);
		float colFrontR = br.ReadSingle();
		float colFrontG = br.ReadSingle();
		float colFrontB = br.ReadSingle();
		float colFrontA = br.ReadSingle();
		colFront = new Color(colFrontR, colFrontG, colFrontB, colFrontA);
		isShowGrid = br.ReadBoolean();
		isShowSubGrid = br.ReadBoolean();
		strShowWhere = br.ReadString();
		float anchoredPositionX = br.ReadSingle();
		float anchoredPositionY = br.ReadSingle();
		anchoredPosition = new Vector2(anchoredPositionX, anchoredPositionY);

		// Existing curves are dropped before reading, so loading replaces rather than merges; a
		// count of zero or less leaves the list empty.
		curves.Clear();
		int curveCount = br.ReadInt32();
		for (int i = 0; i < curveCount; ++i)
		{
			Curve curve = new Curve();

			curve.strShowName = br.ReadString();
			curve.strDataSourceType = br.ReadString();
			curve.strNameX = br.ReadString();
			curve.strNameY = br.ReadString();
			curve.strDrawType = br.ReadString();
			float curveColFrontR = br.ReadSingle();
			float curveColFrontG = br.ReadSingle();
			float curveColFrontB = br.ReadSingle();
			float curveColFrontA = br.ReadSingle();
			curve.colFront = new Color(curveColFrontR, curveColFrontG, curveColFrontB, curveColFrontA);
			curve.isShow = br.ReadBoolean();
			curve.curveDatas.Clear();
			int dataCount = br.ReadInt32();
			for (int j = 0; j < dataCount; ++j)
			{
				Curve.CurveData cData = new Curve.CurveData();
				cData.dTime = br.ReadDouble();
				cData.dDataX = br.ReadDouble();
				cData.dDataY = br.ReadDouble();
				curve.curveDatas.Add(cData);
			}

			curves.Add(curve);
		}
	}

	/// <summary>
	/// One plotted series: its display and source names, draw type, colour, visibility, and its
	/// sample list in the order the samples were added.
	/// </summary>
	public class Curve
	{
		public string strShowName;
		public string strDataSourceType;
		public string strNameX;
		public string strNameY;
		public string strDrawType;
		public Color colFront;
		public bool isShow;
		public bool isAbsX, isAbsY;
		public List<CurveData> curveDatas = new List<CurveData>();

		/// <summary>
		/// One sample, pairing a time value with its X and Y values.
		/// </summary>
		public class CurveData
		{
			public double dTime;
			public double dDataX;
			public double dDataY;
		}
	}
}
