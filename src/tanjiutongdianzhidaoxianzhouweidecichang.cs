/*
 * Runs the lab scene on the magnetic field around a wire carrying current. Start names the scene,
 * places the camera, sets the note and title keys, and then loads the language texts. Each frame
 * the switch state in scriptOpenOff drives the display. When it is open, the diagram and pointer
 * show, the needles ease toward angles picked by isRightToLeft, and IsShowI toggles the arrows.
 * When it is closed, these are hidden and the real needle eases back to identity. The buttons flip
 * direction, reload the scene, or toggle the current arrows.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class tanjiutongdianzhidaoxianzhouweidecichang : MonoBehaviour {


    #region 变量
    public Text ButtonTest;//展示I的方向按钮中的文字
    public bool IsShowI;//是否展示I的方向
    public GameObject jiantou1;//小磁针上的箭头
    public bool isKaiGuanOn;//开关是否旋转到位
    public Transform kaiguan;//开关的Transform

    public Transform dir;//箭头
    public float kaiguanOffset;//磁针和开关的旋转偏移量
    public Transform pointLight;//箭头指向
    public Transform dianYuan;//电源
    public bool isRightToLeft;//是否使电流方向颠倒
    public Transform xiaoCiZhenRot;//小磁针的Transform
    public Transform jianTouTra;//小磁针上磁场的箭头
    public Transform shiYiTuJianTouTra;//示意图中的箭头
    public Transform huanTra;//更换方向的Transform
    public Transform shiYiTu;//示意图
    public Transform shiYiTuCiZhen1;//示意图小磁针1
    public Transform shiYiTuCiZhen2;//示意图小磁针2
    public Transform shiYiTuCiZhen3;//示意图小磁针3
    public Transform shiYiTuCiZhen4;//示意图小磁针4
    public float speed;//速度
    private Color minColor;
    private Color maxColor;
    private float minIntensity;
    private float maxIntensity;
    public float fBili;//放大倍率
    public Text txtChangeDir;//改变方向中的文字
    public Text txtReset;//复位中的文字
    private string strWord1;//按钮1中的文字
    private string strWord2;//按钮2中的文字
    public OpenOffCtrl scriptOpenOff;//导致开关动画播放语言脚本
    #endregion

    #region 游戏物体Start，初始化使用
    void Start()
    {
        // This is set first because ChangeLanguage loads its texts by this scene name.
        Lab3D.currentSceneName = "a3_7-35"; //当前物理场景名称取名规则：年级（初一a1,初二a2,初三a3） 年级顺序 实验顺序通过顺序 如，a1_3_7_8;
        #region 初始化物理场景相机
        Lab3D.labScene.backGroundColor1 = new Color(80 / 255f, 80 / 255f, 80 / 255f, 255 / 255f);//虚拟场景背景颜色
        Lab3D.labScene.initCameraPosition1 = new Vector3(-0f, 0.45f, -0.8f);//相机初始化位置
        Lab3D.labScene.initLookAtPosition1 = new Vector3(-0.0f, 0.35f, 0f);//初始化相机观察点
        Lab3D.labScene.initfieldOfView1 = Lab3D.labScene.initFieldOfView1Value;//画面摄像机视野大小初始化
        Lab3D.labScene.iniTCamrea(GameObject.Find("MainCamera").GetComponent<Camera>(), 1);//初始化场景相机
        #endregion

        Lab3D.currentSceneNotesName = "cN_geneatmag"; //当前物理场景实验注释名39_CXXX_switch       
        Lab3D.currentSceneTitleName = "19_PY044"; //当前物理场景名称多语言编号
        Lab3D.titleNamePY = "s11_4_18"; //当前物理场景名称拼音            

        ChangeLanguage();//加载多语言
    }
    #endregion

    private void Update()
    {
        #region 开关开时，小磁针偏转
        // The switch is polled every frame, so the display follows IsOpen without any event
        // wiring.
        if (scriptOpenOff.IsOpen == true)
        {
            shiYiTu.gameObject.SetActive(true);//示意图显示
            pointLight.gameObject.SetActive(true);//指向磁针的箭头
            #region 向左移动的箭头状态
            // The two cases differ by 180 degrees. The diagram needles aim at yaw 180 or 0, and
            // the real needle at 90 or 270.
            if (isRightToLeft == false)
            {
                //小磁针的偏转
                shiYiTuCiZhen1.localRotation = Quaternion.Lerp(shiYiTuCiZhen1.localRotation, Quaternion.Euler(new Vector3(0, 180, 0)), speed * Time.deltaTime);
                shiYiTuCiZhen2.localRotation = Quaternion.Lerp(shiYiTuCiZhen2.localRotation, Quaternion.Euler(new Vector3(0, 180, 0)), speed * Time.deltaTime);
                shiYiTuCiZhen3.localRotation = Quaternion.Lerp(shiYiTuCiZhen3.localRotation, Quaternion.Euler(new Vector3(0, 180, 0)), speed * Time.deltaTime);
                shiYiTuCiZhen4.localRotation = Quaternion.Lerp(shiYiTuCiZhen4.localRotation, Quaternion.Euler(new Vector3(0, 180, 0)), speed * Time.deltaTime);
                // Quaternion.Lerp clamps t to 0..1. With a speed of 2 at 60 fps, each frame closes
                // about 3.3% of the remaining angle, so the needle approaches its target without
                // ever exactly reaching it.
                xiaoCiZhenRot.localRotation = Quaternion.Lerp(xiaoCiZhenRot.localRotation, Quaternion.Euler(new Vector3(0, 90, 0)), speed * Time.deltaTime);
            }
            #endregion

            #region 向右移动的箭头状态
            else
            {
                shiYiTuCiZhen1.localRotation = Quaternion.Lerp(shiYiTuCiZhen1.localRotation, Quaternion.Euler(new Vector3(0, 0, 0)), speed * Time.deltaTime);
                shiYiTuCiZhen2.localRotation = Quaternion.Lerp(shiYiTuCiZhen2.localRotation, Quaternion.Euler(new Vector3(0, 0, 0)), speed * Time.deltaTime);
                shiYiTuCiZhen3.localRotation = Quaternion.Lerp(shiYiTuCiZhen3.localRotation, Quaternion.Euler(new Vector3(0, 0, 0)), speed * Time.deltaTime);
                shiYiTuCiZhen4.localRotation = Quaternion.Lerp(shiYiTuCiZhen4.localRotation, Quaternion.Euler(new Vector3(0, 0, 0)), speed * Time.deltaTime);
                xiaoCiZhenRot.localRotation = Quaternion.Lerp(xiaoCiZhenRot.localRotation, Quaternion.Euler(new Vector3(0, 270, 0)), speed * Time.deltaTime);
            }
            #endregion

            #region 方向显示
            // IsShowI matters only while the switch is open. The closed branch hides both arrows
            // whatever its value.
            if (IsShowI == true)
            {
                shiYiTuJianTouTra.gameObject.SetActive(true);
                jianTouTra.gameObject.SetActive(true);
            }
            else
            {
                shiYiTuJianTouTra.gameObject.SetActive(false);
                jianTouTra.gameObject.SetActive(false);        //小磁针上的磁场箭头关闭
            }
            #endregion
        }
        #endregion
        #region 开关关时的恢复初始化
        else
        {
            // In the closed branch the diagram needles keep their last rotation, since the whole
            // diagram is hidden. Only xiaoCiZhenRot eases back.
            shiYiTu.gameObject.SetActive(false);//示意图隐藏
            pointLight.gameObject.SetActive(false);//指向磁针的箭头
            jianTouTra.gameObject.SetActive(false);//调整箭头影藏
            shiYiTuJianTouTra.gameObject.SetActive(false);//调整箭头影藏
            //小磁针恢复初始化
            xiaoCiZhenRot.localRotation = Quaternion.Lerp(xiaoCiZhenRot.localRotation, Quaternion.identity, speed * Time.deltaTime);
        }
        #endregion
    }

    #region 改变方向

    /// <summary>
    /// 点击改变方向的按钮
    /// </summary>
    public void OnClickChangeIButton()
    {
        // The flag and the models flip together. Each click adds 180 degrees, so two clicks
        // restore the original orientation and the flag stays in step with the visuals.
        isRightToLeft = !isRightToLeft;//布尔值变反
        // The power source turns about y, while the three arrows turn about z.
        dianYuan.localEulerAngles += new Vector3(0, 180, 0);
        huanTra.localEulerAngles += new Vector3(0, 0, 180);
        jianTouTra.localEulerAngles += new Vector3(0, 0, 180);
        shiYiTuJianTouTra.localEulerAngles += new Vector3(0, 0, 180);
    }
    /// <summary>
    /// 重新开始按钮点击
    /// </summary>
    public void OnClickRestartButton()
    {
        // Lab3D.labObjs is static, so it outlives the scene load. It is emptied before the reload.
        Lab3D.labObjs.Clear();
        Scene currentScene = SceneManager.GetActiveScene();
        // Reloading the active scene by name runs Start again, which resets the flags, rotations
        // and texts to their scene defaults.
        SceneManager.LoadScene(currentScene.name);
    }
    #endregion

    /// <summary>
    /// 点击显示电流方向
    /// </summary>
    public void OnClickShowIDirButton()
    {
        // The label shows strWord2 while the arrows are shown and strWord1 otherwise.
        // ChangeLanguage fills both strings.
        IsShowI = !IsShowI;
        if (IsShowI == true)
        {
            ButtonTest.text = strWord2;
        }
        else
        {
            ButtonTest.text = strWord1;
        }
    }
    /// <summary>
    /// 多语言
    /// </summary>
    public void ChangeLanguage()
    {
        Lab3D.LoadLanguages(Lab3D.currentSceneName);//加载当前场景的多语言
        // The label starts as strWord1, the text used when IsShowI is false.
        strWord1 = Lab3D.languagesDic["32_255_|"];//按钮1中的文字
        ButtonTest.text = strWord1;
        strWord2 = Lab3D.languagesDic["32_255_|"];//按钮2中的文字
        txtChangeDir.text = Lab3D.languagesDic["32_1048_"];//改变方向中的文字
        txtReset.text = Lab3D.languagesDic["32_148_"];//复位中的文字
    }

    /// <summary>
    /// Waits 0.1 seconds and then ends without doing anything else.
    /// </summary>
    IEnumerator ChangeViewPos()
    {

        yield return new WaitForSeconds(0.1f);
    }
}
