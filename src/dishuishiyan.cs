/*
 * Runs a drip demo scene. Each frame, the height of mbgd follows slider sd, and its position
 * relative to the surface marker gmeYeMianPos decides three things: which tips and labels show,
 * how the arrow pair is scaled, and whether the height label is flipped. While mbgd is below that
 * marker, the drip particles emit at sliderTime's rate, gmeWater shrinks, and timed messages go
 * out through TiShiCtrl. ShowText toggles the annotations, ChangeLanguage fills every text from
 * Lab3D.languagesDic, and click reloads the scene. Start must run before Update because it caches
 * the emission module, the TextMesh and the offset.
 */
using DG.Tweening;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class dishuishiyan : MonoBehaviour
{
    public Transform mbgd;
    public Slider sd;
    public GameObject ds;
    public Transform shui;
    public Transform panshui;
    /// <summary>
    /// Cached in Start from the first child of ds; setting rateOverTime on this module changes that
    /// particle system's emission.
    /// </summary>
    private ParticleSystem.EmissionModule emissionModule_DiShui;
    public GameObject gmeYeMianPos;
    /// <summary>
    /// Vertical gap between List3Dtext[5] and the surface marker, measured once in Start, so that
    /// label keeps the same gap as it follows the marker.
    /// </summary>
    float offest=0;

    /// <summary>
    /// Number of timed messages already sent; the next one fires when timeAll passes timeCount *
    /// 60.
    /// </summary>
    float timeCount=0;
    bool IsShow = false;
    public Text textExample;

    public GameObject gmeTextH;
    TextMesh textmesh_h;
    public GameObject gmeJianTouUp;
    public GameObject gmeJianTouDown;

    public GameObject TextAdd;
    public GameObject TextDele;

    public GameObject gmeTips1;
    public GameObject gmeTips2;

    public List<GameObject> List3Dtext = new List<GameObject>();

    public bool isStart = false;
    public Slider sliderTime;
    public GameObject gmeWater;

    public GameObject gmeTextMessage;

    /// <summary>
    /// Grows by deltaTime * sliderTime.value * 2 while dripping; with the slider at 30 that is 60
    /// per second, so about one message per second.
    /// </summary>
    public float timeAll=0;

    public Text txtSpeedDiShui;
    public Text txtHeight;
    public Text txtBtnReset;
    public Text txtTip1;
    public Text txtTip2;

    [MethodImpl(MethodImplOptions.NoInlining)]
    void Start()
    {
        emissionModule_DiShui = ds.transform.GetChild(0).GetComponent<ParticleSystem>().emission;

        // List3Dtext needs at least eight entries, since indices 1, 5 and 7 are used here and in
        // Update.
        offest = List3Dtext[5].transform.position.y - gmeYeMianPos.transform.position.y;

        // The camera fields are set before iniTCamrea below, which receives the main camera.
        Lab3D.labScene.initCameraPosition1 = new Vector3(0, 0.18f, -0.5f);
        Lab3D.labScene.initLookAtPosition1 = new Vector3(0, 0.15f, 0);
        Lab3D.labScene.initfieldOfView1 = Lab3D.labScene.initFieldOfView1Value;
        Lab3D.labScene.backGroundColor1 = new Color(0.19607843f, 0.19607843f, 0.19607843f, 1);

        Lab3D.currentSceneName = "DishuiShiyan";
        Lab3D.currentSceneTitleName = "Gefäßsystem";
        Lab3D.currentSceneNotesName = "Notizen";
        Lab3D.titleNamePY = "Gefäßsystem";

        Lab3D.labScene.iniTCamrea(GameObject.Find("Main Camera").GetComponent<Camera>(), 1);

        textmesh_h = gmeTextH.GetComponent<TextMesh>();

        ((gmeJianTouUp.transform.GetChild(0).GetComponent<MeshRenderer>()).material).renderQueue = 3500;
        ((gmeJianTouDown.transform.GetChild(0).GetComponent<MeshRenderer>()).material).renderQueue = 3500;
        ((List3Dtext[1].transform.Find("西")).GetComponent<MeshRenderer>()).material.renderQueue = 3500;
        ((List3Dtext[7]).GetComponent<MeshRenderer>()).material.renderQueue = 3500;
        ((gmeTextH.GetComponent<MeshRenderer>()).material).renderQueue = 3500;


        // Fills strWord1 to strWord4, which ShowText and Update read later.
        ChangeLanguage();



    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    void Update()
    {
        // Size multiplier for the 3D labels: 3 while CameraMain_S.IsChange is set, otherwise 1.
        if (CameraMain_S.IsChange)
        {
            value = 3f;
        }
        else
        {
            value = 1f;
        }

        if (IsShow)
        {
            if (mbgd.transform.position.y > gmeYeMianPos.transform.position.y)
            {
                gmeTips1.SetActive(true);
                gmeTips2.SetActive(false);
                TextDele.SetActive(true);
                TextAdd.SetActive(false);
            }
            else
            {
                gmeTips1.SetActive(false);
                gmeTips2.SetActive(true);
                TextDele.SetActive(false);
                TextAdd.SetActive(true);
            }
        }
        else
        {
            gmeTips1.SetActive(IsShow);
            gmeTips2.SetActive(IsShow);
            TextDele.SetActive(IsShow);
            TextAdd.SetActive(IsShow);
        }

        // The slider value is used directly as a world y coordinate.
        mbgd.transform.position = new Vector3(mbgd.transform.position.x, sd.value, mbgd.transform.position.z);

        // Keeps the height label midway between the two arrows.
        gmeTextH.transform.position = new Vector3(gmeTextH.transform.position.x, (gmeJianTouDown.transform.position.y + gmeJianTouUp.transform.position.y) / 2, gmeTextH.transform.position.z);

        List3Dtext[7].transform.position = new Vector3(List3Dtext[7].transform.position.x, gmeYeMianPos.transform.position.y, List3Dtext[7].transform.position.z);

        gmeJianTouDown.transform.position = new Vector3(gmeJianTouDown.transform.position.x, gmeYeMianPos.transform.position.y, gmeJianTouDown.transform.position.z);

        List3Dtext[5].transform.position = new Vector3(List3Dtext[5].transform.position.x, gmeYeMianPos.transform.position.y + offest, List3Dtext[5].transform.position.z);

        // Arrow size is 100 times the height difference: a difference of 0.02 gives scale 2, and a
        // negative difference gives a negative, mirrored scale.
        gmeJianTouUp.transform.localScale = new Vector3(100 * (mbgd.transform.position.y - gmeYeMianPos.transform.position.y), 100 * (mbgd.transform.position.y - gmeYeMianPos.transform.position.y), gmeJianTouUp.transform.localScale.z);
        gmeJianTouDown.transform.localScale = gmeJianTouUp.transform.localScale;

        // The sign of characterSize follows the height difference, so the text mirrors along with
        // the arrows.
        if ((mbgd.transform.position.y - gmeYeMianPos.transform.position.y) > 0)
        {
            textmesh_h.characterSize = 0.001f * value;
        }
        else
        {
            textmesh_h.characterSize = -0.001f * value;
        }

        List3Dtext[1].transform.localScale = new Vector3(value, value, List3Dtext[1].transform.localScale.z);
        List3Dtext[5].transform.localScale = new Vector3(value, value, List3Dtext[5].transform.localScale.z);

        // isStart is recomputed every frame from these positions alone.
        if (mbgd.transform.position.y < gmeYeMianPos.transform.position.y)
        {
            isStart = true;
            // A 180 degree roll together with the negative character size keeps the label readable
            // below the marker.
            gmeTextH.transform.localEulerAngles = new Vector3(0, 0, 180);
        }
        else
        {
            isStart = false;
            gmeTextH.transform.localEulerAngles = Vector3.zero;
        }

        if (isStart)
        {
            ds.SetActive(true);
            gmeTextMessage.SetActive(true);

            emissionModule_DiShui.rateOverTime = sliderTime.value;

            // Y scale drops by sliderTime.value / 400 per second; a slider value of 40 takes off
            // 0.1 per second.
            gmeWater.transform.localScale -= new Vector3(0, Time.deltaTime * sliderTime.value / 400, 0);

            timeAll += Time.deltaTime * sliderTime.value * 2;

            // With timeCount at 0, the first frame that adds any time sends strWord3. After that,
            // messages fire past 60, 120 and so on, each prefixed with the count.
            if (timeAll > timeCount * 60)
            {
                if (timeCount == 0)
                {
                    TiShiCtrl.instance.TiShiMessageSet(strWord3);

                }
                else
                {

                    TiShiCtrl.instance.TiShiMessageSet(timeCount + strWord4);
                }

                timeCount++;
            }

            if (gmeWater.transform.localScale.y <= 0.01f)
            {

                // Below 0.01, every axis is pulled toward zero by 0.02 per frame until the scale
                // equals zero exactly, and then the water and drip are hidden.
                gmeWater.transform.localScale = Vector3.MoveTowards(gmeWater.transform.localScale, Vector3.zero, 0.02f);

                if (gmeWater.transform.localScale == Vector3.zero)
                {
                    gmeWater.SetActive(false);
                    ds.SetActive(false);
                    isStart = false;
                }
            }
        }
        else
        {
            ds.SetActive(false);
            gmeTextMessage.SetActive(false);
        }



    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void click()
    {
        // Reloading the active scene rebuilds this component, which clears timeAll, timeCount and
        // the water scale.
        SceneManager.LoadScene((SceneManager.GetActiveScene().name));
    }


    [MethodImpl(MethodImplOptions.NoInlining)]
    public void ShowText()
    {
        // Flips the visibility of every annotation at once. Update then refines which tip and
        // which text are active while IsShow is true.
        IsShow = !IsShow;

        gmeJianTouUp.SetActive(IsShow);
        gmeJianTouDown.SetActive(IsShow);
        gmeTips1.SetActive(IsShow);
        gmeTips2.SetActive(IsShow);
        gmeTextH.SetActive(IsShow);

        // The button caption switches between the two loaded strings to match the new state.
        textExample.text = (IsShow) ? strWord2 : strWord1;

        for (int i = 0; i < List3Dtext.Count; i++)
        {
            List3Dtext[i].SetActive(IsShow);
        }

    }

    string strWord1;
    string strWord2;

    string strWord3;
    string strWord4;

    float value = 0;

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void ChangeLanguage()
    {

        // Loads the current scene's strings, which must happen before any lookup below.
        Lab3D.LoadLanguages(Lab3D.currentSceneName);


        txtSpeedDiShui.text = Lab3D.languagesDic["sudu"];
        txtHeight.text = Lab3D.languagesDic["gaodu"];
        txtBtnReset.text = Lab3D.languagesDic["chongxinkaishi"];

        strWord1 = Lab3D.languagesDic["Liebiaobao"];
        strWord2 = Lab3D.languagesDic["Liebiaobao1"];

        // Resets the caption to the hidden-state text, whatever IsShow currently is.
        textExample.text = strWord1;

        strWord3 = Lab3D.languagesDic["QTsbwzdy"];
        strWord4 = Lab3D.languagesDic["ms1"];

        txtTip1.text = Lab3D.languagesDic["cunshuimanyi"];
        txtTip2.text = Lab3D.languagesDic["guanlipaiye"];




    }
}
