using UnityEngine;

/// <summary>
/// The curve chart on the main canvas; Start (run again after its settings change) takes the
/// chart's size from its LabObjectCurve.
/// </summary>
public class _PanelCurveObject_S : MonoBehaviour
{
	public LabObjectCurve labObjCurve;

	public void Start()
	{
		labObjCurve = Lab3D.FindLabObjectByGameObject(gameObject) as LabObjectCurve;
		if (labObjCurve != null)
			GetComponent<RectTransform>().sizeDelta = new Vector2(labObjCurve.fWidth, labObjCurve.fHeight);
	}
}
