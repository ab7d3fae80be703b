/*
 * Drives a light-path demonstration: this object is an emitter kept on a circle around the
 * yuandian point, and its angle drives a slider, a readout and two mirrored marker dots. Start
 * fills the Lab3D scene settings and localised labels, then places the emitter at 30°. Each frame,
 * LateUpdate snaps the emitter back onto the circle and derives radRSJ and the slider value from
 * its x position. Update then uses radRSJ to place linedot and linedot2. Button handlers draw
 * coloured ray copies into linelist, clear them and reload the scene, mirror the emitter, or
 * toggle the lights.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;


public class phy_velverio_017_guangludekenixing : MonoBehaviour
{
    public Text D;
    public Transform yuandian;
    public Transform faguangdian;
    public Transform linedot;
    public Transform linedot2;
    public Transform zhi;
    public Transform fansheguangxian;
    public Transform liangjiaoqi;
    public Transform jiantou;
    public Transform line;
    public Slider JiGuangBi;

    /// <summary>
    /// Set by changevalue2; while true, the reflected-ray object is moved out of view and
    /// buttonclick2 draws nothing.
    /// </summary>
    bool iszhe = false;
    bool xianshi = false;

    /// <summary>
    /// Holds every arrow and line created by buttonclick2 so that buttonclick3 can destroy them.
    /// </summary>
    ArrayList linelist;
    float x1, y1, x2, y2, k, b;
    float tmpy;
    float radRSJ;
    float tmpX = 0;
    float tmpY = 0;

    /// <summary>
    /// Fixed emitter-to-yuandian distance, measured once after changevalue(30) has placed the
    /// emitter.
    /// </summary>
    float l0;



    void Start()
    {
        // Must be set before ChangeLanguage, which loads language entries by this scene name.
        Lab3D.currentSceneName = "phy_velverio_017_guangludekenixing";

        ChangeLanguage();

        Lab3D.currentSceneNotesName = "notes_phy_velverio_017_guangludekenixing";

        Lab3D.currentSceneTitleName = "title_phy_velverio_017_guangludekenixing";

        Lab3D.titleNamePY = "phy_velverio_017_guangludekenixing";


        Lab3D.labScene.initCameraPosition1 = new Vector3(-0f, 0.45f, -0.8f);

        Lab3D.labScene.initLookAtPosition1 = new Vector3(-0f, 0.25f, 0f);

        Lab3D.labScene.initFieldOfView1Value = 38;

        Lab3D.labScene.initfieldOfView1 = Lab3D.labScene.initFieldOfView1Value;


        linelist = new ArrayList();
        changevalue(30);

        l0 = Vector3.Distance(transform.position, yuandian.transform.position);

    }

    void Update()
    {
        // Shows the angle from vertical: a slider value of 30 reads as 60.
        D.text = Mathf.Abs(JiGuangBi.value - 90) + "度";

        gameObject.transform.LookAt(yuandian.position);

        // Up to 40°, the dot sits at x = ±0.3 along the ray: at 30°, tmpY = tan(30°)·0.3 ≈ 0.173
        // above yuandian.
        if (radRSJ <= Mathf.PI / 180 * 40)
        {
            tmpX = +0.3f;
            tmpY = Mathf.Tan(radRSJ) * 0.3f;
        }
        else
        {
            if (radRSJ <= Mathf.PI / 180 * 140)
            {
                // Between 40° and 140°, the dot is held at the absolute height 0.2529, and x is
                // solved from the ray's slope.
                tmpY = 0.2529f - yuandian.transform.position.y;
                tmpX = tmpY / Mathf.Tan(radRSJ);
            }
            else
            {
                tmpX = -0.3f;
                tmpY = Mathf.Tan(radRSJ) * -0.3f;
            }
        }

        // Converts the offset into a world height for both dots, which mirror each other across x
        // = 0.
        tmpY = tmpY + yuandian.transform.position.y;

        linedot.position = new Vector3(-tmpX, tmpY, -0.001f);

        linedot2.position = new Vector3(tmpX, tmpY, -0.001f);

        if (iszhe)
        {
            // Lifting the object to y = 1000 hides it without deactivating it.
            fansheguangxian.position = new Vector3(fansheguangxian.position.x, 1000.0f, fansheguangxian.position.z);
        }
        else
        {
            fansheguangxian.position = new Vector3(fansheguangxian.position.x, yuandian.transform.position.y, fansheguangxian.position.z);
        }
    }

    void LateUpdate()
    {
        float x, rad, y;
        float dx = transform.position.x - yuandian.transform.position.x;
        float dy = transform.position.y - yuandian.transform.position.y;

        // Recomputes the angle and radius from yuandian so that dragging cannot change the
        // distance l0.
        rad = Math3D.XYToRad(dx, dy);

        x = l0 * Mathf.Cos(rad) + yuandian.transform.position.x;
        y = l0 * Mathf.Sin(rad) + yuandian.transform.position.y;


        transform.position = new Vector3(x, y, gameObject.transform.position.z);

        // The angle comes from the absolute x against the 0.45 radius. For x = -0.3897,
        // acos(0.866) gives 30°. At x ≥ 0.45 it clamps to 180°. At x ≤ -0.45 only the slider is
        // set to 0, and radRSJ keeps its last value.
        if (transform.position.x + 0.45f > 0.00001f)
        {
            if (transform.position.x < 0.45f)
            {
                radRSJ = Mathf.Acos(transform.position.x / -0.45f);

                JiGuangBi.value = radRSJ / Mathf.PI * 180;
            }
            else
            {
                radRSJ = Mathf.PI;

                JiGuangBi.value = 180;
            }
        }
        else
        {
            JiGuangBi.value = 0;
        }
    }


    /// <summary>
    /// Takes degrees and places the emitter 0.45 from yuandian's height on the left side. For
    /// example, 30 gives x ≈ -0.390 and y = 0.225 above yuandian.
    /// </summary>
    public void changevalue(float value)
    {
        float v = Mathf.PI / 180 * value;
        radRSJ = v;
        transform.position = new Vector3(-0.45f * Mathf.Cos(v), 0.45f * Mathf.Sin(v) + yuandian.transform.position.y, transform.position.z);
    }

    public void changevalue2(float value)
    {
        zhi.rotation = Quaternion.Euler(new Vector3(0, value, 0));

        // Any nonzero rotation counts as rotated, and this blocks ray drawing.
        if (value == 0)
        {
            iszhe = false;
        }
        else
        {
            iszhe = true;
        }
    }

    public void buttonclick()
    {
        xianshi = !xianshi;
        if (xianshi)
        {
            GameObject.Find("Text1").GetComponent<Text>().text = "é";
        }
        else
        {
            GameObject.Find("Text1").GetComponent<Text>().text = "ç";
        }
        liangjiaoqi.gameObject.SetActive(xianshi);
    }

    public void buttonclick2()
    {
        if (iszhe)
        {
            return;
        }

        Transform tmp, tmp2;
        Color c = new Color();
        // Every line uses this dot-to-yuandian distance as its length. Both rays share one random
        // colour, with each channel kept at or below 0.7.
        float len = Vector3.Distance(yuandian.position, linedot.position);

        c.r = Random.value * 0.7f;
        c.g = Random.value * 0.7f;
        c.b = Random.value * 0.7f;

        tmp = Instantiate(jiantou,
                          new Vector3(-0.2f * Mathf.Cos(radRSJ), 0.2f * Mathf.Sin(radRSJ), 0) + yuandian.position,
                          Quaternion.identity
                          );
        linelist.Add(tmp);
        // The incoming arrow sits 0.2 along the emitter direction and points at yuandian.
        tmp.LookAt(yuandian.position);
        tmp.GetChild(0).GetComponent<Renderer>().material.color = c;

        tmp2 = Instantiate(line,
                           new Vector3(-tmpX, tmpY - yuandian.position.y - 0.003f, 0) + yuandian.position
                           ,
                           Quaternion.identity
                           );
        linelist.Add(tmp2);
        tmp2.localScale = new Vector3(tmp2.localScale.x, tmp2.localScale.y, len);
        tmp2.LookAt(yuandian.position);
        // The line starts at linedot, lowered by 0.003. Adding half of the vector from there to
        // yuandian moves it to the midpoint between the two.
        tmp2.position += new Vector3(tmpX / 2, (-(tmpY - yuandian.position.y) + 0.003f) / 2);
        tmp2.GetComponent<Renderer>().material.color = c;

        tmp = Instantiate(jiantou,
                          new Vector3(0.2f * Mathf.Cos(radRSJ), 0.2f * Mathf.Sin(radRSJ), 0) + yuandian.position,
                          Quaternion.identity
                          );
        linelist.Add(tmp);
        tmp.LookAt(linedot2.position);
        // The outgoing arrow and line are parented to zhi, so they follow its later rotations.
        tmp.parent = zhi;
        tmp.GetChild(0).GetComponent<Renderer>().material.color = c;

        tmp2 = Instantiate(line,
                           new Vector3(tmpX, tmpY - yuandian.position.y - 0.003f, 0) + yuandian.position
                           ,
                           Quaternion.identity
                           );
        linelist.Add(tmp2);
        tmp2.localScale = new Vector3(tmp2.localScale.x, tmp2.localScale.y, len);
        tmp2.LookAt(yuandian.position);
        tmp2.position += new Vector3(-tmpX / 2, (-(tmpY - yuandian.position.y) + 0.003f) / 2);
        tmp2.parent = zhi;
        tmp2.GetComponent<Renderer>().material.color = c;
    }

    public void buttonclick3()
    {
        foreach (Transform t in linelist)
        {
            Destroy(t.gameObject);
        }

        // The "thepre" slider is set to 0 and then to 30 before the scene reloads.
        GameObject tmp = GameObject.Find("thepre");
        if (tmp != null)
        {
            tmp.GetComponent<Slider>().value = 0;
        }

        GameObject previousScene = GameObject.Find("thepre");

        if (previousScene != null)
        {
            previousScene.GetComponent<Slider>().value = 30;
        }

        // Emptied after destruction so that no destroyed transforms stay in the list.
        linelist.Clear();

        Scene loadedLevel = SceneManager.GetActiveScene();
        SceneManager.LoadScene(loadedLevel.name);
    }


    public void buttonclick4()
    {
        // Flipping x moves the emitter to the mirrored side of yuandian. LateUpdate then
        // recomputes the angle from the new x.
        transform.position = new Vector3(-transform.position.x, transform.position.y, transform.position.z);
        transform.LookAt(yuandian.position);
    }


    public void LightCtrl()
    {
        // The second light is looked up only once, under "scene3Dmanager", and then cached.
        if (gmeLight2 == null)
        {
            gmeLight2 = GameObject.Find("scene3Dmanager").transform.Find("Directional Light(Clone)").gameObject;
        }

        isCloseLight = !isCloseLight;
        gmeLight1.SetActive(isCloseLight ? false : true);
        if (gmeLight2 != null)
            gmeLight2.SetActive(isCloseLight ? false : true);


        // The button shows the open-light text while the lights are off, and the close-light text
        // while they are on.
        textLight.text = isCloseLight == true ? strLanguage2 : strLanguage1;
    }


    public GameObject gmeLight1;
    public GameObject gmeLight2;
    private bool isCloseLight;
    public Text textLight;
    public Text textRuSheJiao;
    public Text textHuiZhiGuangXian;
    public Text textChangePos;
    public Text textBtnReset;
    private string strLanguage1;
    private string strLanguage2;


    public void ChangeLanguage()
    {
        Lab3D.LoadLanguages(Lab3D.currentSceneName);
        // Each key is read with the dictionary indexer, so a missing entry throws instead of
        // leaving a label blank.
        strLanguage1 = Lab3D.languagesDic["btnOpenLight"];
        strLanguage2 = Lab3D.languagesDic["btnCloseLight"];

        textLight.text = strLanguage1;
        textRuSheJiao.text = Lab3D.languagesDic["textRuSheJiao"];
        textHuiZhiGuangXian.text = Lab3D.languagesDic["textHuiZhiGuangXian"];
        textChangePos.text = Lab3D.languagesDic["btnExchangeSpot"];
        textBtnReset.text = Lab3D.languagesDic["btnReset"];
    }
}
