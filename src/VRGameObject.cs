using UnityEngine;

/// <summary>
/// Empty marker; VR_Hight lights a used object when this is present.
/// </summary>
public class VRGameObject : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update ()
	{
	}
}
