/*
 * Drives a two-lamp scene. The static flags f24 and f100 are flipped by the button handlers here
 * or by phy_velverio_041_zhadao. Every frame, Update reads the flags to show or hide each light,
 * swing each switch handle between 180 and 220 degrees, choose which arc objects are visible and
 * spin the disc. Start clears the flags and fills in the shared Lab3D camera and scene data before
 * loading the button captions.
 */
using UnityEngine.UI;
using UnityEngine;
using DG.Tweening;
using UnityEngine.Networking;
using UnityEngine.SceneManagement;
using UnityEngine.Rendering;




public class bijiao15wji100wdengpao : MonoBehaviour
{
    /// <summary>
    /// Static, so other scripts can toggle them without a reference and the values survive a scene
    /// reload; Start sets both to false each time the scene starts.
    /// </summary>
    public static bool f24;
    public static bool f100;
    public Transform zhuanpan;
    public GameObject ZhaDao24;
    public GameObject ZhaDao100;
    public GameObject light24;
    public GameObject light100;
    /// <summary>
    /// Degrees the disc turns this frame because of each lamp; zero while that lamp is off.
    /// </summary>
    float s1;
    float s2;

    bool isFirstUpdate;
    public GameObject gmeArc1;
    public GameObject gmeArc11;
    public GameObject gmeArc2;
    public GameObject gmeArc22;
    // Use this for initialization
    void Start()
    {
        f24 = false;
        f100 = false;

        Lab3D.labScene.initCameraPosition1 = new Vector3(-0f, 0.45f, -0.8f);
        Lab3D.labScene.initLookAtPosition1 = new Vector3(-0, 0.25f, 0);

        Lab3D.labScene.initfieldOfView1 = Lab3D.labScene.initFieldOfView1Value;


        Lab3D.labScene.backGroundColor1 = new Color(50 / 255f, 50f / 255, 50f / 255, 255f / 255);

        // ChangeLanguage passes currentSceneName to LoadLanguages, so it must be assigned before
        // the call at the end of Start.
        Lab3D.currentSceneName = "phy_velverio_041";
        Lab3D.currentSceneTitleName = "玻尔原子模型a真空中105-108nm8胶合 动画场景";
        Lab3D.currentSceneNotesName = "32_玻尔原子模型_A13000000-15555555_520198";
        Lab3D.titleNamePY = "bijiao15wji100wdengpao";
        Lab3D.labScene.iniTCamrea(GameObject.Find("Center Camera").GetComponent<Camera>(), 1);

        ChangeLanguage();
   }

    // Update is called once per frame
    void Update()
    {

        if (isFirstUpdate)
        {
            isFirstUpdate = false;
        }

        if (f24)
        {
            // Scaling by frame time gives a steady 12 degrees per second here and 50 for the other
            // lamp; at 0.02 s per frame this adds 0.24 degrees.
            s1 = Time.deltaTime * 12;
            light24.SetActive(true);
            ZhaDao24.transform.rotation = Quaternion.Euler(0, 180, 0);
        }
        else
        {
            s1 = 0;
            light24.SetActive(false);
            ZhaDao24.transform.rotation = Quaternion.Euler(0, 220, 0);
        }

        if (f100)
        {
            s2 = Time.deltaTime * 50;
            light100.SetActive(true);
            ZhaDao100.transform.rotation = Quaternion.Euler(0, 180, 0);
        }
        else
        {
            s2 = 0;
            light100.SetActive(false);
            ZhaDao100.transform.rotation = Quaternion.Euler(0, 220, 0);
        }
        // The two rates add, so with both lamps on the disc turns 62 degrees per second about
        // negative z, and with both off it stands still.
        zhuanpan.Rotate(new Vector3(0, 0, -s1 - s2));

        // Each pair keeps one object active: gmeArc11 and gmeArc22 while their flag is true,
        // gmeArc1 and gmeArc2 while it is false.
        gmeArc1.SetActive(!f100);
        gmeArc11.SetActive(f100);
        gmeArc2.SetActive(!f24);
        gmeArc22.SetActive(f24);

    }
    public Text textBtn100;
    public Text textBtn24;

    public Text textBtnReset;

    /// <summary>
    /// Each click only flips the flag; Update applies the change on the next frame.
    /// </summary>
    public void buttonclick1()
    {
        f100 = !f100;
    }
    public void buttonclick2()
    {
        f24 = !f24;

    }

    public void ResetScene()
    {
        // Reloading the active scene rebuilds its objects and runs Start again, which turns both
        // lamps off.
        SceneManager.LoadScene(SceneManager.GetActiveScene().name);
    }

    public void ChangeLanguage()
    {
        Lab3D.LoadLanguages(Lab3D.currentSceneName);
        textBtn100.text = Lab3D.languagesDic["Incident light\nis completely\nabsorbed"];
        textBtn24.text = Lab3D.languagesDic["Incident light\nis not\ncompletely\nabsorbed"];
        textBtnReset.text = Lab3D.languagesDic["Replay"];
    }
}
