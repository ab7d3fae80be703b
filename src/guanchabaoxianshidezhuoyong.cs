/*
 * Sets up the photoelectric-effect lab scene and moves a meter needle. While the kaiguan switch
 * rests near zero rotation and _OpenOffCtrl is open, FixedUpdate swings gmeZhen toward an angle
 * set by this object's x position. Once x passes -0.2, Update activates BS, and that sends the
 * needle's target back to zero.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class guanchabaoxianshidezhuoyong : MonoBehaviour
{
    public Transform kaiguan;
    public Transform baoxiansi;
    public float m_fDestruktionSpeed;
    public Material m_Mat;
    public float m_fTime = 0;
    public _Switch_S tmpSwitch;
    public GameObject BS;
    public OpenOffCtrl _OpenOffCtrl;
    public GameObject gmeZhen;
    public float anglePH;
    public float angleF = 0;
    public float angleV = 0;
    public float angleS = 0;

    public Text textBtnOpenOff;
    public Text textBtnReset;
    public GameObject[] obj;
    string[] objKey;
    public Transform zhishideng;

    void Start()
    {
        //初始化场景
        Lab3D.labScene.initCameraPosition1 = new Vector3(-0.0f, 0.4f, -0.8f);
        Lab3D.labScene.iniTCamrea(GameObject.Find("[CameraRig]/Camera (eye)").GetComponent<Camera>(),1);
        Lab3D.currentSceneName = "试验二十六 光电效应";
        Lab3D.currentSceneTitleName = "试验名称";
        Lab3D.currentSceneNotesName = "实验原理：";

        Lab3D.titleNamePY= "试验二十三  光电效应";
        Lab3D.labScene.backGroundColor1 = new Color(80.0f / 255.0f, 80.0f / 255.0f, 80.0f / 255.0f, 1.0f);
        Lab3D.labScene.initLookAtPosition1 = new Vector3(-0.0f, 0.31f, 0.0f);//初始相机的注视点
        Lab3D.labScene.initfieldOfView1 = Lab3D.labScene.initFieldOfView1Value;//初始相机焦距

        // The material instance is cached so that Update can write _Cutoff. m_fTime is then forced
        // to 1.5, overriding any inspector value.
        m_Mat = baoxiansi.GetComponent<MeshRenderer>().material;
        ChangeLanguage();
        m_fTime = 1.5f;
    }

    void Update()
    {
        //获取碰撞器的欧拉角
        Quaternion rot;
        rot = kaiguan.rotation;
        // eulerAngles.z lies between 0 and 360, so only rotations from 0 up to just under 1 degree
        // count as closed; a reading of 359.5 does not.
        if (rot.eulerAngles.z < 1 && transform.position.x > -0.200 && _OpenOffCtrl.IsOpen)
        {
            BS.SetActive(true);
            m_Mat.SetFloat("_Cutoff", m_fTime);
        }
    }
    void FixedUpdate()
    {
        if (kaiguan.rotation.eulerAngles.z < 1 && _OpenOffCtrl.IsOpen && !BS.activeSelf)
        {
            // Example: x = -0.2 gives (0.1346 × 200) + 15 = 41.92 degrees of target.
            anglePH = ((transform.position.x + 0.3346f) * 200) + 15f;
        }
        else
        {
            anglePH = 0;
        }
        // This is a damped spring: the force pulls angleS toward anglePH and angleV damps it. Each
        // step is scaled by Time.fixedDeltaTime × 16, so at 0.02 s the velocity and the angle
        // advance by 0.32 of the force and the velocity.
        angleF = anglePH * 0.01f + (anglePH - angleS) / 2 - angleV / 4;
        angleV += (angleF / 5) * Time.fixedDeltaTime * 80;
        angleS += (angleV / 5) * Time.fixedDeltaTime * 80;
        gmeZhen.transform.localEulerAngles = new Vector3(37, 0, 22.5f - angleS);

    }
    public void buttonclick()
    {

        // Reloading the active scene resets every field here to its starting state.
        SceneManager.LoadScene(SceneManager.GetActiveScene().name);

    }
    //更改语言
    public void ChangeLanguage()
    {
        // 加载语言包
        Lab3D.LoadLanguages(Lab3D.currentSceneName);
        textBtnOpenOff.text = Lab3D.languagesDic["开"];
        textBtnReset.text = Lab3D.languagesDic["复位"];

        if (objKey == null)
        {
            objKey = new string[3];
            for (int i = 0; i < 3; i++)
                objKey[i] = obj[i + 4].GetComponent<TextMesh>().text;
        }

        //更改三维标签语言
        for (int i = 0; i < 3; i++)
        {
            // Labels at obj[4] to obj[6] are translated using their original text, captured on the
            // first call, as the key, so obj needs at least 7 entries.
            obj[i + 4].GetComponent<TextMesh>().text = Lab3D.languagesDic[objKey[i]];
        }
    }
}
