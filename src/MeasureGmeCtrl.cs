/*
 * Reacts when the hook collider touches one of three measured objects and writes the result into
 * the shared phy_velverio_112 component. A name-matched branch sets the flag for that object, its
 * recordGme value, the holder's vertical limits and the force. The holder's position and limits
 * are then adjusted. Later stay and exit events with the inner collider set or clear isAddFouce.
 */
using UnityEngine;

public class MeasureGmeCtrl : MonoBehaviour
{
    public GameObject GmeInGouZi;
    public float force;
    public BoxCollider currCollider;
    phy_velverio_112 scripts;
    private void Start()
    {
        scripts = GameObject.Find("R_TuoDieMessageBox_Down").GetComponent<phy_velverio_112>();
    }
    public void OnTriggerEnter(Collider other)
    {
        if (other.name != "GouZiCollider")
            return;
        // Once any of the three flags is set, later hook entries are ignored, so only one object
        // is attached at a time.
        if (scripts.isMetal || scripts.isXiaoTong || scripts.isCu)
            return;

        // An object still on layer 8 is moved to layer 0, and ShowLine.UseObj is cleared.
        if (gameObject.layer == 8)
        {
            gameObject.layer = 0;
            ShowLine.UseObj = null;
        }
        Lab3D.UpdatePlayerAndPlayerControl();

        if (transform.name == "GME200")
        {
            scripts.isMetal = true;
            scripts.recordGme = 1f;
            scripts.tcMinDownY = 0.221f;
            scripts.tcMinUpY = 0.363f;
            scripts.tcTHCLj.Refresh();
            // The holder is snapped up only when it is within 0.059 of gmeYiShuiBei horizontally
            // and at or below tcMinUpY. For example, with an offset of 0.04 and y at 0.30, y
            // becomes 0.363. Because 0.04 is above 0.03, min.y is raised to 0.363 as well.
            if (Mathf.Abs(phy_velverio_112.instance.gmeTHCLJ.transform.position.x - phy_velverio_112.instance.gmeYiShuiBei.transform.position.x) <= 0.059
                && phy_velverio_112.instance.gmeTHCLJ.transform.position.y <= scripts.tcMinUpY)
            {
                phy_velverio_112.instance.gmeTHCLJ.transform.position = new Vector3(phy_velverio_112.instance.gmeTHCLJ.transform.position.x, scripts.tcMinUpY, 0);
                if (Mathf.Abs(phy_velverio_112.instance.gmeTHCLJ.transform.position.x - phy_velverio_112.instance.gmeYiShuiBei.transform.position.x) > 0.03)
                {
                    phy_velverio_112.instance.tcTHCLj.min = new Vector3(phy_velverio_112.instance.tcTHCLj.min.x, scripts.tcMinUpY, 0);
                }
                phy_velverio_112.instance.tcTHCLj.Refresh();
            }
        }

        // This branch sets only the lower limit and hides its canvas. It leaves recordGme and
        // tcMinUpY unchanged.
        if (transform.name == "bottom_collider")
        {
            scripts.isXiaoTong = true;
            scripts.tcMinDownY = 0.285f;
            scripts.gmeCanvasXiaoTong.SetActive(false);
            scripts.tcTHCLj.Refresh();
        }

        if (transform.name == "bottom_connect")
        {
            scripts.isCu = true;
            scripts.recordGme = 2f;
            scripts.tcMinDownY = 0.237f;
            scripts.tcMinUpY = 0.376f;
            scripts.tcTHCLj.Refresh();
            if (Mathf.Abs(phy_velverio_112.instance.gmeTHCLJ.transform.position.x - phy_velverio_112.instance.gmeYiShuiBei.transform.position.x) <= 0.059
                && phy_velverio_112.instance.gmeTHCLJ.transform.position.y <= scripts.tcMinUpY)
            {
                phy_velverio_112.instance.gmeTHCLJ.transform.position = new Vector3(phy_velverio_112.instance.gmeTHCLJ.transform.position.x, scripts.tcMinUpY, 0);
                if (Mathf.Abs(phy_velverio_112.instance.gmeTHCLJ.transform.position.x - phy_velverio_112.instance.gmeYiShuiBei.transform.position.x) > 0.03)
                {
                    phy_velverio_112.instance.tcTHCLj.min = new Vector3(phy_velverio_112.instance.tcTHCLj.min.x, scripts.tcMinUpY, 0);
                }
                phy_velverio_112.instance.tcTHCLj.Refresh();
            }
        }

        // This runs for any hook entry that gets past the flag check, whatever the object's name.
        currCollider.isTrigger = true;
        scripts.force = force;
    }
    public void OnTriggerStay(Collider other)
    {
        // The bottom_collider object never sets isAddFouce.
        if (transform.name == "bottom_collider")
            return;
        if(other.name == "InnerThcCollider")
        {
            scripts.isAddFouce = true;
        }
    }
    public void OnTriggerExit(Collider other)
    {
        if (other.name != "InnerThcCollider")
            return;
        // An exit from an inner collider that has no parent changes nothing.
        if (other.transform.parent == null)
            return;
        if (transform.name != "bottom_collider")
        {
            // upForce is reset to 0 together with the flag when the object leaves the inner
            // collider.
            scripts.isAddFouce = false;
            scripts.upForce = 0;

        }
    }
}
