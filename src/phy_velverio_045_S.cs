/*
 * Sets the Hall-effect lab scene's camera and scene fields on Lab3D, then fills the button texts
 * from the scene's language pack.
 */
using UnityEngine;
using UnityEngine.UI;

public class phy_velverio_045_S : MonoBehaviour
{
    public Text textBtnOpen;
    public Text textBtnReset;

    /// <summary>
    /// These are static, so the translated open and close labels are reached through the type
    /// itself and shared by every instance.
    /// </summary>
    public static string strLanguage1;
    public static string strLanguage2;

    // Use this for initialization
    void Start()
    {
        //初始化场景
        Lab3D.labScene.initCameraPosition1 = new Vector3(-0.0f, 0.45f, -0.8f);
        Lab3D.labScene.iniTCamrea(GameObject.Find("[CameraRig]/Camera (eye)").GetComponent<Camera>(), 1);
        Lab3D.currentSceneName = "試驗二十三 霍爾効應";
        Lab3D.currentSceneTitleName = "試驗名稱";
        Lab3D.currentSceneNotesName = "實驗原理：";

        Lab3D.titleNamePY = "試驗二十三  霍爾効應";
        Lab3D.labScene.backGroundColor1 = new Color(80.0f / 255.0f, 80.0f / 255.0f, 80.0f / 255.0f, 1.0f);
        Lab3D.labScene.initLookAtPosition1 = new Vector3(-0.0f, 0.3f, 0.0f);//初始相机的注视点
        Lab3D.labScene.initfieldOfView1 = Lab3D.labScene.initFieldOfView1Value;//初始相机焦距

        ChangeLanguage();
    }

    //更改语言
    public void ChangeLanguage()
    {
        // Loading must come before the lookups, because the Lab3D.currentSceneName set in Start is
        // what LoadLanguages is given.
        Lab3D.LoadLanguages(Lab3D.currentSceneName);
        textBtnReset.text = Lab3D.languagesDic["復位"];
        strLanguage1 = Lab3D.languagesDic["開"];
        strLanguage2 = Lab3D.languagesDic["關"];

        textBtnOpen.text = strLanguage1;


    }
}
