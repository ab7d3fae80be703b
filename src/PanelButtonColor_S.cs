/*
 * Handles the color button for the currently selected lab object. With a selection, it finds a
 * PanelColor child of the Canvas, or creates one from Resources if none exists, then scales,
 * places and seeds that new panel. It then hides the menu and mesh panels, closes the object's
 * menu and updates the shared Lab3D mouse flags.
 */
using UnityEngine;
using UnityEngine.UI;

public class PanelButtonColor_S : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
    public void OnButtonColorDown()
    {
        GameObject gmeColor = GameObject.Find("Canvas");

        // Without a selection nothing else happens; the Canvas lookup above still runs first.
        if (Lab3D.lastSelectedGmeObjName == null)
        {
            return;
        }

        // An existing PanelColor child is reused, so repeated presses don't stack panels; only a
        // newly created panel is scaled, positioned and given a starting color.
        GameObject gmePanelForm = Lab3D.GetChildGameObjectStartsWith(gmeColor, "PanelColor");
        LabObject labGme = Lab3D.FindLabObjectByName(Lab3D.lastSelectedGmeObjName);

        if (gmePanelForm == null)
        {
            gmePanelForm = Instantiate(Resources.Load("PanelColor"), Vector3.zero, Quaternion.identity)
                                            as GameObject;

            gmePanelForm.transform.SetParent(gmeColor.transform);

            // Each axis gets the ratio of the two Lab3D scale values; for example, a base of 1 and
            // a scale of 2 gives 0.5.
            gmePanelForm.transform.localScale = new Vector3(Lab3D.PanelFormScaleBase / Lab3D.PanelFormScale,
                                                               Lab3D.PanelFormScaleBase / Lab3D.PanelFormScale,
                                                               Lab3D.PanelFormScaleBase / Lab3D.PanelFormScale);

            RectTransform rtForm = gmePanelForm.GetComponent<RectTransform>();
            Rect rt = gmeColor.GetComponent<RectTransform>().rect;
            // The panel's horizontal anchor offset is minus half the Canvas width, for example
            // -400 on an 800-wide Canvas.
            rtForm.anchoredPosition = new Vector2(-rt.width / 2, 0);

            // In VR or 3D camera modes, local z is reset to 0 so the panel lies in the Canvas
            // plane; in other modes z is left as instantiated.
            if (CameraMain_S.IsVR)
            {
                gmePanelForm.transform.localPosition = new Vector3(gmePanelForm.transform.localPosition.x,
                                                            gmePanelForm.transform.localPosition.y,
                                                            0);
            }
            else
            {
                if (CameraMain_S.Is3D)
                {
                    gmePanelForm.transform.localPosition = new Vector3(gmePanelForm.transform.localPosition.x,
                                                                gmePanelForm.transform.localPosition.y,
                                                                0);
                }

            }

            // Only objects whose name begins with "Wire" pass their current wire color to the
            // panel's color setting.
            if (labGme != null && labGme.name.StartsWith("Wire"))
            {
                gmePanelForm.GetComponent<_ColorSetting_S>().color
                    = labGme.gmeObj.GetComponent<_Wire_S>().wireColor;
            }
        }

        if (GameObject.Find("PanelMenu"))
        {
            GameObject.Find("PanelMenu").SetActive(false);
        }
        if (GameObject.Find("PanelMesh"))
        {
            GameObject.Find("PanelMesh").SetActive(false);
        }

        // labGme is checked for null here, as in the repair button.
        if (labGme != null)
        {
            labGme.labMenu.isShowing = false;
        }
        // This is the same pair of flag writes the repair button makes after it acts.
        Lab3D.isMouseSelected = false;
        Lab3D.isMouseCtrlButton = true;

    }
}
