/*
 * Acts as the scene controller and is reached by other scripts as a singleton. Start configures
 * the Lab3D scene fields and camera, then loads the labels. Show toggles IsShow and sets the
 * visibility of the charge markers on both glass rods, the rubber rod and the hook. Other scripts
 * read IsShow and the rod references through instance. ChangeLanguage fills the toggle and reset
 * button texts from Lab3D's language dictionary.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Valve.VR;
using static Lab3D;

public class phy_velverio_037_S : MonoBehaviour
{
    public static phy_velverio_037_S instance;



    public bool IsShow = false;
    public Text textShow;
    public GameObject gmeDianHeParentInWanGou;


    public dianhejiangdexianghuzhuoyong1 scriptsBoLiBang1;
    public dianhejiangdexianghuzhuoyong1 scriptsBoLiBang2;
    public dianhejiangdexianghuzhuoyong1 scriptsXiangJiaoBang;


    void Start()
    {


        currentSceneNotesName = "HuaLunZu";

        titleNamePY = "简单的机械";

        // The camera start position and look-at point are set before iniTCamrea is called with
        // index 1 below.
        labScene.initCameraPosition1 = new Vector3(-0f, 0.45f, -0.8f);
        labScene.initLookAtPosition1 = new Vector3(-0f, 0.35f, 0f);
        Lab3D.labScene.initfieldOfView1 = Lab3D.labScene.initFieldOfView1Value;
        labScene.backGroundColor1 = new Color(0.3137255f, 0.3137255f, 0.3137255f, 1);


        // currentSceneName must be set before ChangeLanguage runs, because that method loads
        // languages by this name.
        currentSceneName = "hualunzu";
        currentSceneTitleName = "滑轮组";


        Lab3D.labScene.iniTCamrea(GameObject.Find("camera_0").GetComponent<Camera>(), 1);

        ChangeLanguage();


        // instance is set only after Start has finished, so other scripts reading
        // phy_velverio_037_S.instance before then get null.
        instance = this;
    }


    private string strLanguage1;
    private string strLanguage2;

    public Text textBtnReset;

    public void Show()
    {
        IsShow = !IsShow;
        // The label follows the new state: strLanguage2 while IsShow is true, strLanguage1 while
        // it is false.
        textShow.text = IsShow ? strLanguage2 : strLanguage1;

        // Both Zheng lists use the same index i, so ListGmeRealZheng must hold at least as many
        // entries as ListGmeSelfZheng.
        for (int i = 0; i < scriptsBoLiBang1.ListGmeSelfZheng.Count; i++)
        {
            scriptsBoLiBang1.ListGmeSelfZheng[i].SetActive(IsShow);
            scriptsBoLiBang1.ListGmeRealZheng[i].SetActive(IsShow);
        }
        // While isAlldianhe is set, this rod's self Fu markers are left as they are.
        if (!scriptsBoLiBang1.isAlldianhe)
        {
            for (int i = 0; i < scriptsBoLiBang1.ListGmeSelfFu.Count; i++)
            {
                scriptsBoLiBang1.ListGmeSelfFu[i].SetActive(IsShow);
            }
        }
        for (int i = 0; i < scriptsBoLiBang1.ListGmeRealFu.Count; i++)
        {
            // The RealFu entries are components: each is enabled or disabled, and its first child
            // is toggled, so every entry needs at least one child.
            scriptsBoLiBang1.ListGmeRealFu[i].enabled = IsShow;
            scriptsBoLiBang1.ListGmeRealFu[i].transform.GetChild(0).gameObject.SetActive(IsShow);
        }



        for (int i = 0; i < scriptsBoLiBang2.ListGmeSelfZheng.Count; i++)
        {
            scriptsBoLiBang2.ListGmeSelfZheng[i].SetActive(IsShow);
            scriptsBoLiBang2.ListGmeRealZheng[i].SetActive(IsShow);
        }
        if (!scriptsBoLiBang2.isAlldianhe)
        {
            for (int i = 0; i < scriptsBoLiBang2.ListGmeSelfFu.Count; i++)
            {
                scriptsBoLiBang2.ListGmeSelfFu[i].SetActive(IsShow);
                scriptsBoLiBang2.ListGmeSelfFu[i].transform.GetChild(0).gameObject.SetActive(IsShow);
            }
        }
        for (int i = 0; i < scriptsBoLiBang2.ListGmeRealFu.Count; i++)
        {
            scriptsBoLiBang2.ListGmeRealFu[i].enabled = IsShow;
            scriptsBoLiBang2.ListGmeRealFu[i].transform.GetChild(0).gameObject.SetActive(IsShow);
        }



        // The rubber rod's fur-charge lists are toggled the same way as the glass rods' lists:
        // Zheng objects are set active, and Fu components are enabled together with their first
        // child.
        for (int i = 0; i < scriptsXiangJiaoBang.ListGmeMaoPiZheng.Count; i++)
        {

            scriptsXiangJiaoBang.ListGmeMaoPiZheng[i].SetActive(IsShow);
        }
        for (int i = 0; i < scriptsXiangJiaoBang.ListGmeMaoPiFu.Count; i++)
        {

            scriptsXiangJiaoBang.ListGmeMaoPiFu[i].enabled = IsShow;
            scriptsXiangJiaoBang.ListGmeMaoPiFu[i].transform.GetChild(0).gameObject.SetActive(IsShow);
        }

        // isAlldianhe picks which charge parent on the rubber rod follows IsShow; the other one is
        // left untouched.
        if (scriptsXiangJiaoBang.isAlldianhe)
        {
            scriptsXiangJiaoBang.gmeDianHeParent.SetActive(IsShow);
        }
        else
        {
            scriptsXiangJiaoBang.gmeDianHeParentReal.SetActive(IsShow);
        }


        // The hook markers follow IsShow only while their parent is active, so a toggle made while
        // the parent is hidden is not applied to them.
        if (gmeDianHeParentInWanGou.transform.parent.gameObject.activeSelf)
        {
            gmeDianHeParentInWanGou.SetActive(IsShow);
        }

    }

    public void ChangeLanguage()
    {
        Lab3D.LoadLanguages(Lab3D.currentSceneName);
        strLanguage1 = Lab3D.languagesDic["隐藏"];
        // textShow starts with strLanguage1, which matches IsShow starting as false.
        textShow.text = strLanguage1;
        strLanguage2 = Lab3D.languagesDic["显示"];

        textBtnReset.text = Lab3D.languagesDic["重置"];
    }
}
