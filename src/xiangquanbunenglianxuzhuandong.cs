/*
 * Drives a swinging part on this object and its on-screen labels. Button handlers flip three mode
 * flags (ztj, zty, ztb) and the visibility flags bl and bdl, and rewrite the matching UI text;
 * Update reads the flags every frame. An active mode pins this object at z 0, 270 or 225 and
 * kaiguan at x 270. With no mode on, the part swings toward z 270 while dianyuan and kaiguan stay
 * in place and blance is false.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class xiangquanbunenglianxuzhuandong : MonoBehaviour
{
    public Transform dianyuan;
    public Transform kaiguan;
    public Transform l1;
    public Transform l2;
    public Transform l1dot;
    public Transform l2dot;
    public Transform JT1;
    public Transform JT2;
    public GameObject dl;

    /// <summary>
    /// Added to currentSpeed scaled by Time.deltaTime; currentSpeed is then applied directly as
    /// degrees of rotation for that frame.
    /// </summary>
    private float speed =1.5f;
    private float currentSpeed;

    private bool bdl =false;
    /// <summary>
    /// zty starts on, so the part is pinned at z 270 until a mode button changes it.
    /// </summary>
    private bool bl = true;
    private bool ztj = false;
    private bool zty = true;
    private bool ztb = false;

    public Text xianShiShouLi;
    public Text xianShiDianLiu;

    public Text State_Z;
    public Text State_C;
    public Text State_S;

    /// <summary>
    /// While true, the free swing stays paused even with no mode on; buttonclick5 sets it, and only
    /// buttonclick4 or buttonclick6 clear it, when they turn their own mode off.
    /// </summary>
    public bool blance = false;

    public _Switch_S tmpSwitch;
    public xueshengdianyuan_kaiguan tmpKaiGuan;

    public Text textOpenOff;
    public Text textBtnReset;

    private string strLanguage1;
    private string strLanguage2;
    private string strLanguage3;
    private string strLanguage4;
    private string strLanguage5;
    private string strLanguage6;
    private string strLanguage7;
    private string strLanguage8;

    void Start()
    {
        Lab3D.currentSceneNotesName = "XueshengDDZ";
        Lab3D.currentSceneTitleName = "XueshengDDZTitle";
        Lab3D.titleNamePY = "XueshengDDZDBY_py";
        Lab3D.currentSceneName = "Beijing";

        Lab3D.labScene.backGroundColor1 = new Color(80f / 255f, 80f / 255f, 80f / 255f, 1);
        Lab3D.labScene.initCameraPosition1 = new Vector3(-0f, 0.45f, -0.8f);

        Lab3D.labScene.initLookAtPosition1 = new Vector3(-0f, 0.25f, 0f);

        Lab3D.labScene.initfieldOfView1 = Lab3D.labScene.initFieldOfView1Value;
		Lab3D.labScene.iniTCamrea(GameObject.Find("Main Camera").GetComponent<Camera>(), 1);
        this.ChangeLanguage();

    }

    // Update is called once per frame
    void Update()
    {
        // Modes are tested in this order, so ztj would win if several flags were set; turning any
        // mode on clears the other two.
        if (ztj == true)
        {
            kaiguan.rotation = Quaternion.Euler(new Vector3(270, 270, 270));
            this.transform.rotation = Quaternion.Euler(new Vector3(0, 0, 0));
        }
        else if (zty == true)
        {
            kaiguan.rotation = Quaternion.Euler(new Vector3(270, 270, 270));
            this.transform.rotation = Quaternion.Euler(new Vector3(0, 0, 270));
        }
        else if (ztb == true)
        {
            kaiguan.rotation = Quaternion.Euler(new Vector3(270, 270, 270));
            this.transform.rotation = Quaternion.Euler(new Vector3(0, 0, 225));
        }
        else if (dianyuan.rotation.eulerAngles.z < 1 && kaiguan.rotation.eulerAngles.x < 271 && blance == false)
        {
            // Rest test: the swing stops updating once z lies between 268 and 272 degrees and the
            // speed is under 0.1 degrees per frame.
            if (!(this.transform.rotation.eulerAngles.z > 268 && this.transform.rotation.eulerAngles.z < 272 && Mathf.Abs(currentSpeed) < 0.1))
            {
                // Pulls the angle toward 270: above 270 or below 90 the speed falls, and from 90
                // up to just under 270 it rises; at exactly 270 only damping acts. For example, z
                // 300 at speed 0 with deltaTime 0.02 gives -0.03, damped to -0.0297, so the part
                // turns 0.0297 degrees down.
                if (this.transform.rotation.eulerAngles.z > 270 || this.transform.rotation.eulerAngles.z < 90)
                {
                    currentSpeed -= Time.deltaTime * speed;
                }
                else if (this.transform.rotation.eulerAngles.z < 270)
                {
                    currentSpeed += Time.deltaTime * speed;
                }
                currentSpeed *= 0.99f;
                base.transform.Rotate(new Vector3(0, 0, currentSpeed));
            }
        }

        // Visibility is first taken from the flags, then forced off whenever kaiguan is past x 271
        // or dianyuan is turned past z 1.
        l1.gameObject.SetActive(bl);
        l2.gameObject.SetActive(bl);
        dl.SetActive(bdl);
        if (kaiguan.rotation.eulerAngles.x > 271 || dianyuan.rotation.eulerAngles.z > 1)
        {
            dl.SetActive(false);
            l1.gameObject.SetActive(false);
            l2.gameObject.SetActive(false);
        }
        // The arrows sit 0.015 to the right of the dots and keep their own z; JT1 follows l2dot
        // and JT2 follows l1dot.
        l1.position = l1dot.position;
        l2.position = l2dot.position;
        JT1.position = new Vector3(l2dot.position.x + 0.015f, l2dot.position.y, JT1.position.z);
        JT2.position = new Vector3(l1dot.position.x + 0.015f, l1dot.position.y, JT2.position.z);
    }

    public void buttonclick()
    {

        // Reloading the active scene resets every flag and text to its starting value.
        SceneManager.LoadScene(SceneManager.GetActiveScene().name);
    }

    public void buttonclick2()
    {
        // The label is chosen from the value before the flip, as in buttonclick3.
        if (bdl == true)
        {
            xianShiDianLiu.text = strLanguage3;
        }
        else
        {
            xianShiDianLiu.text = strLanguage4;
        }
        bdl = !bdl;
    }

    public void buttonclick3()
    {

        if (bl == true)
        {
            xianShiShouLi.text = strLanguage1;
        }
        else
        {
            xianShiShouLi.text = strLanguage2;
        }
        bl = !bl;
    }

    public void buttonclick4()
    {
        // Each mode label shows strLanguage8 while its mode is on: ztj drives State_S, zty drives
        // State_C and ztb drives State_Z.
        ztj = !ztj;
        if (ztj == true)
        {
            State_S.text = strLanguage8;
            State_C.text = strLanguage6;
            State_Z.text = strLanguage7;
            zty = false;
            ztb = false;
        }
        else
        {
            State_S.text = strLanguage5;
            blance = false;
        }
    }

    public void buttonclick5()
    {
        zty = !zty;
        if (zty==true)
        {
            State_C.text = strLanguage8;
            State_S.text = strLanguage5;
            State_Z.text = strLanguage7;
            ztj = false;
            ztb = false;
            blance = true;
        }
        else
        {
            State_C.text = strLanguage6;
        }
    }

    public void buttonclick6()
    {
        ztb = !ztb;
        if (ztb==true)
        {
            State_Z.text = strLanguage8;
            State_S.text = strLanguage5;
            State_C.text = strLanguage6;
            zty = false;
            ztj = false;
        }
        else
        {
            State_Z.text = strLanguage7;
            blance = false;
        }
    }
    public void ChangeLanguage()
    {
        // The dictionary is loaded for Lab3D.currentSceneName, so Start sets that name before
        // calling this.
        Lab3D.LoadLanguages(Lab3D.currentSceneName);

        strLanguage1 = Lab3D.languagesDic["XueshengDDZzuo"];
        strLanguage2 = Lab3D.languagesDic["XueshengDDZyou"];
        strLanguage3 = Lab3D.languagesDic["XueshengDDZOpenY"];
        strLanguage4 = Lab3D.languagesDic["XueshengDDZOpenN"];

        strLanguage5 = Lab3D.languagesDic["XueshengDDZZikai"];
        strLanguage6 = Lab3D.languagesDic["XueshengDDZGuanbi"];
        strLanguage7 = Lab3D.languagesDic["XueshengDDZZouzheng"];
        strLanguage8 = Lab3D.languagesDic["XueshengDDZZoufan"];


        xianShiShouLi.text = strLanguage1;
        xianShiDianLiu.text = strLanguage3;
        State_Z.text = strLanguage7;
        State_C.text = strLanguage6;
        State_S.text = strLanguage5;

        textOpenOff.text = Lab3D.languagesDic["XueshengDDZOpenN"];
        textBtnReset.text = Lab3D.languagesDic["XueshengDDZbtnReset"];
    }

    IEnumerator ChangeViewPos()
    {
        yield return new WaitForSeconds(0.1f);
    }
}
