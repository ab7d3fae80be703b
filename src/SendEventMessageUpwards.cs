/*
 * Passes pointer input on this object up to its ancestors as messages. In VR it also records its
 * own position in the root's wire point list while it is in use. In VR, the trigger press and
 * release stand in for mouse down and up. Dragging has no VR equivalent.
 */
using UnityEngine;

public class SendEventMessageUpwards : MonoBehaviour
{
    public GameObject SteamHand;

    private GameObject objrot, objpar;
    // Start is called before the first frame update
    void Start()
    {
        objrot = transform.root.gameObject;//获取根对象

        objpar = transform.parent.gameObject;//转换父类
    }


    // Update is called once per frame
    void Update()
    {
        if (CameraMain_S.IsVR)
        {
            if (ShowLine.UseObj == gameObject)
            {
                objrot.GetComponent<_Wire_S>().isSelected = true;
                // Requires a _Wire_S on the root and an object name that parses as an integer
                // index inside AcrossPts. Otherwise GetComponent returns null, or the parse or the
                // indexing throws.
                objrot.GetComponent<_Wire_S>().AcrossPts[int.Parse(gameObject.name)] = gameObject.transform.position;
            }

            if (ShowLine.ShotObj == gameObject)
            {
                if (ShowLine.TriggerPressedThisFrame)
                {
                    OnMouseDown();
                }
                else if (ShowLine.TriggerReleasedThisFrame)
                {
                    OnMouseUp();
                }
            }
        }

    }



    private void OnMouseOver()
    {
    }

    void OnMouseEnter()
    {
    }

    void OnMouseExit()
    {
    }

    void OnMouseDown()
    {
        SendEventMessage($"{Str.sKGVSo:D1}");
    }

    void OnMouseUp()
    {
        SendEventMessage($"{Str.vE7fRM3:D1}");
    }

    void OnMouseDrag()
    {
        SendEventMessage($"{Str.M3PQe7Jv:D2}");
    }

    void SendEventMessage(string func)
    {
        // DontRequireReceiver means no error is raised when nothing handles the message. The
        // object's name is passed as the message argument.
        SendMessageUpwards(func + $"{Str._Fx7e12:D1}", name, SendMessageOptions.DontRequireReceiver);
    }

}
