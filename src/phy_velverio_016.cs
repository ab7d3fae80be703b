/*
 * Drives a light-reflection scene in which the object carrying this script moves on a circle
 * around a center point and its elevation angle is kept in radRSJ. Start places the object from
 * the angle slider, then loads the text table, which needs currentSceneName to be set first. Each
 * frame, Update derives two mirrored end points from radRSJ. LateUpdate snaps a dragged object
 * back onto the left half of the circle and writes its angle back to the slider. The button
 * handlers draw incident and reflected rays as spawned arrows and bars, tracked in linelist so a
 * reset can destroy them.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class phy_velverio_016 : MonoBehaviour
{
    /// <summary>
    /// Radius of the circle the object is held on, taken once in Start from its starting distance
    /// to yuandian.
    /// </summary>
    float l0;
    public Transform yuandian;
    public Transform faguangdian;
    public Transform linedot, linedot2, zhi, fansheguangxian, liangjiaoqi, jiantou;
    public Transform line;
    public Slider JiGuangBi;
    public Slider Zhiban;
    public Text textjiaodu;
    /// <summary>
    /// True while the board is rotated away from 0; buttonclick2 draws nothing while it is set.
    /// </summary>
    bool iszhe = false;
    bool xianshi = false;
    /// <summary>
    /// Every arrow and bar spawned by buttonclick2, kept so buttonclick3 can destroy them.
    /// </summary>
    ArrayList linelist;
    bool ischange = false;

    float x1, y1, x2, y2;
    /// <summary>
    /// radRSJ is the incidence angle in radians. tmpX and tmpY are the end point's horizontal
    /// offset and absolute height, recomputed in every Update.
    /// </summary>
    float k, b,tmpy,radRSJ,tmpX, tmpY;

    bool isCloseLight = false;
    public GameObject gmeLight1;
    public GameObject gmeLight2;
    public Text textLight;
    public Text textLiangJiaoQi;
    public float length;

    public Text textRuSheJiao;
    public Text textZhiBanJiaoDu;
    public Text textHuiZhiGuangXian;
    public Text textBtnReset;

    string strLanguage1;
    string strLanguage2;
    string strLanguage3;
    string strLanguage4;
    // Use this for initialization
    void Start()
    {
        l0 = Vector3.Distance(transform.position, yuandian.transform.position);
        linelist = new ArrayList();
        changevalue(JiGuangBi.value);
        //1号相机实验开始位置 
        Lab3D.labScene.initCameraPosition1 = new Vector3(0f, 0.45f, -0.8f);
        Lab3D.labScene.initLookAtPosition1 = new Vector3(0f, 0.25f, 0f);
        Lab3D.labScene.initfieldOfView1 = Lab3D.labScene.initFieldOfView1Value;
        //场景名
        Lab3D.currentSceneName = "phy_velverio_016";
        //实验名称
        Lab3D.currentSceneTitleName = "光的反射";
        //实验笔记名
        Lab3D.currentSceneNotesName = "光的反射定律";
        Lab3D.titleNamePY = "物理-光学";
        ChangeLanguage();
    }

    // Update is called once per frame
    void Update()
    {
        textjiaodu.text = Zhiban.value + "";
        // The reflected ray is shown only while the board angle is within 1 degree of flat.
        if (Mathf.Abs(Zhiban.value) < 1)
        {
            fansheguangxian.GetComponent<Renderer>().enabled = true;
        }
        else
        {
            fansheguangxian.GetComponent<Renderer>().enabled = false;
        }
        transform.LookAt(yuandian.position);
        // Up to 40 degrees the end point sits 0.3 out horizontally. Above that its height is
        // capped at an absolute y of 0.2529 and x shrinks instead. For example, at 30 degrees tmpY
        // is tan(30°)·0.3 ≈ 0.173 above the center.
        if (radRSJ <= 40f * Mathf.Deg2Rad)
        {
            tmpX = 0.3f;
            tmpY = Mathf.Tan(radRSJ) * tmpX;
        }
        else
        {
            tmpY = 0.2529f - yuandian.transform.position.y;
            tmpX = tmpY / Mathf.Tan(radRSJ);
        }
        tmpY += yuandian.transform.position.y;
        // linedot2 mirrors linedot across x = 0, marking where the reflected ray ends.
        linedot.position = new Vector3(-tmpX, tmpY, -0.001f);
        linedot2.position = new Vector3(tmpX, tmpY, -0.001f);
    }


    void LateUpdate()
    {
        //圆周运动关系
        // x（t） = r * cos（t ）+ 圆心的 x 坐标
        // y（t） = r * sin（t ）+ 圆心的 y 坐标
        float y1, x1;

        // These locals shadow the fields of the same names.
        x1 = base.transform.position.x - yuandian.transform.position.x;
        y1 = base.transform.position.y - yuandian.transform.position.y;//激光笔的y相对于圆点的
        float rad = Math3D.XYToRad(x1, y1);

        float x = l0 * Mathf.Cos(rad) + yuandian.transform.position.x;
        float y = l0 * Mathf.Sin(rad) + yuandian.transform.position.y;
        // Forcing x negative keeps the object on the left half of the circle.
        if (x > 0)
        {
            x = -x;
        }

        transform.position = new Vector3(x, y, base.gameObject.transform.position.z);
        // At x ≤ -0.45 the ratio given to Acos would reach or pass 1, so the angle is pinned to 0
        // instead.
        if (base.transform.position.x + 0.45f <= 0.00001f)
        {
            JiGuangBi.value = 0;
            return;
        }
        // This inverts changevalue's x formula. For example, x = -0.225 gives Acos(0.5) = 60°, and
        // the slider is set to 60.
        radRSJ = Mathf.Acos(base.transform.position.x / -0.45f);
        JiGuangBi.value = radRSJ / Mathf.Deg2Rad;
    }
    // <summary>
    /// 通过激光笔调节光线角度
    /// </summary>
    /// <param name="value"></param>
    public void changevalue(float value)
    {
        // The slider value is in degrees. For example, 30 places the object at (-0.39, center y +
        // 0.225).
        radRSJ = Mathf.Deg2Rad * value;
        transform.position = new Vector3(-0.45f * Mathf.Cos(radRSJ), 0.45f * Mathf.Sin(radRSJ) + yuandian.transform.position.y, transform.position.z);
    }
    /// <summary>
    /// 设置光线制版
    /// </summary>
    /// <param name="value"></param>
    public void changevalue2(float value)
    {
        zhi.rotation = Quaternion.Euler(new Vector3(0, value, 0));
        // Any non-zero rotation counts as the board being folded.
        if (value != 0)
        {
            iszhe = true;
        }
        else
        {
            iszhe = false;
        }

    }
    /// <summary>
    /// 校准仪的开关
    /// </summary>
    public void buttonclick()
    {
        // The protractor's visibility and its button label flip together, using the strings set in
        // ChangeLanguage.
        xianshi = !xianshi;
        liangjiaoqi.gameObject.SetActive(xianshi);
        if (xianshi)
        {
            textLiangJiaoQi.text = strLanguage4;
        }
        else
        {
            textLiangJiaoQi.text = strLanguage3;

        }
    }
    //画光线按键
    /// <summary>
    /// 画入射光线  法线  和反射光线
    /// </summary>
    public void buttonclick2()
    {
        if (iszhe)
        {
            return;
        }
        float distance = Vector3.Distance(yuandian.position, linedot.position);
        Color color = new Color();
        // Each channel is capped at 0.7, so a drawn ray pair never comes out as pure white.
        color.r = Random.value * 0.7f;
        color.g = Random.value * 0.7f;
        color.b = Random.value * 0.7f;

        // Incident-side arrow, placed 0.2 from the center along the current angle.
        Transform zhixian = Instantiate(jiantou, new Vector3(-0.2f * Mathf.Cos(radRSJ), 0.2f * Mathf.Sin(radRSJ), 0) + yuandian.position, Quaternion.identity);
        linelist.Add(zhixian);
        if (ischange)
        {
            zhixian.LookAt(linedot.position);
        }
        else
        {
            zhixian.LookAt(yuandian.position);
        }
        // Near 90 degrees the arrow is given an extra 90-degree roll about its forward axis.
        if (radRSJ * Mathf.Rad2Deg > 89.9)
        {
            zhixian.Rotate(0, 0, 90);
        }
        zhixian.GetChild(0).GetComponent<Renderer>().material.color = color;

        // The bar starts at linedot, 0.003 lower, and is stretched along z to the end-point
        // distance. After LookAt it is shifted by half its offset toward the center.
        Transform linet = Instantiate(line, new Vector3(-tmpX, tmpY - yuandian.position.y - 0.003f, 0f) + yuandian.position, Quaternion.identity);
        linelist.Add(linet);
        linet.localScale = new Vector3(linet.localScale.x, linet.localScale.y, distance);
        linet.LookAt(yuandian.position);
        linet.position += new Vector3(tmpX / 2f, (-(tmpY - yuandian.position.y) + 0.003f) / 2f);
        linet.GetComponent<Renderer>().material.color = color;

        zhixian = Instantiate(jiantou, new Vector3(0.2f * Mathf.Cos(radRSJ), 0.2f * Mathf.Sin(radRSJ), 0) + yuandian.position, Quaternion.identity);
        linelist.Add(zhixian);
        if (ischange)
        {
            zhixian.LookAt(yuandian.position);
        }
        else
        {
            zhixian.LookAt(linedot2.position);
        }
        if (radRSJ * Mathf.Rad2Deg > 89.9)
        {
            zhixian.Rotate(0, 0, 90);
        }
        // Reflected-side pieces are parented to zhi so they turn with the board. The arrow is then
        // pushed `length` along its forward direction.
        zhixian.parent = zhi;
        zhixian.GetChild(0).GetComponent<Renderer>().material.color = color;
        Ray ray = new Ray(zhixian.transform.position, zhixian.transform.forward);
        zhixian.position = ray.GetPoint(length);

        linet = Instantiate(line, new Vector3(tmpX, tmpY - yuandian.position.y - 0.003f, 0f) + yuandian.position, Quaternion.identity);
        linelist.Add(linet);
        linet.localScale = new Vector3(linet.localScale.x, linet.localScale.y, distance);
        linet.LookAt(yuandian.position);
        linet.position += new Vector3(-tmpX / 2f, (-(tmpY - yuandian.position.y) + 0.003f) / 2f);
        linet.parent = zhi;
        linet.GetComponent<Renderer>().material.color = color;
    }
    /// <summary>
    /// 重置实验
    /// </summary>
    public void buttonclick3()
    {
        foreach (Transform t in linelist)
        {
            Destroy(t.gameObject);
        }
        // The sliders are found by hierarchy path, and each one is reset only if it exists.
        // Afterwards the whole scene is reloaded.
        GameObject obj = GameObject.Find("JG_Canvas/JGBBG/Slider");
        if (obj != null)
        {
            obj.GetComponent<Slider>().value = 0;
        }
        ischange = false;
        obj = GameObject.Find("Canvas/Sliderzb/Sliderzb_shu");

        if (obj != null)
        {
            obj.GetComponent<Slider>().value = 30;
        }
        Scene currentScene = SceneManager.GetActiveScene();
        linelist.Clear();
        SceneManager.LoadScene(currentScene.name);
    }

    /// <summary>
    /// 增大指板转动角度
    /// </summary>
    public void zhibanAddJiaodu()
    {
        // Steps by 1 only while the value is strictly between -91 and 91.
        if (Zhiban.value > -91 && Zhiban.value < 91)
        {
            Zhiban.value += 1;
        }
    }
    /// <summary>
    /// 减小指板转动角度
    /// </summary>
    public void zhibanJianJiaodu()
    {
        if (Zhiban.value < 91 && Zhiban.value > -91)
        {
            Zhiban.value -= 1;
        }
    }
    /// <summary>
    /// 灯光开关
    /// </summary>
    public void LightCtrl()
    {
        if (gmeLight2 == null)
        {
            // The second light is looked up lazily the first time it is missing.
            gmeLight2 = GameObject.Find("Main/GHLight2").transform.Find("ScaleParent/GHLight2").gameObject;
        }
        isCloseLight = !isCloseLight;
        // Both lights are active exactly when isCloseLight is false.
        gmeLight1.SetActive(isCloseLight ? false : true);
        if (gmeLight2 != null)
            gmeLight2.SetActive(isCloseLight ? false : true);

        textLight.text = isCloseLight ? strLanguage2 : strLanguage1;
    }



    /// <summary>
    /// 跟随语言改变实验操作说明
    /// </summary>
    public void ChangeLanguage()
    {
        //加载语言文件
        Lab3D.LoadLanguages(Lab3D.currentSceneName);

        textRuSheJiao.text = Lab3D.languagesDic["textRuSheJiao"];
        textZhiBanJiaoDu.text = Lab3D.languagesDic["textZhiBanJiaoDu"];
        textHuiZhiGuangXian.text = Lab3D.languagesDic["textHuiZhiGuangXian"];
        textBtnReset.text = Lab3D.languagesDic["textBtnReset"];
        strLanguage3 = Lab3D.languagesDic["textLiangJiaoQi1"];
        strLanguage4 = Lab3D.languagesDic["textLiangJiaoQi2"];

        strLanguage1 = Lab3D.languagesDic["textLight1"];
        strLanguage2 = Lab3D.languagesDic["textLight2"];

        // The labels are set back to their initial-state strings whatever the current light and
        // protractor states are.
        textLight.text = strLanguage1;

        textLiangJiaoQi.text = strLanguage3;

    }
}
