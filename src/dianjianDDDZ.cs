/*
 * Toggles this object between two fixed rotations: x 270 with isbihe true, and x 315 with isbihe
 * false. It toggles on a mouse click, or when a trigger press lands while ShowLine reports this
 * object as the one held for the ray. Touching a collider tagged kejian stamps the time, and about
 * 0.2 s later Update snaps the object once to whichever pose its current x angle is nearer.
 */
using UnityEngine;

public class dianjianDDDZ : MonoBehaviour
{
    private float fTimeTriggleExit;
    private bool Isch;
    private bool isbihe;
    void Update()
    {
        if (Time.time - fTimeTriggleExit > 0.2f)
        {
            // fTimeTriggleExit stays 0 until the first kejian contact, so nothing snaps before
            // then; Isch limits the snap to one per contact.
            if (fTimeTriggleExit != 0 && Isch == false)
            {
                // For example, an x reading of 315 is above 314 and snaps closed to 270, while any
                // lower reading snaps to 315.
                if (this.transform.rotation.eulerAngles.x > 314)
                {
                    this.transform.rotation = Quaternion.Euler(new Vector3(270, 270, 270));
                    isbihe = true;
                }
                else
                {
                    this.transform.rotation = Quaternion.Euler(new Vector3(315, 270, 270));
                    isbihe = false;
                }
                Isch = true;
            }
        }
        if (ShowLine.ObjInHandforRay != null)
        {
            if (ShowLine.ObjInHandforRay == this.gameObject)
            {
                if (ShowLine.TriggerPressedThisFrame)
                {
                    if (isbihe == true)
                    {
                        this.transform.rotation = Quaternion.Euler(315, 270, 270);
                        isbihe = false;
                    }
                    else
                    {
                        this.transform.rotation = Quaternion.Euler(270, 270, 270);
                        isbihe = true;
                    }
                }
            }
        }
    }
    void OnTriggerEnter(Collider other)
    {
        if (other.tag == "kejian")
        {
            Isch=false;
            fTimeTriggleExit = Time.time;
        }
    }
    void OnMouseDown()
    {
        if (isbihe==true)
       {
        this.transform.rotation = Quaternion.Euler(315, 270, 270);
        isbihe=false;
       }
       else
       {
         this.transform.rotation = Quaternion.Euler(270, 270, 270);
        isbihe=true;
       }
    }
}
