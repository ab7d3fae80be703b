using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The curve chart on the main canvas; Awake creates and registers its LabObjectCurve, as the table
/// does its LabObjectTable, and Start (run again after its settings change) takes the chart's size
/// from it and gives the chart's image a texture of that size. Each frame the chart takes its
/// points and draws its curves on that image.
/// </summary>
public class _PanelCurveObject_S : MonoBehaviour
{
	public LabObjectCurve labObjCurve;
	// The chart's own image, on which its curves are drawn.
	public RawImage rawImage;

	Texture2D texture;
	// The time at which auto record takes its next point.
	double dNextRecordTime;

	void Awake()
	{
		labObjCurve = new LabObjectCurve();
		Lab3D.labObjs.Add(labObjCurve);
		labObjCurve.name = gameObject.name;
		labObjCurve.gmeObj = gameObject;
		labObjCurve.fWidth = GetComponent<RectTransform>().rect.width;
		labObjCurve.fHeight = GetComponent<RectTransform>().rect.height;
	}

	public void Start()
	{
		labObjCurve = Lab3D.FindLabObjectByGameObject(gameObject) as LabObjectCurve;
		if (labObjCurve != null)
		{
			GetComponent<RectTransform>().sizeDelta = new Vector2(labObjCurve.fWidth, labObjCurve.fHeight);
			texture = new Texture2D((int)labObjCurve.fWidth, (int)labObjCurve.fHeight);
			rawImage.texture = texture;
			Draw();
		}
	}

	/// <summary>
	/// While the lab runs and auto record is on, each curve of program variables records a point
	/// every dTimeStep (each frame when it is 0); each curve of table columns takes the rows of its
	/// two columns. Then the chart is drawn.
	/// </summary>
	void LateUpdate()
	{
		bool isRecord = labObjCurve.isAuto && Time.time >= dNextRecordTime;
		if (isRecord)
		{
			dNextRecordTime = Time.time + labObjCurve.dTimeStep;
		}

		for (int i = 0; i < labObjCurve.curves.Count; i++)
		{
			LabObjectCurve.Curve curve = labObjCurve.curves[i];
			if (curve.strDataSourceType == "LabObject" && isRecord)
			{
				LabObjectCurve.Curve.CurveData data = new LabObjectCurve.Curve.CurveData();
				data.dTime = Time.time;
				data.dDataX = Abs(BLValue(curve.strNameX, data.dTime), curve.isAbsX);
				data.dDataY = Abs(BLValue(curve.strNameY, data.dTime), curve.isAbsY);
				curve.curveDatas.Add(data);
			}
			else if (curve.strDataSourceType == "MainProgram")
			{
				TakeTableRows(curve);
			}
		}

		Draw();
	}

	/// <summary>
	/// The value of the program variable strName; a name left at "无" (stored as "") takes the
	/// time. A name not found or a value that is no number gives 0, as the table records it.
	/// </summary>
	double BLValue(string strName, double dTime)
	{
		if (strName == "")
		{
			return dTime;
		}

		int iBLIndex = LabProgram.NameToIndex(strName);
		double dValue;
		if (iBLIndex != -1 && double.TryParse(LabProgram.BLs[iBLIndex].strValue, out dValue))
		{
			return dValue;
		}
		return 0;
	}

	static double Abs(double dValue, bool isAbs)
	{
		return isAbs ? Math.Abs(dValue) : dValue;
	}

	/// <summary>
	/// Fills the curve with the rows of its two table columns; an axis with no column takes the
	/// row's number (1 for the first row) as its time.
	/// </summary>
	void TakeTableRows(LabObjectCurve.Curve curve)
	{
		LabObjectTable.Column columnX = FindColumn(curve.strNameX);
		LabObjectTable.Column columnY = FindColumn(curve.strNameY);
		int iRowCount = columnX != null ? columnX.recordDatas.Count : columnY != null ? columnY.recordDatas.Count : 0;
		if (columnY != null && columnY.recordDatas.Count < iRowCount)
		{
			iRowCount = columnY.recordDatas.Count;
		}

		curve.curveDatas.Clear();
		for (int iRow = 0; iRow < iRowCount; iRow++)
		{
			LabObjectCurve.Curve.CurveData data = new LabObjectCurve.Curve.CurveData();
			data.dTime = iRow + 1;
			data.dDataX = Abs(columnX != null ? columnX.recordDatas[iRow].fData : data.dTime, curve.isAbsX);
			data.dDataY = Abs(columnY != null ? columnY.recordDatas[iRow].fData : data.dTime, curve.isAbsY);
			curve.curveDatas.Add(data);
		}
	}

