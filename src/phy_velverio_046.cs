/*
 * Runs one Unity scene that records the start positions of eight transforms, sets the camera and
 * scene info in Lab3D, collects the xiaocizheng046 component from each of c1–c7 and loads the
 * localized button labels. PutInGmeCiTie shows or hides c and copies that state into every
 * collected component's ischanged flag, which their FixedUpdate uses to turn their needles.
 * ShowLineCtrl toggles gmeLine, which is only let on while c is put in. buttonclick restores the
 * recorded positions, and OnDestroy puts matForLine back to a fixed colour.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using vJiGl01UUJfXfNWas3;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public partial class phy_velverio_046 : MonoBehaviour
{
    public Transform c;
    public Transform c1;
    public Transform c2;
    public Transform c3;
    public Transform c4;
    public Transform c5;
    public Transform c6;
    public Transform c7;

    bool IsPutIn;
    bool IsShowLine;

    public Text PutInBtnText;
    public Text LineBtnText;

    public GameObject gmeLine;
    List<xiaocizheng046> ListCiZhengCtrl = new List<xiaocizheng046>();

    public Material matForLine;
    public Text textBtnReset;
    string strLanguage1;
    string strLanguage2;
    string strLanguage3;
    string strLanguage4;
    // Use this for initialization
    void Start()
    {
        // Starting positions are kept so buttonclick can move everything back.
        ys = c.position;

        if (c1) { ys1 = c1.position;}
        if (c2) { ys2 = c2.position; }
        if (c3) { ys3 = c3.position; }
        if (c1) { ys4 = c4.position; }
        if (c2) { ys5 = c5.position; }
        if (c3) { ys6 = c6.position; }
        if (c1) { ys7 = c7.position; }

        // These camera values are set before iniTCamrea is called below.
        Lab3D.labScene.initCameraPosition1 = new Vector3(-0f,0.45f, -0.8f); 
        Lab3D.labScene.initLookAtPosition1 = new Vector3(-0f, 0.45f-0.2f, 0f);    
        Lab3D.labScene.initfieldOfView1 = Lab3D.labScene.initFieldOfView1Value;
        Lab3D.labScene.backGroundColor1 = new Color(80f / 255f, 80f / 255f, 80f / 255f, 1);
        Lab3D.currentSceneName = "phy_velverio_046";
        Lab3D.currentSceneTitleName = DyyVDbaRvM1YfIq9il.KX0HrYNeb(42462);
        Lab3D.currentSceneNotesName = DyyVDbaRvM1YfIq9il.KX0HrYNeb(42484);
        Lab3D.titleNamePY = DyyVDbaRvM1YfIq9il.KX0HrYNeb(42570);

        Lab3D.labScene.iniTCamrea(GameObject.Find(DyyVDbaRvM1YfIq9il.KX0HrYNeb(570)).GetComponent<Camera>(),1);

        ListCiZhengCtrl.Add(c1.GetComponent<xiaocizheng046>());
        ListCiZhengCtrl.Add(c2.GetComponent<xiaocizheng046>());
        ListCiZhengCtrl.Add(c3.GetComponent<xiaocizheng046>());
        ListCiZhengCtrl.Add(c4.GetComponent<xiaocizheng046>());
        ListCiZhengCtrl.Add(c5.GetComponent<xiaocizheng046>());
        ListCiZhengCtrl.Add(c6.GetComponent<xiaocizheng046>());
        ListCiZhengCtrl.Add(c7.GetComponent<xiaocizheng046>());
        // Vec_C is where c is placed every time it is put in or taken out.
        Vec_C = c.transform.position;
        // Sets the labels to the "not put in" and "line hidden" texts, which match the false start
        // values of IsPutIn and IsShowLine.
        ChangeLanguage();
    }

    public void buttonclick() 
    {
        c1.position = ys1;
        c2.position = ys2;
        c3.position = ys3;
        c4.position = ys4;
        c5.position = ys5;
        c6.position = ys6;
        c7.position = ys7;
        c.position = ys;
    }

    public void PutInGmeCiTie()
    {
        // Example: on the first click IsPutIn becomes true, the label shows strLanguage2, c is
        // shown at Vec_C, and all seven components get ischanged = true.
        IsPutIn = !IsPutIn;
        PutInBtnText.text = IsPutIn? strLanguage2 : strLanguage1;

        c.gameObject.SetActive(IsPutIn);
        c.transform.position = Vec_C;
        Lab3D.UpdatePlayerAndPlayerControl();
        for (int i = 0; i < ListCiZhengCtrl.Count; i++)
        {
            // True makes each component align its needle with the circle through c's dots; false
            // turns it back to 0.
            ListCiZhengCtrl[i].ischanged = IsPutIn;
        }

        // Taking c out while the line is visible goes through ShowLineCtrl, which hides gmeLine
        // and also clears IsShowLine, so the check below is then skipped.
        if (!IsPutIn)
        {
            if (gmeLine.activeSelf)
            {
                ShowLineCtrl();
            }
        }

        // If the line was asked for while c was absent, IsShowLine is true but gmeLine is off; now
        // that IsPutIn is true, ShowLineCtrl turns gmeLine on.
        if (IsShowLine && !gmeLine.activeSelf)
        {
            ShowLineCtrl();
        }
    }

    public void ShowLineCtrl()
    {
        // IsShowLine flips on every call, but gmeLine can only be turned on while c is put in;
        // otherwise it is forced off.
        IsShowLine = !IsShowLine;
        if (IsPutIn)
        {
            gmeLine.SetActive(!gmeLine.activeSelf);
        }
        else
        {
            gmeLine.SetActive(false);

        }

        // The line object follows c's current position and gets a fixed orientation.
        gmeLine.transform.position = c.transform.position;
        gmeLine.transform.localEulerAngles = new Vector3(0f, 90, 180);
        LineBtnText.text = IsShowLine? strLanguage4: strLanguage3;
        Lab3D.UpdatePlayerAndPlayerControl();
    }
    public void ResetScene() 
    {
        // Reloading the active scene resets all state, flags and positions included.
        SceneManager.LoadScene(SceneManager.GetActiveScene().name);
    }

    public void ChangeLanguage()
    {
        // The dictionary for this scene must be loaded before the lookups below.
        Lab3D.LoadLanguages(Lab3D.currentSceneName);
        textBtnReset.text = Lab3D.languagesDic[DyyVDbaRvM1YfIq9il.KX0HrYNeb(33746)];
        strLanguage1 = Lab3D.languagesDic[DyyVDbaRvM1YfIq9il.KX0HrYNeb(42584)];
        strLanguage2 = Lab3D.languagesDic[DyyVDbaRvM1YfIq9il.KX0HrYNeb(42596)];
        PutInBtnText.text = strLanguage1;
        strLanguage3 = Lab3D.languagesDic[DyyVDbaRvM1YfIq9il.KX0HrYNeb(42608)];
        strLanguage4 = Lab3D.languagesDic[DyyVDbaRvM1YfIq9il.KX0HrYNeb(42622)];
        LineBtnText.text = strLanguage3;
    }

    private void OnDestroy()
    {
        // On destroy, matForLine gets a fixed colour and a shader keyword turned off.
        matForLine.color = new Color(65f/255f, 90f/255f, 216f/255f, 1);
        matForLine.DisableKeyword(DyyVDbaRvM1YfIq9il.KX0HrYNeb(37968));
    }

    IEnumerator ChangeViewPos()
    {
        yield return new WaitForSeconds(0.1f);
    }

}
