/*
 * Lets a switch object toggle one of the two static lamp flags in bijiao15wji100wdengpao: f100 if
 * the object's name matches the one string checked, f24 otherwise. A toggle comes from a mouse
 * release on the collider, from the first frame Lab3D.mouseState is 1 while ShowLine.ShotObj
 * carries this object's name, or 0.2 seconds after a Cylinder-tagged trigger.
 */
using UnityEngine;
using UnityEngine.Events;

public class phy_velverio_041_zhadao : MonoBehaviour
{
    /// <summary>
    /// Time of the last Cylinder trigger; it stays zero until one happens, which lets Update tell
    /// the two cases apart.
    /// </summary>
    private float fTimeTriggleExit;
    bool Isch;
    public bool isFirstFrameDown;


    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        // Fires once per trigger, because entry clears Isch and this block sets it; a trigger at
        // 3.0 s flips the flag on the first frame after 3.2 s.
        if (Time.time - fTimeTriggleExit > .2f && fTimeTriggleExit != 0 && !Isch)
        {
            if (this.gameObject.name == "Incident light\ndisappears")
            {
                bijiao15wji100wdengpao.f100 = !bijiao15wji100wdengpao.f100;

            }
            else
            {
                bijiao15wji100wdengpao.f24 = !bijiao15wji100wdengpao.f24;


            }
            Isch = true;
        }
        // isFirstFrameDown is re-armed only while mouseState is 0, so holding the button down
        // toggles at most once.
        if (Lab3D.mouseState == 1 && isFirstFrameDown)
        {
            isFirstFrameDown = false;
            if (ShowLine.ShotObj != null && ShowLine.ShotObj.name == transform.name)
            {
                
                    if (this.gameObject.name == "Incident light\ndisappears")
                    {
                        bijiao15wji100wdengpao.f100 = !bijiao15wji100wdengpao.f100;
                    }
                    else
                    {
                       bijiao15wji100wdengpao.f24 = !bijiao15wji100wdengpao.f24;
                    }
            }
        }
        if (Lab3D.mouseState == 0)
        {
            isFirstFrameDown = true;
        }

    }
    void OnMouseUp()
    {
        if (this.gameObject.name == "Incident light\ndisappears")
        {
            bijiao15wji100wdengpao.f100 = !bijiao15wji100wdengpao.f100;

        }
        else
        {
            bijiao15wji100wdengpao.f24 = !bijiao15wji100wdengpao.f24;


        }
    }

    void OnTriggerEnter(Collider other)
    {
        if (other.tag == "Cylinder")
        {
            fTimeTriggleExit = Time.time;
            Isch = false;
        }
    }
}
