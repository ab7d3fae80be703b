/*
 * Lets a terminal object under an ElectricsDevice be clicked by mouse or by VR trigger, and passes
 * its Number to the device's OnPressDownJieXianZhu. With it goes GetJieXianDian, a callback the
 * device can use to read the terminal's child positions. Awake looks up the device once among the
 * parents, and both input paths do nothing when none was found. Before acting, the mouse path
 * closes the ReadingCanvas panel if the click falls outside it, and drops the click if the panel
 * is shown and the click lands inside it.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using Lab.Electrics;

public class ElectricsDeviceJieXianZhu_S : MonoBehaviour
{
    public int Number = 0;
    ElectricsDevice device;
    GameObject gmeObjLayerForCreateElecWire;

    GameObject Device_Steamvr;

    void Awake()
    {
        device = this.gameObject.GetComponentInParent<ElectricsDevice>();
        // With no device found, the parent/name path is logged so the misplaced terminal can be
        // located.
        if (device == null)
        {
            Debug.Log(transform.parent.name + "/" + this.name);
        }
    }
    void Update()
    {
        if (Lab3D.iShowModalLevel > 0) return;
        //vr模式
        if (!CameraMain_S.IsVR) return;
        if (!ShowLine.ShotObj) return;
        if (ShowLine.ShotObj != this.gameObject) return;
        if (!ShowLine.TriggerPressedThisFrame) return;
        // Only TriggerByVR values 0 and 1 are acted on, and each handled press flips the shared
        // flag to the other value.
        if (ShowLine.TriggerByVR != 0 && ShowLine.TriggerByVR != 1) return;
        if (device == null) return;

        device.OnPressDownJieXianZhu(this.Number, GetJieXianDian);//VR下按键点击发生节线的函数
        if (ShowLine.TriggerByVR == 0)
        {
            ShowLine.TriggerByVR = 1;
            return;
        }
        if (ShowLine.TriggerByVR == 1)
        {
            ShowLine.TriggerByVR = 0;
        }
    }

    private void OnMouseDown()
    {
        GameObject Canvas = GameObject.Find(("Canvas"));
        if (Canvas == null) return;
        if (EventSystem.current.IsPointerOverGameObject())
        {
            return;
        }
        string strRGfindChild = "ReadingCanvas";
        GameObject tmpobj = Lab3D.GetChildGameObjectByName(Canvas, strRGfindChild);//读数板

        if (tmpobj != null)
        {
            // The panel is taken to span from its position to position plus scaled width in x, and
            // half the scaled height either side of its position in y.
            if (Lab3D.mouseX < tmpobj.GetComponent<RectTransform>().position.x
                || Lab3D.mouseX > tmpobj.GetComponent<RectTransform>().position.x + tmpobj.GetComponent<RectTransform>().rect.width * tmpobj.transform.lossyScale.x
                || Lab3D.mouseY < tmpobj.GetComponent<RectTransform>().position.y - 0.5 * tmpobj.GetComponent<RectTransform>().rect.height * tmpobj.transform.lossyScale.y
                || Lab3D.mouseY > tmpobj.GetComponent<RectTransform>().position.y + 0.5 * tmpobj.GetComponent<RectTransform>().rect.height * tmpobj.transform.lossyScale.y)
            {
                //点在读数板之外，关闭读数板
                tmpobj.SetActive(false);
            }
            else if (tmpobj.activeSelf)
            {
                return;
            }
        }

        if (Lab3D.isMouseCtrlButton) return;
        if (this.device == null) return;
        device.OnPressDownJieXianZhu(this.Number, GetJieXianDian);
    }

    //获得接线电，用于连线
    public Vector3[] GetJieXianDian()
    {
        // One point per direct child, in child order; no children gives an empty array.
        Vector3[] arrayJieXianDian = new Vector3[transform.childCount];
        for (int i = 0; i < arrayJieXianDian.Length; i++)
        {
            var child = transform.GetChild(i);
            arrayJieXianDian[i] = child.position;
        }
        return arrayJieXianDian;
    }


}
