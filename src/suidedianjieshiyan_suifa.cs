/*
 * Clicking the object's collider toggles its X rotation between 0 and 90 degrees while keeping Y
 * and Z; 89 is the same threshold suidedianjieshiyan checks on Oshuifa and Hshuifa.
 */
using UnityEngine;

public class suidedianjieshiyan_suifa : MonoBehaviour
{
   
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    private void OnMouseDown()
    {
        Quaternion rotation = gameObject.transform.rotation;
        // The 89 threshold still counts a reported angle slightly under 90 as the raised pose.
        if (rotation.eulerAngles.x >= 89)
        {
            gameObject.transform.rotation = Quaternion.Euler(0, gameObject.transform.rotation.eulerAngles.y, gameObject.transform.rotation.eulerAngles.z);
        }
        else
        {
            gameObject.transform.rotation = Quaternion.Euler(90, gameObject.transform.rotation.eulerAngles.y, gameObject.transform.rotation.eulerAngles.z);
        }
    }
}
