/*
 * Animates four transforms along y, frame by frame. While scriptOpenOff reports open and the world
 * rotation's euler z is below 1, youzhu1 and youzhu4 shrink and youzhu2 and youzhu3 grow by
 * matching amounts; otherwise Lo reverses the motion at the same rate. When youzhu1 falls to 0.6,
 * DDBK is raised: this pins the KaiGuan scrollbar at 0, forces a fixed local rotation, hides
 * Z_Light and lets only Lo run until youzhu1 exceeds 1.5. All motion stops while IsPause is set.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class reliangyudianliudeguanxi : MonoBehaviour
{
    /// <summary>
    /// Public, but Start overwrites any earlier value with 1; it feeds the rate factor (1 -
    /// R_H/50)*1.159 + 0.174 used on both the shrink and restore paths.
    /// </summary>
    public float R_H;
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
    /// Once true, Update skips the shrink path and only restores through Lo, until youzhu1 passes
    /// 1.5.
    /// </summary>
    public bool DDBK;
    public Scrollbar KaiGuan;
    //*******************关灯光
    public GameObject Z_Light;
    //***暂停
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
        Lab3D.labScene.initCameraPosition1 = new Vector3(-0f, 0.45f, -0.8f);
        Lab3D.labScene.initLookAtPosition1 = new Vector3(-0f, 0.3f, 0f);
        Lab3D.labScene.initfieldOfView1 = Lab3D.labScene.initFieldOfView1Value;
        Lab3D.labScene.backGroundColor1 = new Color(0.3137255f, 0.3137255f, 0.3137255f, 1f);
        // Must be set before ChangeLanguage runs, because that method loads the language table for
        // Lab3D.currentSceneName.
        Lab3D.currentSceneName = "h10_k12_hdcsc";
        Lab3D.currentSceneTitleName = "_电流产生磁场与电压有关";
        Lab3D.currentSceneNotesName = "教师电源";
        Lab3D.titleNamePY = "_dian liu chan sheng ci chang yu dian ya you guan";
        Lab3D.labScene.iniTCamrea(GameObject.Find("[CameraRig]/Camera (eye)").GetComponent<Camera>(), 1);
        this.ChangeLanguage();
        // Assigned after ChangeLanguage, so any value given to this public field before Start is
        // replaced.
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
                // The open check comes first, so when closed, Lo restores the transforms whatever
                // the rotation is.
                if (scriptOpenOff.IsOpen == false)
                {
                    Lo();
                }
                else
                {
                    Quaternion SubRotation = base.transform.rotation;
                    // Unity reports euler z in 0..360, so only angles from 0 up to 1 degree pass;
                    // a slight negative tilt reads near 360 and goes to Lo.
                    if (SubRotation.eulerAngles.z < 1)
                    {
                        // With R_H = 1 the factor is 0.98*1.159 + 0.174 = 1.30982, so youzhu1
                        // loses about speed5*1.31 per second and youzhu2 gains the same; at 0.6 or
                        // below, DDBK is raised instead.
                        if (youzhu1.localScale.y > 0.6f)
                        {
                            youzhu1.localScale = new Vector3(youzhu1.localScale.x, youzhu1.localScale.y - speed5 * (((1 - R_H / 50) * 1.159f + 0.174f)) * Time.deltaTime, youzhu1.localScale.z);
                            youzhu2.localScale = new Vector3(youzhu2.localScale.x, youzhu2.localScale.y + speed5 * (((1 - R_H / 50) * 1.159f + 0.174f)) * Time.deltaTime, youzhu2.localScale.z);
                        }
                        else
                        {
                            DDBK = true;
                            TiShiCtrl.instance.TiShiMessageSet(strLanguage4);
                        }
                        // This pair moves regardless of the youzhu1 check and stops once youzhu4
                        // is at or below 1.4.
                        if (youzhu4.localScale.y > 1.4f)
                        {
                            youzhu4.localScale = new Vector3(youzhu4.localScale.x, youzhu4.localScale.y - speed10 * (((1 - R_H / 50) * 1.159f + 0.174f)) * Time.deltaTime, youzhu4.localScale.z);
                            youzhu3.localScale = new Vector3(youzhu3.localScale.x, youzhu3.localScale.y + speed10 * (((1 - R_H / 50) * 1.159f + 0.174f)) * Time.deltaTime, youzhu3.localScale.z);
                        }
                    }
                    else
                    {
                        Lo();
                    }
                }
            }
        }
    }
    #region 方法
    /// <summary>
    /// Restores at the same factor as the shrink path; each pair stops once youzhu1 or youzhu4
    /// reaches 2. Between the 0.6 trigger and the release above 1.5 lies a gap of 0.9; at speed5 =
    /// 1 and R_H = 1 that takes about 0.9/1.31 = 0.69 seconds.
    /// </summary>
    public void Lo()
    {
        #region 子功能
        if (youzhu1.localScale.y < 2f)
        {
            youzhu1.localScale = new Vector3(youzhu1.localScale.x, youzhu1.localScale.y + speed5 * (((1 - R_H / 50) * 1.159f + 0.174f)) * Time.deltaTime, youzhu1.localScale.z);
            youzhu2.localScale = new Vector3(youzhu2.localScale.x, youzhu2.localScale.y - speed5 * (((1 - R_H / 50) * 1.159f + 0.174f)) * Time.deltaTime, youzhu2.localScale.z);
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
            youzhu4.localScale = new Vector3(youzhu4.localScale.x, youzhu4.localScale.y + speed10 * (((1 - R_H / 50) * 1.159f + 0.174f)) * Time.deltaTime, youzhu4.localScale.z);
            youzhu3.localScale = new Vector3(youzhu3.localScale.x, youzhu3.localScale.y - speed10 * (((1 - R_H / 50) * 1.159f + 0.174f)) * Time.deltaTime, youzhu3.localScale.z);
        }
        #endregion
    }
    #endregion
    #region 方法
    /// <summary>
    /// While paused, Update does nothing, so the scales freeze. Resuming clears the message without
    /// showing the DDBK message again, even if DDBK is still set.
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
        }
    }
    public void ReNew()
    {
        // labObjs is reached through the type, so it is static and would keep this run's entries
        // across the scene load unless emptied first.
        Lab3D.labObjs.Clear();
        Scene scene = SceneManager.GetActiveScene();
        SceneManager.LoadScene(scene.name);
    }
    #endregion
    #region 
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
