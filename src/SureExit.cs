/*
 * Confirm-exit panel: the canvas raycaster is off while the panel is shown; choice 0 quits, and
 * any other value hides the panel and turns raycasting back on.
 */
using UnityEngine;

public class SureExit : MonoBehaviour
{
	public GameObject Canvasm;

	private void OnEnable()
	{
		if (Canvasm != null)
		{
			Canvasm.GetComponent<WorldCanvasRaycast>().enabled = false;
		}
	}

	public void Change(int i)
	{
		switch (i)
		{
			case 0:
				Application.Quit();
				return;
			default:
				base.gameObject.SetActive(false);
				break;
		}
		if (Canvasm != null)
		{
			Canvasm.GetComponent<WorldCanvasRaycast>().enabled = true;
		}
	}
}
