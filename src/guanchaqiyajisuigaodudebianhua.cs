/*
 * Animates this object's vertical scale with iTween, so it acts as a column whose height changes.
 * Start sets render order, camera and scene labels, caches the spline walker, then loads localized
 * text. buttonclick flattens the object and shakes the arrow, fun hides the arrow and qp and
 * raises the base height sy, and buttonclick2 toggles an extra offset y0 and the walker's
 * direction. Every target Y scale is sy + y0, so these methods depend on those two fields.
 * buttonclick4 reloads the scene, which resets all of them.
 */
using System.Runtime.CompilerServices;
using vJiGl01UUJfXfNWas3;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class guanchaqiyajisuigaodudebianhua : MonoBehaviour
{
    public GameObject Shui;

    public GameObject ShuiZhu;

    public Transform shuizhu;

    public Transform jiantou;

    public Transform qp;

    /// <summary>
    /// Base Y scale. It stays 0 until fun sets it to 0.015.
    /// </summary>
    private float sy;

    /// <summary>
    /// Extra Y scale: 0.007 while isInUp is true, otherwise 0.
    /// </summary>
    private float y0;

    private bool isInUp;

    public Text textBtn;

    public GameObject gmeImage;

    public GameObject gmeRawImage;

    private SplineWalkerDistance walkerRawImage;

    private float moveSpeed;

    public Text txtBtnChuiQi;

    public Text txtBtnReset;

    public Text danWei;

    private string strLanguage1;

    private string strLanguage2;

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void Start()
    {
        // A higher render queue draws later, so ShuiZhu (2999) renders after Shui (2500).
        Shui.GetComponent<Renderer>().material.renderQueue = 2500;
        ShuiZhu.GetComponent<Renderer>().material.renderQueue = 2999;
        Lab3D.labScene.initCameraPosition1 = new Vector3(-0f, 0.092f, -0.226f);
        Lab3D.labScene.initLookAtPosition1 = new Vector3(-0f, 0.1f, 0f);
        Lab3D.labScene.initfieldOfView1 = Lab3D.labScene.initFieldOfView1Value;
        Lab3D.labScene.backGroundColor1 = new Color(0.3137255f, 0.3137255f, 0.3137255f, 1f);
        // This must be set before ChangeLanguage runs at the end of Start, because languages are
        // loaded by this name.
        Lab3D.currentSceneName = DyyVDbaRvM1YfIq9il.KX0HrYNeb(22368);
        Lab3D.currentSceneTitleName = DyyVDbaRvM1YfIq9il.KX0HrYNeb(47944);
        Lab3D.currentSceneNotesName = DyyVDbaRvM1YfIq9il.KX0HrYNeb(47970);
        Lab3D.titleNamePY = DyyVDbaRvM1YfIq9il.KX0HrYNeb(48056);
        Lab3D.labScene.iniTCamrea(GameObject.Find(DyyVDbaRvM1YfIq9il.KX0HrYNeb(570)).GetComponent<Camera>(), 1);
        moveSpeed = 300f;
        // Cached here, so buttonclick2 relies on Start having run first.
        walkerRawImage = gmeRawImage.GetComponent<SplineWalkerDistance>();
        walkerRawImage.Speed = moveSpeed;
        ChangeLanguage();
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void buttonclick()
    {
        // Once fun has set sy to 0.015, this returns, so the flatten-and-shake runs only before
        // that.
        if (sy > 0.01f)
        {
            return;
        }
        qp.gameObject.SetActive(true);
        jiantou.gameObject.SetActive(true);
        iTween.ScaleTo(transform.gameObject, iTween.Hash(DyyVDbaRvM1YfIq9il.KX0HrYNeb(31044), new Vector3(0.0015f, 0f, 0.0015f), DyyVDbaRvM1YfIq9il.KX0HrYNeb(29666), 0.5f));
        iTween.ShakePosition(jiantou.gameObject, iTween.Hash(DyyVDbaRvM1YfIq9il.KX0HrYNeb(30072), new Vector3(0f, 0.0075f, 0f), DyyVDbaRvM1YfIq9il.KX0HrYNeb(29666), 1.5f, DyyVDbaRvM1YfIq9il.KX0HrYNeb(29678), DyyVDbaRvM1YfIq9il.KX0HrYNeb(30734), DyyVDbaRvM1YfIq9il.KX0HrYNeb(29848), gameObject));
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void buttonclick2()
    {
        isInUp = !isInUp;
        textBtn.text = isInUp ? strLanguage2 : strLanguage1;
        // Example: with sy at 0.015 and isInUp true, the target Y scale is 0.015 + 0.007 = 0.022
        // over 3 s. Before fun has run, the target is just 0.007.
        y0 = isInUp ? 0.007f : 0f;
        if (CameraMain_S.IsChange)
        {
            walkerRawImage.Speed = 0.8f;
        }
        else
        {
            walkerRawImage.Speed = 300f;
        }
        walkerRawImage.Forward = isInUp;
        iTween.ScaleTo(transform.gameObject, iTween.Hash(DyyVDbaRvM1YfIq9il.KX0HrYNeb(31044), new Vector3(0.0015f, sy + y0, 0.0015f), DyyVDbaRvM1YfIq9il.KX0HrYNeb(29666), 3f));
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void fun()
    {
        jiantou.gameObject.SetActive(false);
        qp.gameObject.SetActive(false);
        // With y0 at 0.007 the object grows to a Y scale of 0.022 over 2 s; otherwise it grows to
        // 0.015.
        sy = 0.015f;
        iTween.ScaleTo(transform.gameObject, iTween.Hash(DyyVDbaRvM1YfIq9il.KX0HrYNeb(31044), new Vector3(0.0015f, sy + y0, 0.0015f), DyyVDbaRvM1YfIq9il.KX0HrYNeb(29666), 2f));
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void buttonclick4()
    {
        // Reloading the active scene discards sy, y0 and isInUp.
        SceneManager.LoadScene(SceneManager.GetActiveScene().name);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void ChangeLanguage()
    {
        Lab3D.LoadLanguages(Lab3D.currentSceneName);
        txtBtnChuiQi.text = Lab3D.languagesDic[DyyVDbaRvM1YfIq9il.KX0HrYNeb(34194)];
        txtBtnReset.text = Lab3D.languagesDic[DyyVDbaRvM1YfIq9il.KX0HrYNeb(33746)];
        strLanguage1 = Lab3D.languagesDic[DyyVDbaRvM1YfIq9il.KX0HrYNeb(48082)];
        strLanguage2 = Lab3D.languagesDic[DyyVDbaRvM1YfIq9il.KX0HrYNeb(48090)];
        // The toggle label always returns to the first string here, whatever isInUp holds.
        textBtn.text = strLanguage1;
        danWei.text = Lab3D.languagesDic[DyyVDbaRvM1YfIq9il.KX0HrYNeb(48098)];
    }
}
