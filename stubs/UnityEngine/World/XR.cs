// Stand-in for Unity's XR settings: no headset is present; loading a device does nothing and the enabled flag is held.
namespace UnityEngine.XR
{
	public static class XRSettings
	{
		public static bool enabled { get; set; }
		public static void LoadDeviceByName(string deviceName) { }
	}
}
