using UnityEngine;

public class phy_velverio_007_tanjiuyingdiaohepinglvdeguanxi_hand : MonoBehaviour {

	/// <summary>
	/// This field is declared here but is not read in this class.
	/// </summary>
	private HandPhysicsController _handController;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
