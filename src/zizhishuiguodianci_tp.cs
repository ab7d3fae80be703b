/*
 * Drives one probe of a paired measuring setup. Entering a trigger named cm_tp or hc_tp pins the
 * probe's own x position in the root TCControler. If the partner tp has recorded the same trigger
 * name, the probe turns the zizhen pointer by an angle that grows with its distance to oth.
 * Leaving the trigger restores the x range and the pointer. Awake sets up the lab scene camera and
 * names, and Update drags cry and cry1 along with dot.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using DG.Tweening;

public partial class zizhishuiguodianci_tp : MonoBehaviour
{
    //隔离检测物体
    public GameObject oth;
    //距离
    public float dis;

    private Transform _trans;
    public float fZF;
    float XX;

    public TextMesh txtMesh1;
    public TextMesh txtMesh2;
    public Transform dot;

    public Transform cry;
    public Transform cry1;

    public string cs;
    public zizhishuiguodianci_tp tp;
    public GameObject zizhen;
    void Awake()
    {
        _trans = transform;
        // The x bounds -0.1 and 0.23 match the x range restored in OnTriggerExit.
        minpos = new Vector3(-0.1f, 0.099f, this.transform.position.z);
        maxpos = new Vector3(0.23f, 0.3f, this.transform.position.z);
        // Seeds the previous dot position so the first Update delta is zero.
        v3 = dot.position;
        Lab3D.labScene.initCameraPosition1 = new Vector3(-0f, 0.45f, -0.8f);
        Lab3D.labScene.initLookAtPosition1 = new Vector3(-0f, 0.25f, 0f);
        Lab3D.labScene.initfieldOfView1 = Lab3D.labScene.initFieldOfView1Value;
        Lab3D.labScene.backGroundColor1 = new Color(80f / 255f, 80f / 255f, 80f / 255f, 1f);
        Lab3D.currentSceneName = "zizhishuiguodianci";
        Lab3D.currentSceneTitleName = "zizhishuiguodianci_title";
        Lab3D.currentSceneNotesName = "zizhishuiguodianci_notes";
        Lab3D.titleNamePY = "zizhishuiguodianci_tp";
        Lab3D.labScene.iniTCamrea(GameObject.Find("Main Camera 2").GetComponent<Camera>(), 1);
    }
    void Start()
    {
        ChangeLanguage();
    }
    Vector3 v3;
    void Update()
    {
        cry.position = dot.position;
        // This is dot's movement over one frame; cry1 shifts by it and keeps its offset, while cry
        // snaps straight onto dot.
        v3 = dot.position - v3;
        cry1.position += v3;
        v3 = dot.position;
    }

    void OnTriggerEnter(Collider other)
    {
        print(other.name);
        if (other.name == "cm_tp" || other.name == "hc_tp")
        {
            // Setting min.x and max.x to the current x stops horizontal dragging while the probe
            // is inside the trigger.
            XX = this.transform.position.x;
            transform.root.GetComponent<TCControler>().min.x = XX;
            transform.root.GetComponent<TCControler>().max.x = XX;
            transform.root.GetComponent<TCControler>().Refresh();
            cs = other.name;
            // Only the second probe of the pair to enter the same-named trigger finds a match,
            // because the partner's cs was set first, so that probe moves the pointer.
            if (tp.cs == cs)
            {
                if (cs == "cm_tp")
                {
                    dis = Vector3.Distance(this.gameObject.transform.position, oth.transform.position);
                    // The angle is 8 degrees per 0.05 units, so dis 0.1 gives z = 16.
                    iTween.RotateTo(zizhen, new Vector3(37f, 0, 8 * dis / 0.05f), 1);
                }
                else if (cs == "hc_tp")
                {
                    dis = Vector3.Distance(this.gameObject.transform.position, oth.transform.position);
                    // hc_tp uses 10.5 per 0.05, so dis 0.1 gives z = 21.
                    iTween.RotateTo(zizhen, new Vector3(37f, 0, 10.5f * dis / 0.05f), 1);
                }
            }
        }
    }

    void OnTriggerExit(Collider other)
    {
        if (other.name == "cm_tp" || other.name == "hc_tp")
        {
            cs = "";
            // 22.5 is the pointer's rest angle.
            iTween.RotateTo(zizhen, new Vector3(37f, 0, 22.5f), 1);
            transform.root.GetComponent<TCControler>().min.x = -0.1f;
            transform.root.GetComponent<TCControler>().max.x = 0.23f;
            transform.root.GetComponent<TCControler>().Refresh();
        }
    }

    public void ChangeLanguage()
    {
        // Loads the language table for the scene named in Awake before its keys are read.
        Lab3D.LoadLanguages(Lab3D.currentSceneName);
        txtMesh1.GetComponent<TextMesh>().text = Lab3D.languagesDic["zizhishuiguodianci_NameEN"];
        txtMesh2.GetComponent<TextMesh>().text = Lab3D.languagesDic["zizhishuiguodianci_button4"];
    }

    void OnDestroy()
    {
        ShowLine.ViewScale = 4;
    }
    IEnumerator ChangeViewPos()
    {
        yield return new WaitForSeconds(0.1f);
    }
}
