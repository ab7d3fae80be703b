/*
 * Models a two-position switch whose state lives in the static Iskai, which
 * dianciboshizhenyangchuanbode also reads and writes. Each frame, Update sets the rotation and the
 * 3D label from Iskai. A toggle reads the current rotation: a yaw of 0 is the off pose, so the
 * switch flips to the other state. A mouse click toggles it directly. A collider tagged TEMReader1
 * inside the trigger toggles it once per press of Lab3D.mouseState, latched by IsChanged until
 * mouseState returns to 0.
 */
using UnityEngine;

public class phy_velverio_058_Kai : MonoBehaviour
{
    public GameObject Text3D;
    public static bool Iskai;
    private bool IsTri;
    private bool IsChanged;
    private TextMesh textMesh3D;
    // Use this for initialization
    void Start()
    {
         // The static flag survives scene reloads, so every load starts with the switch on.
         Iskai = true;
        
        textMesh3D= Text3D.GetComponent<TextMesh>();
       
    }

    // Update is called once per frame
    void Update()
    {
        if (Iskai)
        {
            transform.rotation = Quaternion.Euler(new Vector3(0, 90, 90));
            textMesh3D.text = dianciboshizhenyangchuanbode.strLanguage3;
        }
        else
        {
            transform.rotation = Quaternion.Euler(new Vector3(0, 0, 90));
            textMesh3D.text = dianciboshizhenyangchuanbode.strLanguage4;
        }

        if (IsTri)
        {
            if (Lab3D.mouseState == 1)
            {
                if (IsChanged == false)
                {
                    Quaternion quat = transform.rotation;
                    if (quat.eulerAngles.y == 0)
                    {
                        Iskai = true;
                    }
                    else
                    {
                        Iskai = false;
                    }
                    IsChanged = true;
                }
            }
        }
       
        if (Lab3D.mouseState == 0)
        {
            // Clearing the latch only on release means one press flips the switch once, however
            // many frames the button stays down.
            IsChanged = false;
        }

    }
    //鼠标按下
    private void OnMouseDown()
    {
        Quaternion quat = transform.rotation;
        if (quat.eulerAngles.y == 0)
        {
            Iskai = true;
        }
        else
        {
            Iskai = false;
        }
    }
    private void OnTriggerStay(Collider other)
    {
        if (other.tag == "TEMReader1")
        {
            IsTri = true;
        }
    }
    private void OnTriggerExit(Collider other)
    {
        if (other.tag == "TEMReader1")
        {
            IsTri = false;
        }
    }
}
