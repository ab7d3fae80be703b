/*
 * Drops a released object straight down and holds it at a floor height. OnMouseUp adds a
 * Rigidbody, while Update and OnCollisionEnter remove it once the object reaches the floor or
 * touches anything. The floor is 0 within 0.5 units of the world origin and -0.94 elsewhere.
 * Nothing happens while _ChaiFen.isFen is true.
 */
using UnityEngine;
public class ControlPos : MonoBehaviour {
    public bool isAtOrigin;
    private float MinGroundPlane;
    // Use this for initialization
    void Start()
    {
        MinGroundPlane = 0;
    }

    // Update is called once per frame
    void Update()
    {
        if (!_ChaiFen.isFen)
        {
            if (Vector3.Distance(transform.position, Vector3.zero) > 0.5f)
            {
                MinGroundPlane = -0.94f;
            }
            else
            {
                MinGroundPlane = 0f;
            }
            if (transform.position.y <= MinGroundPlane)
            {
                transform.position = new Vector3(transform.position.x, MinGroundPlane, transform.position.z);
                if (transform.position.y <= MinGroundPlane)
                {
                    if (GetComponent<Rigidbody>() != null)
                    {
                        Destroy(GetComponent<Rigidbody>());
                    }
                }
            }
        }
    }
    private void OnMouseUp()
    {
        if (transform.position.y > MinGroundPlane)
        {
            if (!Input.GetMouseButton(0) && ShowLine.UseObj == null && !_ChaiFen.isFen)
            {
                if (transform.GetComponent<Rigidbody>() == null)
                {
                    gameObject.AddComponent<Rigidbody>();
                }
                GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeRotation;
                // The complement sets every constraint flag except FreezePositionY, so the body
                // can move only vertically and cannot rotate. This replaces the value set on the
                // line above.
                GetComponent<Rigidbody>().constraints = ~RigidbodyConstraints.FreezePositionY;
            }
        }
    }
    private void OnCollisionEnter(Collision collision)
    {
        if(GetComponent<Rigidbody>()!=null)
        Destroy(GetComponent<Rigidbody>());
    }
    
}
