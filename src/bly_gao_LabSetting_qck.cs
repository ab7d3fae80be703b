/*
 * Awake caches the notes canvas. Start then writes and applies camera preset slot 1 to
 * "MainCamera" and blanks four Lab3D name strings; HideNotes deactivates the cached canvas.
 */
using UnityEngine;

public class bly_gao_LabSetting_qck : MonoBehaviour
{
    GameObject Notes;

    private void Awake()
    {
        // GameObject.Find skips inactive objects, so the canvas must be active during Awake or
        // HideNotes later throws on null.
        Notes = GameObject.Find("CanvasForNotes");


    }

    private void Start()
    {
        Lab3D.labScene.initCameraPosition1 = new Vector3(0f, 0.3f, -0.75f);
        Lab3D.labScene.initLookAtPosition1 = new Vector3(0f, 0.2f, 0f);
        Lab3D.labScene.initfieldOfView1 = Lab3D.labScene.initFieldOfView1Value;
        Lab3D.labScene.backGroundColor1 = new Color(0.13725490f, 0.13725490f, 0.13725490f, 1f);
        Lab3D.labScene.iniTCamrea(GameObject.Find("MainCamera").GetComponent<Camera>(), 1);
        Lab3D.currentSceneName = "";
        Lab3D.currentSceneTitleName = "";
        Lab3D.currentSceneNotesName = "";
        Lab3D.titleNamePY = "";

    }

    public void HideNotes() { Notes.SetActive(false); }
}
