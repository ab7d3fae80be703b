/*
 * Simulates a meter circuit in which dragging this object along x changes a current value that
 * drives a gauge needle and two bars that grow over time. Awake records the start position and
 * drag limits, OnMouseDown moves the object within those limits, and Update reads the x offset
 * each frame to compute the current while the switch is closed, growing the bars until they reach
 * maxscaley. The slider sets a time multiplier used for both the elapsed counter t and bar growth.
 * ChangeLanguage loads the localized strings that Update and Pause then display.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public partial class tanjiuyingxiangdianliurexiaoyingdeyingsu : MonoBehaviour
{  public Slider TimeSpeed;  
   public Text ShowTimeSpeed;  
   public Button JiaBtn;
    public Button JianBtn;

    private Transform _trans;
   public Transform kedu;
    public Transform kedu2;
    public Transform zxp1;
    public Transform zxp2;
    public DianLiuBiaoZhiZhenCtrl zhen;
    public Transform kaig;     
    private float ysx;
    private float I;
    public float speed;         
    public float unSpeed ;
    public float t;
    public float tmpt;
    public float lt;
    private float currentSpeed1,  currentSpeed2;
    public float maxscaley ;
    public Text txt;
    public Text txtWarning;
    public float framet;
    public _Switch_S tmpSwitch;
    public xueshengdianyuan_kaiguan kaiguan;
    public GameObject gmeCanvas1;
    public GameObject gmeCanvas2;
    public OpenOffCtrl _OpenOffCtrl;


    bool IsPause;
    public Text PauseText;
    public Transform _Message;
    public Text TipMess;
    public Text txtOpenOff;
    public Text txtReset;
    string strWord1, strWord2, strWord3, strWord4;
    public List<Text> listTags;
    List<string> listTagsKey;
    void Awake()
    {
        ysx = transform.position.x;                               //记录初始位置
                yskedu = kedu.localScale;
        yskedu2 = kedu2.localScale;
        minpos = new Vector3(transform.position.x, transform.position.y, transform.position.z);
        // The drag range spans 0.172 units of x from the start, and Update divides by the same
        // 0.172, so the two values must stay equal.
        maxpos = new Vector3(transform.position.x + 0.172f  , transform.position.y, transform.position.z);

        zxp1.GetComponent<Renderer>().material.SetFloat("_Offset", 0.01f);
        zxp2.GetComponent<Renderer>().material.SetFloat("_Offset", 0.01f);

        _trans = transform;   
    }

    void Start()
    {
        Lab3D.labScene.initCameraPosition1 = new Vector3(-0.0f, 0.45f, -0.8f);
        Lab3D.labScene.initLookAtPosition1 = new Vector3(0.0f, 0.3f, 0.0f);
        Lab3D.labScene.initfieldOfView1 = Lab3D.labScene.initFieldOfView1Value;
        Lab3D.labScene.backGroundColor1 = new Color(80 / 255.0f, 80 / 255.0f, 80 / 255.0f);

        Lab3D.currentSceneName = "";
        Lab3D.currentSceneTitleName = "";
        Lab3D.currentSceneNotesName = "tanjiuyingxiangdianliurexiaoyingdeyingsu";
        Lab3D.titleNamePY = "Tanjiu-Img-current flow law";
        Lab3D.labScene.iniTCamrea(GameObject.Find("Hiperspectral Camera_01").GetComponent<Camera>(), 1);     
        ChangeLanguage();

    }
    IEnumerator OnMouseDown()
    {
        Lab3D.isMouseCtrlButton = true;
        // The offset between the grab point and the object's position, taken at the object's
        // screen depth, keeps the object from jumping to the cursor when dragging starts.
        _vec3TargetScreenSpace = Camera.main.WorldToScreenPoint(_trans.position);
        _vec3MouseScreenSpace = new Vector3(Input.mousePosition.x, Input.mousePosition.y, _vec3TargetScreenSpace.z);
        _vec3Offset = _trans.position - Camera.main.ScreenToWorldPoint(_vec3MouseScreenSpace);
        var _selfTrans = this;
        // Loops until the left button is released, moving once per physics step; each axis is
        // clamped, and because minpos and maxpos share y and z, only x can change.
        while (Input.GetMouseButton(0))
        {
            _vec3MouseScreenSpace = new Vector3(Input.mousePosition.x, Input.mousePosition.y, _vec3TargetScreenSpace.z);
            _vec3TargetWorldSpace = Camera.main.ScreenToWorldPoint(_vec3MouseScreenSpace) + _vec3Offset;
            _selfTrans._vec3TargetWorldSpace = new Vector3(Mathf.Clamp(_selfTrans._vec3TargetWorldSpace.x, minpos.x, maxpos.x), Mathf.Clamp(_selfTrans._vec3TargetWorldSpace.y, minpos.y, maxpos.y), Mathf.Clamp(_selfTrans._vec3TargetWorldSpace.z, minpos.z, maxpos.z));
            _trans.localPosition = _vec3TargetWorldSpace;
            yield return new WaitForFixedUpdate();
        }
    }

  
    void Update()
    {
        txt.text = strWord1 + "" + t.ToString("") + "";
        ShowTimeSpeed.text = strWord2 + "" + TimeSpeed.value;

        if (Input.GetMouseButton(0))
        {
            txtWarning.text = "";
        }

        Quaternion tmpQ = kaig.rotation;
        // Current flows only while the switch object's z rotation is under 1 degree and the
        // open/off control reports open; otherwise the needle rests at 22.5.
        if (tmpQ.eulerAngles.z < 1 && _OpenOffCtrl.IsOpen)
        {
            t += TimeSpeed.value * Time.deltaTime;
            framet += TimeSpeed.value  * Time.deltaTime;
            // At the start position the fraction is 0, giving I = 16/80 = 0.2 and a needle angle
            // of 22.5 - 22.5 = 0; at the far end I = 16/30 ≈ 0.533, giving an angle of about
            // -37.5.
            I = 16f / (30f + 50f * (1f - (transform.position.x - ysx) / 0.172f));
            zhen.anglePH = 22.5f - 112.5f * I;

            currentSpeed1 = ((I ) * (I ) * 10f  ) * framet;
            // On reaching maxscaley the bar is pinned, a message is shown, the switch scrollbar is
            // reset to 0 and kaiguan.chang() is called; this repeats on every frame in which the
            // condition still holds.
            if (kedu.localScale.y >= maxscaley)
            {
                kedu.localScale = new Vector3(kedu.localScale.x, maxscaley, kedu.localScale.z);
                TiShiCtrl.instance.TiShiMessageSet(Lab3D.languagesDic["操作不成功！角度参数过大。"]);
                tmpSwitch.gameObject.GetComponent<Scrollbar>().value = 0;
                kaiguan.chang();
            }
            else
            {
                kedu.localScale = kedu.localScale + new Vector3(0, currentSpeed1 / 5000, 0);
            }

            // The second bar uses a factor of 20 instead of 10, so it grows twice as fast as the
            // first.
            currentSpeed2 = ((I ) * (I ) * 20f  ) * framet;
            if (kedu2.localScale.y >= maxscaley)
            {
                kedu2.localScale = new Vector3(kedu2.localScale.x, maxscaley, kedu2.localScale.z);
                TiShiCtrl.instance.TiShiMessageSet(Lab3D.languagesDic["操作不成功！角度参数过大。"]);
                tmpSwitch.gameObject.GetComponent<Scrollbar>().value = 0;
                kaiguan.chang();
            }
            else
            {
                kedu2.localScale = kedu2.localScale + new Vector3(0, currentSpeed2 / 5000, 0);
            }
        }
        else
        {
            zhen.anglePH = 22.5f;
        }

        // framet is cleared every frame, so it only ever holds the current frame's scaled delta
        // time.
        framet = 0;
        // Labels follow bar height: a scale of 4.25 places them at y = 0.206, and each further
        // unit of scale raises them by 0.025.
        gmeCanvas1.transform.position = new Vector3(gmeCanvas1.transform.position.x, (0.206f + (((kedu.transform.localScale.y - 4.25f) / 40)  )), gmeCanvas1.transform.position.z);
        gmeCanvas2.transform.position = new Vector3(gmeCanvas2.transform.position.x, (0.206f + (((kedu2.transform.localScale.y - 4.25f) / 40f)  )), gmeCanvas2.transform.position.z);
    }


    public void Jia() 
    {

        // Unity's Slider clamps its value to its min and max, so repeated presses stop at the
        // limits.
        TimeSpeed.value += 1f;   
    }
    public void Jian()
    {
        TimeSpeed.value -= 1f;
    }
    public void click()
    {
        // Clears the shared object list before reloading the active scene, which resets all state
        // in this component.
        Lab3D.labObjs.Clear();
        UnityEngine.SceneManagement.Scene tmpScene = UnityEngine.SceneManagement.SceneManager.GetActiveScene();
        UnityEngine.SceneManagement.SceneManager.LoadScene(tmpScene.name);
    }
    public void Pause()
    {
        // Setting timeScale to 0 makes Time.deltaTime zero, so t and bar growth freeze in Update
        // while the text keeps refreshing.
        Time.timeScale = IsPause ? 1 : 0;
        IsPause = !IsPause;
        PauseText.text = IsPause ? strWord3 : strWord4;
    }
    public void TiShiMess(string text)
    {

        TipMess.text = text;
        // The message panel is resized to a fixed 243 by 48 each time before it is shown.
        _Message.GetComponent<RectTransform>().sizeDelta = new Vector2(243, 48);
        _Message.gameObject.SetActive(true);
    }
    public void ChangeLanguage()
    {
        Lab3D.LoadLanguages(Lab3D.currentSceneName);//让文本刷新
        txtOpenOff.text = Lab3D.languagesDic["测量开断路"];
        txtReset.text = Lab3D.languagesDic["重置仪表"];
        strWord1 = Lab3D.languagesDic["沿探针面流动的电流："];
        strWord2 = Lab3D.languagesDic["倍率："];
        strWord3 = Lab3D.languagesDic["继续"];
        PauseText.text = strWord4 = Lab3D.languagesDic["暂停"];
        // Keys are read only while the list is null, because after the first call the tag texts
        // hold translated text and would no longer match the dictionary keys.
        if (listTagsKey == null)
        {
            listTagsKey = new List<string>();
            for (int i = 0; i < listTags.Count; i++)
                listTagsKey.Add(listTags[i].text);
        }
        for (int i = 0; i < listTags.Count; i++)
        {
            // Each tag's original text, captured on the first call, is used as the lookup key.
            listTags[i].text = Lab3D.languagesDic[listTagsKey[i]];
        }
    }
}
