/*
 * Spins this object about its local X axis when the hand object JT is pushed, using a speed that
 * builds up and coasts down, and shows one of two direction arrows. Update first latches givef
 * once Tui is set and JT has moved past a z threshold. While givef holds and the game is not
 * paused, the speed grows in the sign of flg or decays toward zero, depending on kaiguan's tilt
 * and the heights of canKao1 and canKao2. UI handlers start or pause the motion, reload the scene,
 * reverse the direction, toggle the arrows, and load localized labels.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using Valve.VR;

public partial class rangxianquanzuanqilai : MonoBehaviour
{
    public Text textTui;

    /// <summary>
    /// Set only by buttonclick1, together with Time.timeScale; while it is true Update does not
    /// change the rotation.
    /// </summary>
    bool isPause;
    public GameObject JT;
    bool IsShow;
    float showtime;
    public Transform kaiguan;

    public Transform dot1;
    public Transform dot2;

    public GameObject ct1;
    public GameObject ct2;

    Transform dlfx;

    Transform jt1;
    Transform jt2;

    /// <summary>
    /// Latch set in Update once JT passes its threshold; it is cleared only when currentSpeed
    /// reaches 0 with canKao1 below canKao2.
    /// </summary>
    bool givef;
    Quaternion cswz;
    /// <summary>
    /// Added to or subtracted from currentSpeed each accelerating frame; the coasting step is
    /// |speed/9|.
    /// </summary>
    public float speed;
    /// <summary>
    /// Scaled by sliderSpeed.value and deltaTime before rotating; it is kept within ±600 only while
    /// kaiguan is closed.
    /// </summary>
    public float currentSpeed;
    /// <summary>
    /// ChangeDir tests for exactly -1, so the expected values are ±1. Both direction buttons negate
    /// it, so pressing each once restores the original sign.
    /// </summary>
    public float flg;

    bool isShowDianLiu;


    public _Switch_S tmpSwitch;
    public xueshengdianyuan_kaiguan tmpKaiGuan;
    public Transform canKao1;
    public Transform canKao2;

    public Text showDianLiuText;


    public Text textPlaySpeed;
    public Text textOpenOff;
    public Text textChangeDir1;
    public Text textChangeDir2;
    public Text textShowDir;
    public Text textBtnReset;
    bool Tui;
    public Slider sliderSpeed;
    bool isCheck;
    bool isChange;
    string strLanguage1;
    string strLanguage2;
    string strLanguage3;
    string strLanguage4;
    string strLanguage5;
    string strLanguage6;
    string strLanguage7;

    // Start is called before the first frame update
    void Start()
    {
        cswz = transform.rotation;

        // The starting dot positions; buttonclick3 and Update compare against them to tell whether
        // the dots are currently swapped.
        d1 = dot1.position;
        d2 = dot2.position;

        jt1 = transform.Find("JT/dl");
        jt2 = transform.Find("JT/FS");

        dlfx = jt1;

        Lab3D.labScene.initCameraPosition1 = new Vector3(-0f, 0.45f, -0.8f);
        Lab3D.labScene.initLookAtPosition1 = new Vector3(-0f, 0.25f, 0f);
        Lab3D.labScene.initfieldOfView1 = Lab3D.labScene.initFieldOfView1Value;
        Lab3D.labScene.backGroundColor1 = new Color(0.3137255f, 0.3137255f, 0.3137255f, 1f);

        Lab3D.currentSceneName = "场0";
        Lab3D.currentSceneTitleName = "r0";
        Lab3D.currentSceneNotesName = "toxq";
        Lab3D.titleNamePY = "rangxianquanzuanqilai";

        Lab3D.labScene.iniTCamrea(GameObject.Find("CenterEyeAnchor").GetComponent<Camera>(), 1);

        // This must follow the assignment of currentSceneName, because ChangeLanguage loads the
        // table for that scene name.
        ChangeLanguage();
    }

    // Update is called once per frame
    void Update()
    {
        // JT starts at z 0.448 (flg -1) or -0.51, so the spin begins once JT moves a few
        // millimetres toward its target, to below 0.444 or above -0.49.
        if (flg == -1)
        {
            if (Tui && JT.transform.position.z < 0.444f)
            {
                givef = true;
            }
        }
        else
        {
            if (Tui && JT.transform.position.z > -0.49f)
            {
                givef = true;
            }
        }

        if (givef && !isPause)
        {
            Quaternion a = kaiguan.rotation;
            // An eulerAngles.z below 1 degree counts as closed; the value lies in [0,360), so a
            // slight negative tilt reads near 360 and counts as open.
            if (a.eulerAngles.z < 1)
            {
                if (canKao1.position.y > canKao2.position.y || Tui)
                {
                    if (flg < 0)
                    {
                        currentSpeed -= speed;
                    }
                    else
                    {
                        currentSpeed += speed;
                    }
                }
                else
                {
                    // Coasting example with speed 9: 2.5 becomes 1.5, then 0.5, then -0.5. The
                    // sign change makes the product negative, so the speed snaps to 0 instead of
                    // oscillating.
                    float tmp = currentSpeed;
                    if (currentSpeed > 0)
                    {
                        currentSpeed -= Mathf.Abs(speed / 9);
                    }
                    else
                    {
                        currentSpeed += Mathf.Abs(speed / 9);
                    }

                    if (tmp * currentSpeed <= 0)
                    {
                        currentSpeed = 0;
                    }
                }

                // Stopping with canKao1 below canKao2 ends the run and resets the button label, so
                // a new push is needed.
                if (currentSpeed == 0 && canKao1.position.y < canKao2.position.y)
                {
                    givef = false;
                    Tui = false;
                    textTui.text = strLanguage3;
                }

                if (currentSpeed > 600)
                {
                    currentSpeed = 600;
                }
                else if (currentSpeed < -600)
                {
                    currentSpeed = -600;
                }

                // Example: currentSpeed 600, slider 0.5 and deltaTime 0.02 give 6 degrees this
                // frame.
                transform.Rotate(new Vector3(Time.deltaTime * currentSpeed * sliderSpeed.value, 0, 0));
            }
            else
            {
                // An open kaiguan always coasts toward zero, whatever the flg direction.
                float tmp = currentSpeed;
                if (currentSpeed > 0)
                {
                    currentSpeed -= Mathf.Abs(speed / 9);
                }
                else
                {
                    currentSpeed += Mathf.Abs(speed / 9);
                }

                if (tmp * currentSpeed <= 0)
                {
                    currentSpeed = 0;
                }

                transform.Rotate(new Vector3(Time.deltaTime * currentSpeed * sliderSpeed.value, 0, 0));
            }
        }

        // dot1 at its start position shows jt2, and swapped dots show jt1. Both stay hidden unless
        // the arrow toggle, tmpSwitch and the canKao height test all hold.
        if (Vector3.Distance(d1, dot1.position) < 0.0001f)
        {
            if (isShowDianLiu && tmpSwitch.switchState == true && canKao1.position.y > canKao2.position.y)
            {
                jt1.gameObject.SetActive(false);
                jt2.gameObject.SetActive(true);
            }
            else
            {
                jt1.gameObject.SetActive(false);
                jt2.gameObject.SetActive(false);
            }
        }
        else
        {
            if (isShowDianLiu && tmpSwitch.switchState == true && canKao1.position.y > canKao2.position.y)
            {
                jt1.gameObject.SetActive(true);
                jt2.gameObject.SetActive(false);
            }
            else
            {
                jt1.gameObject.SetActive(false);
                jt2.gameObject.SetActive(false);
            }
        }
    }


    public void buttonclick1()
    {
        // The first press starts the motion only if kaiguan is closed; after that, presses toggle
        // the pause.
        if (Tui == false)
        {
            Quaternion a = kaiguan.rotation;
            if (a.eulerAngles.z < 1)
            {
                JT.SetActive(true);
                Tui = true;
                IsShow = true;
                textTui.text = strLanguage4;
            }
        }
        else
        {
            isPause = !isPause;

            if (isPause)
            {
                Time.timeScale = 0;
            }
            else
            {
                Time.timeScale = 1;
            }

            textTui.text = isPause ? strLanguage5 : strLanguage4;
        }
    }

    public void buttonclick2()
    {
        // Time.timeScale persists across scene loads, so it is reset before the reload to avoid
        // starting paused.
        Time.timeScale = 1;
        SceneManager.LoadScene(SceneManager.GetActiveScene().name);
    }

    public void buttonclick3()
    {
        flg = -flg;

        isCheck = true;

        // dot2 still at d2 means the dots are unswapped, so they are swapped; otherwise both are
        // put back at their start positions.
        if (Vector3.Distance(d2, dot2.position) < 0.0001f)
        {
            dot2.position = d1;
            dot1.position = d2;
        }
        else
        {
            dot2.position = d2;
            dot1.position = d1;
        }

        ChangeDir();
    }

    public void buttonclick4()
    {
        flg = -flg;

        isCheck = true;

        // Flips each object's active state, so if they start in opposite states, exactly one stays
        // visible.
        ct1.SetActive(!ct1.activeSelf);
        ct2.SetActive(!ct2.activeSelf);

        ChangeDir();
    }

    IEnumerator ChangeViewPos()
    {
        yield return new WaitForSeconds(0.1f);
    }

    public void buttonclick5()
    {
        // Only flips the flag and the label; Update reads the flag every frame to choose the
        // arrows.
        isShowDianLiu = !isShowDianLiu;
        if (isShowDianLiu)
        {
            showDianLiuText.text = strLanguage1;
        }
        else
        {
            showDianLiuText.text = strLanguage2;
        }
    }

    public void MouseDown()
    {
        Lab3D.isMouseCtrlButton = true;
    }

    public void ChangeLanguage()
    {
        Lab3D.LoadLanguages(Lab3D.currentSceneName);

        strLanguage1 = Lab3D.languagesDic["tdlfwbh"];
        strLanguage2 = Lab3D.languagesDic["tdlfdc"];
        // The initial label matches the off state, which is isShowDianLiu's default of false.
        textShowDir.text = strLanguage2;
        strLanguage3 = Lab3D.languagesDic["tbfbh"];
        strLanguage4 = Lab3D.languagesDic["tbfcc"];
        strLanguage5 = Lab3D.languagesDic["tbfhf"];
        textTui.text = strLanguage3;

        textPlaySpeed.text = Lab3D.languagesDic["bfzdsd"];
        textOpenOff.text = Lab3D.languagesDic["ccdfkq"];
        textChangeDir1.text = Lab3D.languagesDic["qhdfdx"];
        textChangeDir2.text = Lab3D.languagesDic["xwjsfw"];
        textBtnReset.text = Lab3D.languagesDic["cxql"];
    }

    void ChangeDir()
    {
        Debug.Log(flg);

        // Hidden before repositioning; buttonclick1 reactivates it, and only while Tui is false.
        JT.SetActive(false);

        // For flg -1, JT sits at z 0.448, turned 180 degrees, with a Hand_053 target of 0.406.
        // Otherwise it sits at -0.51 with a target of -0.48. The Update thresholds lie between
        // each start and its target.
        if (flg == -1)
        {
            JT.transform.position = new Vector3(0.025f, 0.245f, 0.448f);

            JT.transform.rotation = Quaternion.Euler(0, 180, 0);

            JT.GetComponent<Hand_053>().vecAwake = new Vector3(0.025f, 0.248f, 0.448f);
            JT.GetComponent<Hand_053>().targetZ = 0.406f;
            JT.GetComponent<Hand_053>().direction = Vector3.forward;
        }
        else
        {
            JT.transform.position = new Vector3(0f, 0.245f, -0.51f);

            JT.transform.rotation = Quaternion.Euler(0, 0, 0);

            JT.GetComponent<Hand_053>().vecAwake = new Vector3(0f, 0.248f, -0.51f);
            JT.GetComponent<Hand_053>().targetZ = -0.48f;
            JT.GetComponent<Hand_053>().direction = -Vector3.forward;
        }
    }
}
