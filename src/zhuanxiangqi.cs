/*
 * Spins the xianquan transform about its z axis. Its speed builds up toward a direction that a
 * button sets, and arrows and markers are turned to match the half-turn it is in. Start sets up
 * the camera and title, then loads the UI wording. Each frame, Update drives currentSpeed, or lets
 * it coast to zero when this object's own z angle is 1 degree or more, and shows or hides l1, l2
 * and dl. The buttons write the shared state that Update reads: fDirectOfDianLiu, bl, bdl and
 * IsPasue.
 */
using DG.Tweening;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class zhuanxiangqi : MonoBehaviour
{
    public float speed;
    /// <summary>
    /// This is a signed rate in degrees per second, before the slider scales it. While driven it is
    /// clamped at 1000 in magnitude on the chosen side; otherwise it eases to zero.
    /// </summary>
    private float currentSpeed;
    public Transform xianquan;

    public Transform l1;

    public Transform l2;

    public Transform l1dot;

    public Transform l2dot;

    public Transform jt1;
    public Transform jt2;
    /// <summary>
    /// Its value multiplies the rotation rate, so 0 holds xianquan still without changing
    /// currentSpeed.
    /// </summary>
    public Slider sd;

    public GameObject dl;

    public Transform dot1;
    public Transform dot2;

    private bool bdl;


    private bool bl;

    private bool b;

    private bool bb;

    /// <summary>
    /// This is 0 until buttonclick2 is first pressed, then +1 or -1. Its sign drives acceleration,
    /// clamping and arrow orientation in Update.
    /// </summary>
    private float fDirectOfDianLiu;

    public Text showDianLiuText;
    public Text showLiText;
    public _Switch_S tmpSwitch;
    public xueshengdianyuan_kaiguan tmpKaiGuan;
    #region 语言设置相关
    public bool IsPasue = false;
    public Text textPause;
    public Text textPlaySpeed;
    public Text textOpenOff;
    public Text textChangeElectricity;
    public Text textBtnReset;
    private string strLanguage1 = "";
    private string strLanguage2 = "";
    private string strLanguage3 = "";
    private string strLanguage4 = "";
    private string strLanguage5 = "";
    private string strLanguage6 = "";
    #endregion
    void Start()
    {
        Vector3 v1 = dot1.position;
        Vector3 v2 = dot2.position;

        // 场景 1
        // 修改相机初始位置
        Lab3D.labScene.initCameraPosition1 = new Vector3(-0f, 0.45f, -0.8f);
        // 相机环视点
        Lab3D.labScene.initLookAtPosition1 = new Vector3(-0f, 0.25f, 0f);
        // 相机垂直范围
        Lab3D.labScene.initfieldOfView1 = Lab3D.labScene.initFieldOfView1Value;

        #region 自定义视角背景颜色
        Lab3D.labScene.backGroundColor1 = new Color(80 / 255.0f, 80 / 255.0f, 80 / 255.0f, 255.0f / 255.0f);
        #endregion

        // This is set before ChangeLanguage runs at the end of Start, because that method loads
        // the word table for currentSceneName.
        Lab3D.currentSceneName = "";
        Lab3D.currentSceneTitleName = PYnet.yJPYdt("qchi");
        Lab3D.currentSceneNotesName = "";
        // 实验指南页
        Lab3D.titleNamePY = PYnet.yJPYdt("zhuan");

        // 重置相机
        Lab3D.labScene.iniTCamrea(GameObject.Find("Camera 1").GetComponent<Camera>(), 1);
        this.ChangeLanguage();
    }

    void Update()
    {
        // l1 and l2 follow their anchors every frame, so move l1dot and l2dot rather than l1 and
        // l2.
        l1.position = l1dot.position;
        l2.position = l2dot.position;

        Quaternion angles = transform.rotation;
        // The coil is driven only while this object's own z Euler angle is under 1 degree; any
        // other angle makes it coast down.
        if (angles.eulerAngles.z < 1f)
        {
            // speed is the spin-up per frame the scene sets.
            currentSpeed += speed * fDirectOfDianLiu;

            // Speed still pointing against the direction gets an extra pull of speed/1.5 toward
            // zero. Example: with speed 3, direction +1 and currentSpeed -10, the add gives -7 and
            // the pull gives -5.
            if (currentSpeed * fDirectOfDianLiu < 0f)
            {
                if (currentSpeed > 0)
                {
                    currentSpeed -= Mathf.Abs(speed / 1.5f);
                }
                else
                {
                    currentSpeed += Mathf.Abs(speed / 1.5f);
                }
            }

            // Only the limit on the chosen side applies. With direction 0 the speed is left
            // unchanged and only the -1000 floor is checked.
            if (fDirectOfDianLiu > 0f)
            {
                if (currentSpeed > 1000)
                {
                    currentSpeed = 1000;
                }
            }
            else
            {
                if (currentSpeed < - 1000)
                {
                    currentSpeed = - 1000;
                }
            }

            // Pausing stops only the rotation; currentSpeed keeps changing.
            if (!IsPasue)
            {
                xianquan.Rotate(new Vector3(0, 0, Time.deltaTime * currentSpeed * sd.value));
            }

            l1.gameObject.SetActive(bl);
            l2.gameObject.SetActive(bl);
            dl.SetActive(bdl);
        }
        else
        {
            // Coasting steps toward zero by speed/1.5 and snaps to 0 on crossing or reaching it.
            // Example: with speed 3, a value of 1 steps to -1, the product is negative, so it
            // becomes 0. An exact 0 steps to 2 and snaps back to 0 the same way.
            float tempafloat = currentSpeed;
            if (currentSpeed > 0)
            {
                currentSpeed -= Mathf.Abs(speed / 1.5f);
            }else
            {
                currentSpeed += Mathf.Abs(speed / 1.5f);
            }
            if (tempafloat * currentSpeed <= 0)
            {
                currentSpeed = 0;
            }

            if (!IsPasue)
            {
                xianquan.Rotate(new Vector3(0, 0, Time.deltaTime * currentSpeed * sd.value));
            }

            l1.gameObject.SetActive(false);
            l2.gameObject.SetActive(false);
            dl.SetActive(false);
        }

        angles = xianquan.rotation;
        // Between 90 and 270 degrees xianquan is in its flipped half-turn, so the orientations are
        // swapped. With the two directions this gives four cases, and they are reassigned every
        // frame.
        if (angles.eulerAngles.z > 90 && angles.eulerAngles.z < 270)
        {
            if (fDirectOfDianLiu > 0f)
            {
                jt1.localRotation = Quaternion.Euler(0, 0, 180);
                jt2.localRotation = Quaternion.Euler(0, 0, 0);
                l1.rotation = Quaternion.Euler(0, 0, 180);
                l2.rotation = Quaternion.Euler(0, 0, 0);
            }
            else
            {
                jt1.localRotation = Quaternion.Euler(0, 0, 0);
                jt2.localRotation = Quaternion.Euler(0, 0, 180);
                l1.rotation = Quaternion.Euler(0, 0, 0);
                l2.rotation = Quaternion.Euler(0, 0, 180);
            }
        }
        else
        {
            if (fDirectOfDianLiu > 0f)
            {
                jt1.localRotation = Quaternion.Euler(0, 0, 0);
                jt2.localRotation = Quaternion.Euler(0, 0, 180);
                l1.rotation = Quaternion.Euler(0, 0, 0);
                l2.rotation = Quaternion.Euler(0, 0, 180);
            }
            else
            {
                jt1.localRotation = Quaternion.Euler(0, 0, 180);
                jt2.localRotation = Quaternion.Euler(0, 0, 0);
                l1.rotation = Quaternion.Euler(0, 0, 180);
                l2.rotation = Quaternion.Euler(0, 0, 0);
            }
        }
    }






    public void buttonclick()
    {
        // Reloading the active scene rebuilds this component, so speed, direction, flags and pause
        // all start over.
        SceneManager.LoadScene(SceneManager.GetActiveScene().name);
    }

    public void buttonclick2()
    {
        // This swaps the dot1 and dot2 positions and turns the current over: +1 on the first
        // press (none was chosen yet), then -1, +1 and so on.
        Vector3 v1 = dot2.position;
        Vector3 v2 = dot1.position;
        if (fDirectOfDianLiu <= 0f)
        {
            fDirectOfDianLiu = 1f;
            dot1.position = v1;
            dot2.position = v2;
        }
        else
        {
            fDirectOfDianLiu = -1f;
            dot1.position = v1;
            dot2.position = v2;
        }

        // The arrows and markers also turn half a turn at once. Update then sets them again on the
        // next frame.
        v1 = jt1.rotation.eulerAngles;
        jt1.rotation = Quaternion.Euler(v1.x, v1.y, v1.z + 180);


        v1 = jt2.rotation.eulerAngles;
        jt2.rotation = Quaternion.Euler(v1.x, v1.y, v1.z + 180);

        v1 = l1.rotation.eulerAngles;
        l1.rotation = Quaternion.Euler(v1.x, v1.y, v1.z + 180);

        v1 = l2.rotation.eulerAngles;
        l2.rotation = Quaternion.Euler(v1.x, v1.y, v1.z + 180);
    }

    public void buttonclick3()
    {
        // The label is chosen from the state before the toggle, then the flag that Update uses for
        // dl flips.
        if (bdl)
        {
            showDianLiuText.text = strLanguage3;

        }
        else
        {
            showDianLiuText.text = strLanguage4;
        }
        bdl = !bdl;
    }

    public void buttonclick4()
    {
        // This follows the same pattern as buttonclick3, for the l1 and l2 flag.
        if (bl)
        {
            showLiText.text = strLanguage5;

        }
        else
        {
            showLiText.text = strLanguage6;
        }
        bl = !bl;
    }

    #region 语言相关
    /// <summary>
    /// 暂停
    /// </summary>
    public void onPause()
    {
        IsPasue = !IsPasue;
        textPause.text = (IsPasue) ? strLanguage2 : strLanguage1;
    }
    /// <summary>
    /// 修改词条
    /// </summary>
    public void ChangeLanguage()
    {
        // After loading the table, this resets the pause and toggle labels to their first wording
        // without changing IsPasue, bdl or bl.
        Lab3D.LoadLanguages(Lab3D.currentSceneName);
        strLanguage1 = Lab3D.languagesDic[PYnet.yJPYdt("stop_experiment")];
        strLanguage2 = Lab3D.languagesDic["开始实验"];
        textPause.text = strLanguage1;
        strLanguage3 = Lab3D.languagesDic[PYnet.yJPYdt("electric_turn_direction")];
        strLanguage4 = Lab3D.languagesDic[PYnet.yJPYdt("electric_turn_direction")];
        showDianLiuText.text = strLanguage3;
        strLanguage5 = Lab3D.languagesDic[PYnet.yJPYdt("electric_turn_direction")];
        strLanguage6 = Lab3D.languagesDic[PYnet.yJPYdt("electric_turn_direction")];
        showLiText.text = strLanguage5;
        textPlaySpeed.text = Lab3D.languagesDic["实验速度控制器"];
        textOpenOff.text = Lab3D.languagesDic[PYnet.yJPYdt("open_electric") + PYnet.yJPYdt("switch")];
        textChangeElectricity.text = Lab3D.languagesDic["正反向切换器"];
        textBtnReset.text = Lab3D.languagesDic["复位"];
    }

    #endregion

    IEnumerator ChangeViewPos()
    {
        // Waits 0.1 seconds and then ends without changing any state.
        yield return new WaitForSeconds(0.1f);
    }


}
