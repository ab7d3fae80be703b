/*
 * Animates four transforms along y, frame by frame, in a lab scene. While the world rotation's
 * euler z is below 1 and scriptOpenOff reports open, youzhu1 and youzhu4 shrink and youzhu2 and
 * youzhu3 grow by matching amounts; otherwise Lo moves them back. When youzhu1 falls to 1, DDBK is
 * raised: this pins the KaiGuan scrollbar at 0, forces a fixed rotation, hides Z_Light and lets
 * only Lo run until youzhu1 exceeds 1.5. Nothing moves while IsPause is set, and Start must set
 * Lab3D.currentSceneName before ChangeLanguage loads strings for it.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class dianliuchanshenreliangyudianzhudeguanxi : MonoBehaviour
{
    public GameObject Z_Light;
    public Scrollbar KaiGuan;
    public Transform youzhu1;
    public Transform youzhu2;
    public Transform youzhu3;
    public Transform youzhu4;
    public _Switch_S tmpSwitch;
    public xueshengdianyuan_kaiguan tmpKaiGuan;
    private float initf1;
    private float initf2;
    private float initf3;
    private float initf4;
    public float speed5;
    public float speed10;
    /// <summary>
    /// Feeds the rate factor 1 - 2*R_H/125; Start sets it to 1, giving 1 - 0.016 = 0.984.
    /// </summary>
    private float R_H;
    /// <summary>
    /// Once true, Update stops the shrink path and only restores through Lo, until youzhu1 passes
    /// 1.5 and Lo clears it.
    /// </summary>
    public bool DDBK;
    private bool IsPause;
    public Text textPause;
    public OpenOffCtrl scriptOpenOff;
    public Text textBtnOpenOff;
    public Text textBtnReset;
    /// <summary>
    /// Filled by ChangeLanguage: 1 and 2 are the pause button labels, 3 is the message shown while
    /// paused, and 4 is the message shown when DDBK is raised.
    /// </summary>
    private string strLanguage1;
    private string strLanguage2;
    private string strLanguage3;
    private string strLanguage4;

    void Start()
    {
        initf1 = youzhu1.localScale.y;
        initf2 = youzhu2.localScale.y;
        initf3 = youzhu3.localScale.y;
        initf4 = youzhu4.localScale.y;
        Lab3D.labScene.initCameraPosition1 = new Vector3(-0f, 0.51f, -0.92f);
        Lab3D.labScene.initLookAtPosition1 = new Vector3(-0f, 0.37f, 0f);
        Lab3D.labScene.initfieldOfView1 = Lab3D.labScene.initFieldOfView1Value;
        Lab3D.labScene.backGroundColor1 = new Color(0.3137255f, 0.3137255f, 0.3137255f, 1f);
        // The scene name must be set before ChangeLanguage, because that method loads the language
        // table for Lab3D.currentSceneName.
        Lab3D.currentSceneName = "h10_k12_hdcsz";
        Lab3D.currentSceneTitleName = "_电流产沉电场与电压的关系";
        Lab3D.currentSceneNotesName = "教师电源";
        Lab3D.titleNamePY = "_dian liu chan sheng dian chang yu dian ya de guan xi";
        Lab3D.labScene.iniTCamrea(GameObject.Find("[CameraRig]/Camera (eye)").GetComponent<Camera>(), 1);
        this.ChangeLanguage();
        // R_H is private and starts at 0, but Update runs only after Start, so the rate factor in
        // Update sees 1 here.
        R_H = 1f;
    }

    private void Update()
    {
        if (DDBK)
        {
            if (!IsPause)
            {
                // This runs every frame while DDBK is set, so the scrollbar stays at 0 and cannot
                // be used until Lo clears DDBK.
                KaiGuan.value = 0;
                KaiGuan.interactable = false;
                base.transform.localRotation = Quaternion.Euler(0f, 90f, 24f);
                Z_Light.SetActive(false);
                Lo();
            }
        }
        else
        {
            if (IsPause == false)
            {
                // Unity reports euler z in 0..360, so only angles from 0 up to 1 degree pass; a
                // slight negative tilt reads near 360 and sends control to Lo.
                Quaternion SubRotation = base.transform.rotation;
                if (SubRotation.eulerAngles.z < 1 && scriptOpenOff.IsOpen)
                {
                    // With R_H = 1, youzhu1 loses speed5*0.984 per second and youzhu2 gains the
                    // same amount, so their sum stays fixed; at 1 or below, DDBK is raised instead
                    // of shrinking further.
                    if (youzhu1.localScale.y > 1)
                    {
                        youzhu1.localScale = new Vector3(youzhu1.localScale.x, youzhu1.localScale.y - speed5 * (1 - 2 * R_H / 125f) * Time.deltaTime, youzhu1.localScale.z);
                        youzhu2.localScale = new Vector3(youzhu2.localScale.x, youzhu2.localScale.y + speed5 * (1 - 2 * R_H / 125f) * Time.deltaTime, youzhu2.localScale.z);
                    }
                    else
                    {
                        DDBK = true;
                        TiShiCtrl.instance.TiShiMessageSet(strLanguage4);
                    }
                    // This pair moves regardless of the youzhu1 check and stops once youzhu4 is at
                    // or below 0.1.
                    if (youzhu4.localScale.y > 0.1f)
                    {
                        youzhu4.localScale = new Vector3(youzhu4.localScale.x, youzhu4.localScale.y - speed10 * (1 - 2 * R_H / 125f) * Time.deltaTime, youzhu4.localScale.z);
                        youzhu3.localScale = new Vector3(youzhu3.localScale.x, youzhu3.localScale.y + speed10 * (1 - 2 * R_H / 125f) * Time.deltaTime, youzhu3.localScale.z);
                    }
                }
                else
                {
                    Lo();
                }
            }
        }
    }
    #region 方法
    /// <summary>
    /// Restores at half speed: youzhu1 and youzhu4 grow by speed5*0.5 and speed10*0.5 per second
    /// until they reach 2, and their partners shrink by the same amounts. The trigger at 1 and the
    /// release above 1.5 force a restore of 0.5 first; at speed5 = 1 that takes one second.
    /// </summary>
    private void Lo()
    {
        if (youzhu1.localScale.y < 2f)
        {
            youzhu1.localScale = new Vector3(youzhu1.localScale.x, youzhu1.localScale.y + speed5 * 1f * 0.5f * Time.deltaTime, youzhu1.localScale.z);
            youzhu2.localScale = new Vector3(youzhu2.localScale.x, youzhu2.localScale.y - speed5 * 1f * 0.5f * Time.deltaTime, youzhu2.localScale.z);
            if (youzhu1.localScale.y > 1.5f)
            {
                // This releases the lock set in Update: the scrollbar becomes usable again and the
                // message is hidden.
                DDBK = false;
                KaiGuan.interactable = true;
                TiShiCtrl.instance.SetGmeMessageFalse();
            }
        }
        if (youzhu4.localScale.y < 2f)
        {
            youzhu4.localScale = new Vector3(youzhu4.localScale.x, youzhu4.localScale.y + speed10 * 1f * 0.5f * Time.deltaTime, youzhu4.localScale.z);
            youzhu3.localScale = new Vector3(youzhu3.localScale.x, youzhu3.localScale.y - speed10 * 1f * 0.5f * Time.deltaTime, youzhu3.localScale.z);
        }
    }

    #endregion
    /// <summary>
    /// While paused, Update does nothing, so the scales freeze in place. On resume the message is
    /// cleared and, if DDBK is still set, its message is shown again.
    /// </summary>
    public void Pause()
    {
        IsPause = !IsPause;
        textPause.text = IsPause ? strLanguage2 : strLanguage1;
        if (IsPause)
        {
            TiShiCtrl.instance.TiShiMessageSet(strLanguage3);
        }
        else
        {
            TiShiCtrl.instance.SetGmeMessageFalse();
            if (DDBK)
            {
                TiShiCtrl.instance.TiShiMessageSet(strLanguage4);
            }
        }
    }
    #region 方法
    public void ReNew()
    {
        // Reloads the active scene by name, so Start runs again and re-reads the starting scales.
        SceneManager.LoadScene(SceneManager.GetActiveScene().name);
    }
    #endregion
    #region 开关方法

    #endregion
    #region 语言方法
    /// <summary>
    /// Must run after Lab3D.currentSceneName is set; Update and Pause later read the four
    /// strLanguage fields it fills.
    /// </summary>
    public void ChangeLanguage()
    {
        Lab3D.LoadLanguages(Lab3D.currentSceneName);
        strLanguage1 = Lab3D.languagesDic["suspend"];
        strLanguage2 = Lab3D.languagesDic["reset"];
        strLanguage3 = Lab3D.languagesDic["notTransportState"];
        strLanguage4 = Lab3D.languagesDic["sparePartsSlidersExist"];
        textBtnOpenOff.text = Lab3D.languagesDic["openDoorClosure"];
        textBtnReset.text = Lab3D.languagesDic["reload"];
        textPause.text = strLanguage1;
    }
    #endregion
}
