// Stand-in for the SteamVR plugin and OpenVR: no headset is present, so device properties are not found; actions hold the state the host or a test sets (none: all false, the touchpad at zero).
using System.Text;
using UnityEngine;

namespace Valve.VR
{
	public enum SteamVR_Input_Sources { }

	public enum ETrackedDeviceProperty { Prop_TrackingSystemName_String = 1000 }

	public enum ETrackedPropertyError { TrackedProp_Success = 0, TrackedProp_InvalidDevice = 5 }

	public class SteamVR_Action_Boolean
	{
		bool m_State;
		int m_Down = -10, m_Up = -10;

		// Stand-in control, not the plugin's API: a change made between frames reads as down or up for the next frame, as Input's keys do.
		public void SetState(bool state)
		{
			if (m_State == state) return;
			m_State = state;
			if (state) m_Down = Time.frameCount + 1; else m_Up = Time.frameCount + 1;
		}
		public bool GetStateDown(SteamVR_Input_Sources inputSource) { return m_Down == Time.frameCount; }
		public bool GetStateUp(SteamVR_Input_Sources inputSource) { return m_Up == Time.frameCount; }
	}

	public class SteamVR_Action_Vector2
	{
		Vector2 m_Axis;
		public void SetAxis(Vector2 axis) { m_Axis = axis; } // stand-in control, not the plugin's API
		public Vector2 GetAxis(SteamVR_Input_Sources inputSource) { return m_Axis; }
	}

	public class CVRSystem
	{
		/// <summary>No device is tracked: the property is empty and the error says so.</summary>
		public uint GetStringTrackedDeviceProperty(uint unDeviceIndex, ETrackedDeviceProperty prop, StringBuilder pchValue, uint unBufferSize, ref ETrackedPropertyError pError)
		{
			pError = ETrackedPropertyError.TrackedProp_InvalidDevice;
			return 0;
		}
	}

	public static class OpenVR
	{
		public const uint k_unTrackedDeviceIndex_Hmd = 0;
		public static CVRSystem System { get; } = new CVRSystem();
	}
}

// The camera-side components are used without a namespace (CameraMain_S.EventHandlers.cs), as in the plugin's older releases.
public class SteamVR_Settings
{
	public static SteamVR_Settings instance { get; } = new SteamVR_Settings();
	public bool activateRenderModelInEditMode;
}

public class SteamVR_Render : MonoBehaviour
{
	public static bool isFromCameraMain;
}

public class SteamVR_Camera : MonoBehaviour { }

namespace Valve.VR.InteractionSystem
{
	public class Interactable : MonoBehaviour { }
}
