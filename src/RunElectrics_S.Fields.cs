using UnityEngine;

public partial class RunElectrics_S : MonoBehaviour {
	// Between a device's type name and the rest of its name (ElectricsDevice.Awake names it TypeName + "(Heart)" + number).
	public string DefaultPrefabNameAndUIListPrefabNameSeperator = "(Heart)";
}
