/*
 * Shows the sorting layer of this object's renderer every frame. If an object named Str.t16332
 * exists, J and K raise or lower its camera depth through a counter and the new depth is shown;
 * otherwise fallback text appears. P and L switch the renderer between two sorting layers.
 */
using System.Runtime.CompilerServices;
using UnityEngine;
using UnityEngine.UI;

public class mC : MonoBehaviour
{
	public Text SortName;

	public Text EyeCamera;

	/// <summary>
	/// Starts at 0 regardless of the camera's actual depth, so the first J press sets the depth to
	/// 1 whatever it was before.
	/// </summary>
	private int CamerDepth;

	private GameObject LeftCamer;

	[MethodImpl(MethodImplOptions.NoInlining)]
	private void Start()
	{
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	private void Update()
	{
		// Needs a Renderer on this same object, or this throws every frame.
		SortName.text = Str.t32954 + base.gameObject.GetComponent<Renderer>().sortingLayerName;
		if (GameObject.Find(Str.t16332) != null)
		{
			LeftCamer = GameObject.Find(Str.t16332);
			if (Input.GetKeyDown(KeyCode.J))
			{
				CamerDepth++;
				// The found object must carry a Camera.
				LeftCamer.GetComponent<Camera>().depth = CamerDepth;
			}
			if (Input.GetKeyDown(KeyCode.K))
			{
				CamerDepth--;
				LeftCamer.GetComponent<Camera>().depth = CamerDepth;
			}
			EyeCamera.text = Str.t32972 + LeftCamer.GetComponent<Camera>().depth;
		}
		else
		{
			EyeCamera.text = Str.t32988;
		}
		if (Input.GetKeyDown(KeyCode.P))
		{
			base.gameObject.GetComponent<Renderer>().sortingLayerName = Str.t33000;
		}
		if (Input.GetKeyDown(KeyCode.L))
		{
			base.gameObject.GetComponent<Renderer>().sortingLayerName = Str.t33010;
		}
	}
}
