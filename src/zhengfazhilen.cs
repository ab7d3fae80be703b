/*
 * Each frame moves kedu's y scale toward a target at rate zhengfa and stops exactly at the target.
 * While jiujing is true the target is lenshuiwendu; reaching it clears jiujing, so the target
 * becomes changwen. While this object's x lies between 0 and 0.1, shanzi swings and the rate rises
 * to 0.6. Leaving the shanziFen trigger sets jiujing again, and Start sets up the scene camera and
 * texts.
 */
using System.Collections;

using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class zhengfazhilen : MonoBehaviour
{
    public Transform shuizhu,kedu,shanzi;
    public float lenshuiwendu;
    public float changwen;
    public float dangqianwendu;
    public float speed= 0.05f;
    public float zhengfa = 0.5f;
    public float shanshanzishudu = 600;
    public bool jiujing=true;
    Quaternion ff, tt;
    float dir =1;
    //测试
    GameObject gmeObjMain;
    LabObject labObj;
    //显示ui
    public GameObject gmeFollow;
    public GameObject gmeCanvasShow;
    //更改语言
    public Text textBtnReset;
    public Text textTag;

    void Start()//实验参数初始化：1视角初始化，2文字/语言加载，3标题加载，4背景色
    {
        Lab3D.labScene.initCameraPosition1 = new Vector3(-0.0f, 0.45f, -0.8f);
        Lab3D.labScene.initLookAtPosition1 = new Vector3(-0.0f, 0.25f, 0.0f);
        Lab3D.labScene.initfieldOfView1 = Lab3D.labScene.initFieldOfView1Value;
        Lab3D.labScene.backGroundColor1 = new Color(0.3137255f, 0.3137255f, 0.3137255f, 1f);
        Lab3D.currentSceneName = "声学_发声_光发声_声波的发声和传播_受迫振动";
        Lab3D.currentSceneTitleName = "声波/发声和传声（脸：水+发发声时）";
        Lab3D.currentSceneNotesName = "实验仪器：电磁炉 烧杯 量筒 音叉装置 音叉 泡沫块 温度计 支架";
        Lab3D.titleNamePY = "FA FA ZHI RE,";
        Lab3D.labScene.iniTCamrea(GameObject.Find("Main Camera").GetComponent<Camera>(), 1);
        ChangeLanguage();
    }

    void Update()
    {
        if (jiujing)
        {
            dangqianwendu = lenshuiwendu;
            // Away from the fan the rate is 0.05; under it, the 0.6 the fan set last frame stays.
            if (!(transform.position.x > 0 && transform.position.x < 0.1f)) zhengfa = 0.05f;
        }
        else dangqianwendu = changwen;

        // The sign of speed picks the direction: for example, y 0.2 below a target of 0.5 gives
        // speed +0.05, so at deltaTime 0.02 the scale grows by 0.001 per frame.
        if (kedu.localScale.y <= dangqianwendu) speed = zhengfa;
        else speed = -zhengfa;

        float shufu = kedu.localScale.y + speed * Time.deltaTime;//模拟温度计液柱变化
        if (speed > 0)
        {
            // Clamping stops overshoot, and reaching the target from either side clears jiujing,
            // so the next frame aims at changwen.
            if (shufu >= dangqianwendu)
            {
                shufu = dangqianwendu;
                jiujing = false;
            }
        }
        else if (shufu < dangqianwendu)
        {
            shufu = dangqianwendu;
            jiujing = false;
        }
        kedu.localScale = new Vector3(kedu.localScale.x, shufu, kedu.localScale.z);

        if (transform.position.x > 0 && transform.position.x < 0.1f)
        {
            // The 0.6 rate is set only while jiujing is true, and it returns to 0.05 on a later
            // frame that has jiujing true and x outside the range.
            if (jiujing) zhengfa = 0.6f;
            // eulerAngles.z lies in 0 to 360, so the swing reverses above 300 and below 240,
            // turning at shanshanzishudu degrees per second.
            if (shanzi.rotation.eulerAngles.z > 300)
            {
                dir = -1;
            }
            else if (shanzi.rotation.eulerAngles.z < 240)
            {
                dir = 1;
            }
            shanzi.Rotate(new Vector3(0, 0, dir * Time.deltaTime * shanshanzishudu));
        }
        // Only the canvas y follows gmeFollow; its x and z are kept.
        gmeCanvasShow.transform.position = new Vector3(gmeCanvasShow.transform.position.x, gmeFollow.transform.position.y, gmeCanvasShow.transform.position.z);
    }
    private void OnTriggerExit(Collider other)
    {
        if (other.name == "shanziFen")
        {
            jiujing = true;//开始
        }
    }
    //更新界面
    public void Again()
    {
        // Reloading the active scene runs Start again and restores every field to its scene value.
        SceneManager.LoadScene(SceneManager.GetActiveScene().name);
    }
    //语言切换
    public void ChangeLanguage()
    {
        Lab3D.LoadLanguages(Lab3D.currentSceneName);
        textBtnReset.text = Lab3D.languagesDic["Again"];
        textTag.text = Lab3D.languagesDic["TextTag1"];
    }
    IEnumerator ChangeViewPos()
    {
        yield return new WaitForSeconds(0.1f);//就好比故意等待0.1秒
    }
}