	/// <summary>
	/// The table column named "table/column", as the settings panel lists them, or null.
	/// </summary>
	LabObjectTable.Column FindColumn(string strName)
	{
		for (int k = 0; k < Lab3D.labObjs.Count; k++)
		{
			if (Lab3D.labObjs[k].strClassName == "LabObjectTable")
			{
				LabObjectTable labObjTable = Lab3D.labObjs[k] as LabObjectTable;
				for (int v = 0; v < labObjTable.columns.Count; v++)
				{
					if (labObjTable.showName + "/" + labObjTable.columns[v].strShowName == strName)
					{
						return labObjTable.columns[v];
					}
				}
			}
		}
		return null;
	}

	/// <summary>
	/// Draws the chart on its image: the background colBG; when switched on, the grid (a line at
	/// each whole unit) in colFront and the sub grid (each tenth of a unit) halfway between colBG and
	/// colFront; then each curve in its colour as dots, a line through its points or bars from the
	/// X axis. A point (x, y) lies dScaleX * x and dScaleY * y pixels from the origin, and the origin
	/// fCenterX and fCenterY pixels from the image's centre.
	/// </summary>
	void Draw()
	{
		int iWidth = texture.width;
		int iHeight = texture.height;
		double dOriginX = iWidth / 2.0 + labObjCurve.fCenterX;
		double dOriginY = iHeight / 2.0 + labObjCurve.fCenterY;
		Color colSubGrid = Color.Lerp(labObjCurve.colBG, labObjCurve.colFront, 0.5f);
		Color[] pixels = new Color[iWidth * iHeight];
		for (int y = 0; y < iHeight; y++)
		{
			for (int x = 0; x < iWidth; x++)
			{
				pixels[y * iWidth + x] = labObjCurve.colBG;
				if (labObjCurve.isShowSubGrid && (IsGridLine(x, dOriginX, labObjCurve.dScaleX / 10) || IsGridLine(y, dOriginY, labObjCurve.dScaleY / 10)))
				{
					pixels[y * iWidth + x] = colSubGrid;
				}
				if (labObjCurve.isShowGrid && (IsGridLine(x, dOriginX, labObjCurve.dScaleX) || IsGridLine(y, dOriginY, labObjCurve.dScaleY)))
				{
					pixels[y * iWidth + x] = labObjCurve.colFront;
				}
			}
		}

		for (int i = 0; i < labObjCurve.curves.Count; i++)
		{
			LabObjectCurve.Curve curve = labObjCurve.curves[i];
			double xLast = 0, yLast = 0;
			for (int j = 0; j < curve.curveDatas.Count; j++)
			{
				double x = dOriginX + curve.curveDatas[j].dDataX * labObjCurve.dScaleX;
				double y = dOriginY + curve.curveDatas[j].dDataY * labObjCurve.dScaleY;
				if (curve.strDrawType == "Bar")
				{
					DrawLine(pixels, iWidth, iHeight, x, dOriginY, x, y, curve.colFront);
				}
				else if (curve.strDrawType == "Line" && j > 0)
				{
					DrawLine(pixels, iWidth, iHeight, xLast, yLast, x, y, curve.colFront);
				}
				else
				{
					DrawLine(pixels, iWidth, iHeight, x, y, x, y, curve.colFront);
				}
				xLast = x;
				yLast = y;
			}
		}

		texture.SetPixels(pixels);
		texture.Apply();
	}

	/// <summary>
	/// Whether pixel p is the first past a multiple of dStep pixels from dOrigin.
	/// </summary>
	static bool IsGridLine(int p, double dOrigin, double dStep)
	{
		return Math.Floor((p - dOrigin) / dStep) != Math.Floor((p - 1 - dOrigin) / dStep);
	}

	/// <summary>
	/// Sets the pixels of the segment from (x0, y0) to (x1, y1) that lie on the image: in each
	/// column it crosses, the rows it passes there. A segment of one point sets one pixel.
	/// </summary>
	static void DrawLine(Color[] pixels, int iWidth, int iHeight, double x0, double y0, double x1, double y1, Color col)
	{
		if (x1 < x0)
		{
			DrawLine(pixels, iWidth, iHeight, x1, y1, x0, y0, col);
			return;
		}

		int xTo = (int)Math.Min(iWidth - 1, Math.Round(x1));
		for (int x = (int)Math.Max(0, Math.Round(x0)); x <= xTo; x++)
		{
			double yFrom = y0;
			double yTo = y1;
			if (x1 > x0)
			{
				yFrom = y0 + (y1 - y0) * (Math.Max(x0, x - 0.5) - x0) / (x1 - x0);
				yTo = y0 + (y1 - y0) * (Math.Min(x1, x + 0.5) - x0) / (x1 - x0);
			}
			int yMax = (int)Math.Min(iHeight - 1, Math.Round(Math.Max(yFrom, yTo)));
			for (int y = (int)Math.Max(0, Math.Round(Math.Min(yFrom, yTo))); y <= yMax; y++)
			{
				pixels[y * iWidth + x] = col;
			}
		}
	}

	void OnDestroy()
	{
		Lab3D.labObjs.Remove(labObjCurve);
	}
}
