/*
 * Drives a pouring demonstration from the tag of flag. Start hides the pour visuals, sets up the
 * camera through Lab3D.labScene, records the start positions of shaobei1 and shaoping1, and loads
 * the button text. In Update, a "水滴" tag shows the pour and tilts ShaoBei, and bubble emission
 * grows once tmp reaches starttime. A "黑色水滴" tag hides the pour and drains the emission back to
 * zero. Dropping shaobei1 into the target area swaps it for shaobei2 and starts the pour
 * animation, while any other release away from home puts it back. The reset button reloads the
 * active scene.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public partial class phy_velverio_001_shiyanxiaoguo : MonoBehaviour
{
    private GameObject go;

    public GameObject ShaoBei;
    public Transform flag;

    //水滴、汽泡
    public ParticleSystem qipao;
    //水珠
    public ParticleSystem shuizhu;
    //球面倒水
    public ParticleSystem qiumiandaoshui;
    //水泡
    public ParticleSystem qipao2;
    //水汽
    public ParticleSystem shuiqi;
    //倒水
    public Transform daoshui;
    //倒水杯子
    public Transform daoshuishaobei;
    //烧杯1
    public GameObject shaobei1;
    //烧杯2
    public GameObject shaobei2;
    //有水烧杯
    public GameObject shaoping;
    //没水烧杯
    public GameObject shaoping1;
    //试管1
    public GameObject pingsai1;
    //试管2
    public GameObject pingsai2;

    float starttime;
    /// <summary>
    /// Seconds spent pouring so far, compared against starttime to decide when bubbles begin.
    /// </summary>
    float tmp;
    //动画播放器
    Animation aa;
    //动画是否播放完成
    bool IsEnd;

    //UI文本框
    public Text textBtn1;
    public Text textBtnReset;
    // Use this for initialization
    void Start()
    {
        aa = daoshui.GetComponent<Animation>();
        daoshui.GetComponent<Renderer>().enabled = false;
        daoshuishaobei.GetComponent<Renderer>().enabled = false;
        qipao.gameObject.SetActive(false);
        qiumiandaoshui.gameObject.SetActive(false);
        shuizhu.gameObject.SetActive(false);
        Lab3D.labScene.initCameraPosition1 = new Vector3(0.13f, 0.423f, -0.835f);
        Lab3D.labScene.initLookAtPosition1 = new Vector3(0.13f, 0.32f, 0);
        Lab3D.labScene.initfieldOfView1 = Lab3D.labScene.initFieldOfView1Value;
        Lab3D.labScene.backGroundColor1 = new Color(80f / 255, 80f / 255, 80f / 255, 1);
        Lab3D.currentSceneName = "initsence";
        Lab3D.currentSceneTitleName = "初中生物人教版七年级上册 ";
        Lab3D.currentSceneNotesName = "植物的根实验结果";
        Lab3D.titleNamePY = "";
        // Applies the camera position, look-at point, field of view and background colour that
        // were just stored on Lab3D.labScene.
        Lab3D.labScene.iniTCamrea(GameObject.Find("Main Camera").GetComponent<Camera>(), 1);
        yssb1 = shaobei1.transform.position;
        yssp1 = shaoping1.transform.position;
        //语言初始化开始
        ChangeLanguage();
        //语言初始化结束
    }

    // Update is called once per frame
    void Update()
    {
        //动画没有播放时，停止倒水
        if (!aa.isPlaying)
        {
            // Whenever the pour animation is not playing, daoshui falls back to the end-of-pour
            // tag.
            daoshui.tag = "黑色水滴";
        }
        //倒水中
        if (flag.CompareTag("水滴"))
        {
            daoshuishaobei.GetComponent<Renderer>().enabled = true;
            shuizhu.gameObject.SetActive(true);
            iTween.RotateTo(ShaoBei, new Vector3(0, 180, -5), 16);
            //球面倒水
            qiumiandaoshui.gameObject.SetActive(true);
            tmp += Time.deltaTime;
            if (tmp >= starttime)
            {
                //汽泡增加
                qipao.gameObject.SetActive(true);
                // The rate grows by about 40 per second; at 60 frames per second each frame adds
                // roughly 0.67.
                qipao.emissionRate += Time.deltaTime * 40;
            }
        }
        //倒水结束
        if (flag.CompareTag("黑色水滴"))
        {
            shuizhu.gameObject.SetActive(false);
            qiumiandaoshui.gameObject.SetActive(false);
            // Bubbles and the pouring cup are hidden only after the emission rate has drained to
            // zero or below.
            if (0f >= qipao.emissionRate)
            {
                qipao.gameObject.SetActive(false);
                daoshuishaobei.GetComponent<Renderer>().enabled = false;
            }
            else
            {
                if (!IsEnd)
                {
                    IsEnd = true;
                    // IsEnd makes this move of shaobei2 and the hiding of daoshui happen once, on
                    // the first frame after the pour ends.
                    iTween.MoveTo(shaobei2, new Vector3(0.616f, -0.000292182f, 0), 1);
                    iTween.RotateTo(shaobei2, Vector3.zero, 1);
                    daoshui.gameObject.SetActive(false);
                }
                //汽泡减少
                qipao.emissionRate -= Time.deltaTime * 120;
            }
        }
        //烧杯放到位置后开始倒水
        if (shaoping.activeSelf && shaobei1.transform.position.x < 0.47f && shaobei1.transform.position.y > 0.1f)
        {
            // Waits until the mouse is released, so nothing swaps while the beaker is still being
            // dragged.
            if (Lab3D.mouseState != 0)
                return;
            shaobei1.SetActive(false);
            shaobei1.transform.position = yssb1;
            shaobei2.SetActive(true);
            // If the pouring cup is already visible, the pour has already started, so it is not
            // restarted.
            if (daoshuishaobei.GetComponent<Renderer>().enabled)
                return;
            daoshui.GetComponent<Renderer>().enabled = true;
            daoshuishaobei.GetComponent<Renderer>().enabled = true;
            daoshui.tag = "水滴";
            qipao.gameObject.SetActive(false);
            aa.Play();
            // A speed of 0.25 makes the clip play four times as long as normal.
            aa["ShaoBei"].speed = 0.25f;
            return;
        }

        if (Vector3.Distance(shaobei1.transform.position, yssb1) > 0.05f)
        {
            if (Lab3D.mouseState != 0)
            {
                return;
            }
            // Puts a released shaobei1 0.05 above its start. That is exactly 0.05 away, which does
            // not pass the greater-than test, so it is not moved again on later frames.
            shaobei1.transform.position = yssb1 + new Vector3(0, 0.05f, 0);
        }
    }

    /// <summary>
    /// UI上按钮事件调用函数
    /// </summary>
    public void OnButtonDown()
    {
        // Sets a Lab3D flag while a UI button is pressed.
        Lab3D.isMouseCtrlButton = true;
    }
    public void OnButtonClick(GameObject sender)
    {
        Lab3D.labObjs.Clear();
        //重置当前实验数据
        Scene scene = SceneManager.GetActiveScene();
        // Reloading the active scene discards all experiment state, which is how the reset works.
        SceneManager.LoadScene(scene.name);
    }

    //语言切换函数
    public void ChangeLanguage()
    {
        // Loads the text table for the current scene; both keys below must be in it.
        Lab3D.LoadLanguages(Lab3D.currentSceneName);
        textBtn1.text = Lab3D.languagesDic["btn1"];       //UI上按钮文字
        textBtnReset.text = Lab3D.languagesDic["btnReset"];       //UI上按钮文字
    }

    private IEnumerator ChangeViewPos()
    {
        yield return new WaitForSeconds(0.1f);
    }
}
