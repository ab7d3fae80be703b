using UnityEngine;

/// <summary>
/// The curve chart on the main canvas; Awake creates and registers its LabObjectCurve, as the table
/// does its LabObjectTable, and Start (run again after its settings change) takes the chart's size
/// from it.
/// </summary>
public class _PanelCurveObject_S : MonoBehaviour
{
	public LabObjectCurve labObjCurve;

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
			GetComponent<RectTransform>().sizeDelta = new Vector2(labObjCurve.fWidth, labObjCurve.fHeight);
	}

	void OnDestroy()
	{
		Lab3D.labObjs.Remove(labObjCurve);
	}
}
