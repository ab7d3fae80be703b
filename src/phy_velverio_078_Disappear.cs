/*
 * Hides this object by deactivating it and disabling its mesh renderer when a collider named
 * phy_01_small_bread_box enters its trigger.
 */
using UnityEngine;

public class phy_velverio_078_Disappear : MonoBehaviour
{
    void Start()
    {
        
    }


    void Update()
    {
        
    }

    void OnTriggerEnter(Collider other)
    {
		if(other.name=="phy_01_small_bread_box"){
			transform.gameObject.SetActive(false);
			GetComponent<MeshRenderer>().enabled=false;
			}
        
    }
}
