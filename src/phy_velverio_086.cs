/*
 * Simulates a heating demonstration in a Unity scene. buttonclick tweens the lid (denggai) along a
 * path, and when that tween completes the match (gmeHuoChai) is moved to a fixed point; once it
 * arrives, Update shows huomiao and sets huo. Each frame Update turns IsDR, huo and the trigger
 * contact IsCon into the isreshui/islenshui flags, then shrinks gutidian and cross-fades alpha
 * between the linghua and shenghua materials. The trigger callbacks maintain IsCon, Start writes
 * camera and scene settings into the static Lab3D state before loading language strings, and Again
 * reloads the scene.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.SceneManagement;
using DG.Tweening;
using UnityEngine.Networking;
using System.Linq.Expressions;
using System.Runtime.CompilerServices;

public partial class phy_velverio_086 : MonoBehaviour
{
    #region variables declaration
    #region class public variables
    public int SS;
    public GameObject shenghua2;
    public GameObject linghua2;
    public GameObject shenghua;
    public GameObject linghua;
    public GameObject gutidian;
    public GameObject huomiao;
    public GameObject denggai;
    public GameObject gmeHuoChai;
    #endregion

    #region class private variables
    private bool IsDR;
    private bool HasS;
    public bool isreshui;
    public bool islenshui;
    private bool huo;
    private bool IsCon;
    private float scalexz;
    private float scaley;
    private Color yssh, yssh2, yslh, yslh2;
    private bool IsVelverioShi;
    #endregion

    #region class variables declared as public only to local language switching. Not supposed to be explicitly accessed in other scripts.
    public Text textBtnDR;
    public Text textBtnReset;
    #endregion

    #region local variable declaration
    private string strWords1;
    private string strWords2;
    #endregion

    #endregion

    [MethodImpl(MethodImplOptions.NoInlining)]
    void Start()
    {
        // Queue 3500 is later than Unity's default transparent queue (3000), so these four fading
        // materials are drawn after the scene's other transparent objects.
        shenghua.GetComponent<Renderer>().material.renderQueue = 3500;
        shenghua2.GetComponent<Renderer>().material.renderQueue = 3500;
        linghua.GetComponent<Renderer>().material.renderQueue = 3500;
        linghua2.GetComponent<Renderer>().material.renderQueue = 3500;
        // Both start false, so Update cannot enter the heating branch until the lid has opened and
        // the match has reached its target.
        huo = false;
        IsDR = false;
        // The match's starting position, restored by buttonclick, buttonclick2 and dianran1 before
        // each move.
        Pos0 = gmeHuoChai.transform.position;
        Lab3D.labScene.initCameraPosition1 = new Vector3(0.07f, 0.29f, -0.58f);
        Lab3D.labScene.initLookAtPosition1 = new Vector3(0.07f, 0.25f, 0.0f);
        Lab3D.labScene.initfieldOfView1 = Lab3D.labScene.initFieldOfView1Value;
        // Each channel is 80/255 ≈ 0.314, a mid grey; the float cast keeps the division from being
        // done on integers, which would give 0.
        Lab3D.labScene.backGroundColor1 = new Color((float)80 / 255, (float)80 / 255, (float)80 / 255, 1.0f);
        Lab3D.currentSceneName = "phy_velverio_086";
        Lab3D.currentSceneTitleName = Lab3D.scenesDic["phy_velverio_086"];
        Lab3D.currentSceneNotesName = "items/初-单项路_compress.unity3d";
        Lab3D.titleNamePY = "velverio_danxianlu";
        Lab3D.labScene.iniTCamrea(GameObject.Find("VrBase_0").GetComponent<Camera>(), 1);
        // Must run after the assignment to Lab3D.currentSceneName above, because ChangeLanguage
        // loads its strings by that name.
        ChangeLanguage();
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    void Update()
    {
        // Heating needs three things at once: the lamp opened (IsDR), the flame lit (huo) and the
        // trigger contact with "1dearesterisdhdf2" (IsCon). Closing the lamp switches to cooling
        // unless IsVelverioShi is still true.
        if (IsDR)
        {
            if (IsCon && huo)
            {
                IsVelverioShi = false;
                isreshui = true;
                islenshui = false;
            }
        }
        else if (!IsVelverioShi)
        {
            isreshui = false;
            islenshui = true;
        }

        // Uses the same point that dianran1 tweens the match to, so the match counts as arrived
        // only at the end of that tween. The inactive match keeps its position, so this test stays
        // true every frame until a button moves it back to Pos0.
        if (Vector3.Distance(gmeHuoChai.transform.position, new Vector3(0.03f, 0.1092f, -0.0269f)) < 0.0001)
        {
            huomiao.SetActive(true);
            gmeHuoChai.SetActive(false);
            huo = true;
        }

        Color color;
        if (isreshui)
        {
            // Marks that heating has happened at least once; the cooling branch below does nothing
            // until this is set.
            HasS = true;
            if (gutidian.transform.localScale.x > 0)
            {
                // Shrinks by 0.0005 units per second, so a scale of 0.01 reaches 0 after 20 s.
                // scalexz and scaley are fields, so an axis that is already 0 reuses its last
                // stored value.
                scalexz = gutidian.transform.localScale.x - 0.00049999997f * Time.deltaTime;
                if (scalexz <= 0)
                {
                    scalexz = 0;
                }
            }
            if (gutidian.transform.localScale.y > 0)
            {
                scaley = gutidian.transform.localScale.y - 0.00049999997f * Time.deltaTime;
                if (scaley <= 0)
                {
                    scaley = 0;
                }
            }
            // x and z share scalexz, so the shrink uses only the x size and assumes x and z start
            // equal.
            gutidian.transform.localScale = new Vector3(scalexz, scaley, scalexz);

            // At 0.125 alpha per second, a full fade from 1 to 0 takes 8 s. The linghua pair fades
            // out while the shenghua pair fades in, each clamped to the range 0 to 1.
            if (linghua.GetComponent<Renderer>().material.color.a > 0)
            {
                color = linghua.GetComponent<Renderer>().material.color;
                color.a -= 0.125f * Time.deltaTime;
                if (color.a < 0)
                {
                    color.a = 0f;
                }
                linghua.GetComponent<Renderer>().material.color = color;
            }
            if (shenghua.GetComponent<Renderer>().material.color.a < 1)
            {
                color = shenghua.GetComponent<Renderer>().material.color;
                color.a += 0.125f * Time.deltaTime;
                if (color.a >= 1)
                {
                    color.a = 1f;
                }
                shenghua.GetComponent<Renderer>().material.color = color;
            }
            if (linghua2.GetComponent<Renderer>().material.color.a > 0)
            {
                color = linghua2.GetComponent<Renderer>().material.color;
                color.a -= 0.125f * Time.deltaTime;
                if (color.a < 0)
                {
                    color.a = 0f;
                }
                linghua2.GetComponent<Renderer>().material.color = color;
            }
            if (shenghua2.GetComponent<Renderer>().material.color.a < 1)
            {
                color = shenghua2.GetComponent<Renderer>().material.color;
                color.a += 0.125f * Time.deltaTime;
                if (color.a >= 1)
                {
                    color.a = 1f;
                }
                shenghua2.GetComponent<Renderer>().material.color = color;
            }
        }
        else if (islenshui)
        {
            if (HasS)
            {
                // Runs the heating fade in reverse at the same rate; gutidian is not grown back.
                float a = 0.125f;
                if (linghua.GetComponent<Renderer>().material.color.a < 1)
                {
                    color = linghua.GetComponent<Renderer>().material.color;
                    color.a += a * Time.deltaTime;
                    if (color.a > 1)
                    {
                        color.a = 1f;
                    }
                    linghua.GetComponent<Renderer>().material.color = color;
                }
                if (shenghua.GetComponent<Renderer>().material.color.a > 0)
                {
                    color = shenghua.GetComponent<Renderer>().material.color;
                    color.a -= a * Time.deltaTime;
                    if (color.a <= 0)
                    {
                        color.a = 0f;
                    }
                    shenghua.GetComponent<Renderer>().material.color = color;
                }
                if (linghua2.GetComponent<Renderer>().material.color.a < 1)
                {
                    color = linghua2.GetComponent<Renderer>().material.color;
                    color.a += a * Time.deltaTime;
                    if (color.a > 1)
                    {
                        color.a = 1f;
                    }
                    linghua2.GetComponent<Renderer>().material.color = color;
                }
                if (shenghua2.GetComponent<Renderer>().material.color.a > 0)
                {
                    color = shenghua2.GetComponent<Renderer>().material.color;
                    color.a -= a * Time.deltaTime;
                    if (color.a <= 0)
                    {
                        color.a = 0f;
                    }
                    shenghua2.GetComponent<Renderer>().material.color = color;
                }
            }
        }
    }


    #region pri energized function
    [MethodImpl(MethodImplOptions.NoInlining)]
    void OnTriggerEnter(Collider other)
    {
        // Entering counts only while the flame is lit. OnTriggerStay does not check huo, so
        // contact is still recorded on a later frame of an ongoing overlap.
        if (huo)
        {
            if (other.name == "1dearesterisdhdf2")
            {
                IsCon = true;
            }
        }
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    void OnTriggerStay(Collider other)
    {
        if (other.name == "1dearesterisdhdf2")
        {
            IsCon = true;
        }
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    void OnTriggerExit(Collider other)
    {
        if (other.name == "1dearesterisdhdf2")
        {
            // Switches to cooling only if contact had been recorded. With IsCon false, Update's
            // heating branch cannot turn isreshui back on.
            if (IsCon)
            {
                IsCon = false;
                isreshui = false;
                islenshui = true;
            }


        }
    }
    #endregion

    #region btn function
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void buttonclick()
    {
        // When the lamp is already open, a click hides the match and closes the lamp in 0.5 s.
        // When it is closed, the lid opens over 1 s. Both moves follow the same "shunshizheng"
        // path; on completion the opening lights the match (dianran1), the closing puts it out (dianran2).
        if (IsDR)
        {
            // Hides the match and returns it to its start position before the lid moves, so the
            // arrival test in Update goes false.
            gmeHuoChai.transform.position = Pos0;
            gmeHuoChai.SetActive(false);
            // iTween calls the method named by "oncomplete" on oncompletetarget by name, so
            // renaming dianran2 or dianran1 silently breaks the chain.
            iTween.MoveTo(denggai, iTween.Hash("path", iTweenPath.GetPath("shunshizheng"), "time", 0.5f, "oncomplete", "dianran2", "oncompletetarget", this.gameObject));
            IsDR = false;
            // The label toggles between the two strings that ChangeLanguage loaded.
            textBtnDR.text = strWords1;
        }
        else
        {
            iTween.MoveTo(denggai, iTween.Hash("path", iTweenPath.GetPath("shunshizheng"), "time", 1, "oncomplete", "dianran1", "oncompletetarget", this.gameObject));
            IsDR = true;
            textBtnDR.text = strWords2;
        }

    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    void dianran1()
    {
        // Reactivates the match and resets it before the tween, so each lighting starts from Pos0
        // and ends exactly on the point Update checks; the two vectors must stay identical.
        gmeHuoChai.SetActive(true);
        gmeHuoChai.transform.position = Pos0;
        iTween.MoveTo(gmeHuoChai, new Vector3(0.03f, 0.1092f, -0.0269f), 1f);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void buttonclick2()
    {
        // A close-only variant of buttonclick: it does nothing when the lid is closed and leaves
        // textBtnDR unchanged.
        if (IsDR)
        {
            gmeHuoChai.transform.position = Pos0;
            gmeHuoChai.SetActive(false);
            iTween.MoveTo(denggai, iTween.Hash("path", iTweenPath.GetPath("shunshizheng"), "time", 0.5f, "oncomplete", "dianran2", "oncompletetarget", this.gameObject));
            IsDR = false;
        }
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    void dianran2()
    {
        // Clears the flame, which blocks heating in Update, then moves the lid along the "shunshi"
        // path over 2 s with no completion callback.
        huo = false;
        huomiao.SetActive(false);
        iTween.MoveTo(denggai, iTween.Hash("path", iTweenPath.GetPath("shunshi"), "time",2));
    }

    #region (UI element click functions) button restart function
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void Again()
    {
        // Lab3D.labObjs is reached through the class, so it is static and outlives the scene load;
        // it is cleared before the reload.
        Lab3D.labObjs.Clear();
        var currentScene = SceneManager.GetActiveScene();
        SceneManager.LoadScene(currentScene.name);
        
    }
    #endregion

    #region (UI element click functions) button language change function
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void ChangeLanguage()
    {
        Lab3D.LoadLanguages(Lab3D.currentSceneName);
        // The label text is looked up by the scene's title (via scenesDic), so that title must be
        // a key in languagesDic, as must the two fixed keys below.
        strWords1 = Lab3D.languagesDic[Lab3D.scenesDic[Lab3D.currentSceneName]];
        strWords2 = Lab3D.languagesDic["发光指示"];
        textBtnDR.text = strWords1;
        textBtnReset.text = Lab3D.languagesDic["复原"];
    }
    #endregion

    [MethodImpl(MethodImplOptions.NoInlining)]
    IEnumerator ChangeViewPos()
    {
        int i = 0;
        while (i < 1)
        {
            yield return new WaitForSeconds(0.1f);
            i = 1;
        }
    }
    #endregion
}
