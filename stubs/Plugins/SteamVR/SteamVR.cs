// Stand-in for the SteamVR plugin and OpenVR: no headset and no controllers are present, so actions never fire and device properties are not found.
using System.Text;
using UnityEngine;

namespace Valve.VR
{
	public enum SteamVR_Input_Sources { }

	public enum ETrackedDeviceProperty { Prop_TrackingSystemName_String = 1000 }

	public enum ETrackedPropertyError { TrackedProp_Success = 0, TrackedProp_InvalidDevice = 5 }

	public class SteamVR_Action_Boolean
	{
		public bool GetStateDown(SteamVR_Input_Sources inputSource) { return false; }
		public bool GetStateUp(SteamVR_Input_Sources inputSource) { return false; }
	}

	public class SteamVR_Action_Vector2
	{
		public Vector2 GetAxis(SteamVR_Input_Sources inputSource) { return Vector2.zero; }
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

// The camera-side components are used without a namespace (CameraMain_S.7.cs), as in the plugin's older releases.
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
