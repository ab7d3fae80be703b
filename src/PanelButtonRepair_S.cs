/*
 * Handles the repair button: for the selected lab object, it sends OnGmeRepair to that object's
 * game object. It then hides the menu and mesh panels, closes the object's menu and sets the same
 * Lab3D mouse flags as the color button.
 */
using UnityEngine;
using UnityEngine.UI;

public class PanelButtonRepair_S : MonoBehaviour
{
    public void OnButtonRepairDown()
    {
        if (Lab3D.lastSelectedGmeObjName == null)
        {
            return;
        }
        LabObject labGme = Lab3D.FindLabObjectByName(Lab3D.lastSelectedGmeObjName);
        if (labGme != null)
        {
            labGme.gmeObj.SendMessage("OnGmeRepair");
        }

        if (GameObject.Find("PanelMenu"))
        {
            GameObject.Find("PanelMenu").SetActive(false);
        }
        if (GameObject.Find("PanelMesh"))
        {
            GameObject.Find("PanelMesh").SetActive(false);
        }

        if (labGme != null)
        {
            labGme.labMenu.isShowing = false;
        }
        Lab3D.isMouseSelected = false;
        Lab3D.isMouseCtrlButton = true;
    }
}
