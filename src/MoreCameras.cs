/*
 * Drives a left and right camera pair. Start sets their aspect from the Lab3D sizes. Each frame,
 * Update places the cameras at plus and minus dis on the local x axis and copies ThirdC's field of
 * view, and Ctrl+Q or Ctrl+E changes dis by 0.001. MoreButton switches ThirdC's depth between -1
 * and 1.
 */
using System.Runtime.CompilerServices;
using UnityEngine;
using UnityEngine.UI;

public class MoreCameras : MonoBehaviour
{
	public Text Dou;

	public Camera ThirdC;

	public Camera left_C;

	public Camera Right_C;

	private int i;

	/// <summary>
	/// Starts at 0, so both cameras share one position until Ctrl+Q is pressed.
	/// </summary>
	private float dis;

	[MethodImpl(MethodImplOptions.NoInlining)]
	private void Start()
	{
		left_C.aspect = Lab3D.widthOf3D / Lab3D.heightOf3D;
		Right_C.aspect = Lab3D.widthOf3D / Lab3D.heightOf3D;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	private void Update()
	{
		// The cameras end up 2*dis apart; for example, dis 0.003 gives a gap of 0.006.
		left_C.transform.localPosition = new Vector3(0f - dis, 0f, 0f);
		Right_C.transform.localPosition = new Vector3(dis, 0f, 0f);
		left_C.fieldOfView = ThirdC.fieldOfView;
		Right_C.fieldOfView = ThirdC.fieldOfView;
		if ((Input.GetKey(KeyCode.LeftControl) || Input.GetKey(KeyCode.RightControl)) && Input.GetKeyDown(KeyCode.Q))
		{
			dis += 0.001f;
			Mathf.Clamp(dis, 0.05f, 0.01f);
		}
		if ((Input.GetKey(KeyCode.LeftControl) || Input.GetKey(KeyCode.RightControl)) && Input.GetKeyDown(KeyCode.E))
		{
			dis -= 0.001f;
			Mathf.Clamp(dis, 0.05f, 0.01f);
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void MoreButton()
	{
		// i counts presses, so only the first press can activate the second display.
		i++;
		// Any depth other than -1 becomes -1, and -1 becomes 1.
		if (ThirdC.depth != -1f)
		{
			ThirdC.depth = -1f;
		}
		else
		{
			ThirdC.depth = 1f;
		}
		ThirdC.GetComponent<Camera>().enabled = true;
		if (Display.displays.Length > 1 && i == 1)
		{
			Display.displays[1].Activate();
		}
	}
}
