/*
 * Simulates a phone whose sound and flickering screen are controlled by the shared switch flag
 * phy_velverio_058_Kai.Iskai and by UI buttons. Start sets the lab scene and camera, then loads
 * the localized labels. Each frame, Update fades the ads volume down while chouqi is set and up
 * while it is clear, and copies that volume to zds. It jitters the phone while IsColo is set, and
 * flickers the mat colour while bd is on. buttonclick3 toggles bd, buttonclick1 and buttonclick2
 * set or clear chouqi, and buttonclick4 reloads the scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Drives the noisy-phone demo: the switch state in phy_velverio_058_Kai.Iskai and the pump flag chouqi
/// fade the phone's sound, and bd gates sound and screen flicker.
/// </summary>
public class dianciboshizhenyangchuanbode : MonoBehaviour
{
   
    public GameObject PingMu;
    public Transform jt;
    public Material mat;
    public Transform famen;

    public AudioSource zds;
    private bool chouqi;
    

    // Use this for initialization
    void Start () {
        Lab3D.titleNamePY = "电磁波识别实验 【电磁波实验】";
        Lab3D.labScene.iniTCamrea(GameObject.Find("Main Camera").GetComponent<Camera>(), 1);
       
        // ChangeLanguage loads its dictionary by this scene name, so the name must be assigned
        // before the call at the end of Start.
        Lab3D.currentSceneName = "ELCExp_WaterSample_UV_Sample";
        Lab3D.labScene.initCameraPosition1 = new Vector3(0.0f, 0.45f, -0.8f);
        Lab3D.labScene.initLookAtPosition1 = new Vector3(0.0f, 0.25f, 0.0f);
        Lab3D.labScene.initfieldOfView1 = Lab3D.labScene.initFieldOfView1Value;
        Lab3D.labScene.backGroundColor1 = new Color(80.0f / 255.0f, 80.0f / 255.0f, 80.0f / 255.0f, 1.0f);

        Lab3D.currentSceneNotesName = "ELCExp_WaterSample_UV_Sample";

        Lab3D.currentSceneTitleName = "ELCExp_WaterSample_UV_Sample";
        ads = GetComponent<AudioSource>();

        ChangeLanguage();
    }


    private bool bd;
    private AudioSource ads;
    public AudioClip[] theSound;

    private float tmp;
    // Update is called once per frame
    private bool isFirstUpdate;
    private bool IsColo;
    /// <summary>
    /// Frame counter kept as a float; it only counts whole frames up to 6.
    /// </summary>
    private float i = 0;
    public GameObject shouji;
    void Update()
    {
        // Turning the switch off forces the fade back to rising and hides jt, whichever button set
        // them.
        if (!phy_velverio_058_Kai.Iskai)
        {
            chouqi = false;
            jt.gameObject.SetActive(false);
        }
        // zds mirrors the volume from before this frame's fade step, so it lags ads by one frame.
        zds.volume = ads.volume;

        if (IsColo)
        {
            i++;
            // The counter reaches 6 on every sixth frame, so the phone moves about ten times a
            // second at 60 fps.
            if (i>5)
            {
                // Each offset is in local space and is never undone, so the phone drifts as a
                // random walk while IsColo stays set.
                shouji.transform.Translate(new Vector3(Random.Range(-0.0001f, 0.0001f), 0, 0));
                i = 0;
            }
        }

        if (phy_velverio_058_Kai.Iskai)
        {
            if (chouqi)
            {
                // The step is proportional to the current volume, so the fade is exponential: at
                // 60 fps the volume loses about 1% per frame and approaches 0 without reaching it.
                ads.volume -= Time.deltaTime * ads.volume * 0.6f;
                if (ads.volume < 0)
                {
                    ads.volume = 0;
                }
            }
            else
            {
                // Growth is also proportional, so a volume of exactly 0 never rises; from 0.0001
                // it takes about ln(10000)/0.6 ≈ 15 s to reach the 1.0 cap.
                ads.volume += Time.deltaTime * ads.volume * 0.6f;
                if (ads.volume > 1.0f)
                {
                    ads.volume = 1.0f;
                }
            }
        }

        Color color = new Color();
        // Sound and flicker start only 0.5 s after buttonclick3 turned bd on, measured in real
        // time.
        if (bd && Time.realtimeSinceStartup-tmp > 0.5f)
        {
            // PingPong(Time.time, 0.8) moves between 0 and 0.8, so the grey level sweeps 0.2 to
            // 1.0 and back every 1.6 s.
            color.r= 0.2f + Mathf.PingPong(Time.time, 0.8f);
            zds.mute = false;
            ads.mute = false;
        }
        else
        {
            color.r = 0;
            zds.mute = true;
            ads.mute = true;
        }
        color.g = color.r;
        color.b = color.r;
        mat.color = color;

    }

    //启动噪音手机
    public void buttonclick1()
    {
        jt.gameObject.SetActive(true);
        chouqi = true;
        // Setting chouqi makes Update fade the volume down.
        phy_velverio_058_Kai.Iskai = true;
        
    }
    //停止噪音手机
    public void buttonclick2()
    {
        jt.gameObject.SetActive(false);
        chouqi = false;
        phy_velverio_058_Kai.Iskai = true;
        if (ads.volume < 0.0001f)
        {
            // The floor lets the proportional growth in Update restart after a long fade-out.
            ads.volume = 0.0001f;
        }
        
    }


    //噪音手机声音开关
    public Text textBtnPhone;
    public Text textBtnChouVelverioKongQi;
    public Text textBtnFangRuKongQi;
    public Text textBtnReset;
    public TextMesh textMeshHaveOpen;

    private string strLanguage1;
    private string strLanguage2;
    /// <summary>
    /// Static so phy_velverio_058_Kai can read the switch labels without a reference to this component.
    /// </summary>
    public static string strLanguage3;
    public static string strLanguage4;

    
    /// <summary>
    /// Must run before any phy_velverio_058_Kai Update, which copies strLanguage3 and strLanguage4 into
    /// its text.
    /// </summary>
    public void ChangeLanguage()
    {
        Lab3D.LoadLanguages(Lab3D.currentSceneName);
        textBtnChouVelverioKongQi.text = Lab3D.languagesDic["Pumpoutofair"];
        textBtnFangRuKongQi.text = Lab3D.languagesDic["PutinAir"];
        textBtnReset.text = Lab3D.languagesDic["Reset"];
        strLanguage1 = Lab3D.languagesDic["Dianciboshizhenyangchuangbo"];
        strLanguage2 = Lab3D.languagesDic["Paperbetwepieces"];
        
        textBtnPhone.text = strLanguage1;

        strLanguage3 = Lab3D.languagesDic["KongQiChanSheDianChiTi"];
        strLanguage4 = Lab3D.languagesDic["PutCuttingTheTrousersInTheChair"];

        textMeshHaveOpen.text = strLanguage3;
  
       
    }
    public void buttonclick3()
    {
        IsColo = false;
         // Turning bd off leaves IsColo false, so the jitter stops. Turning it on records tmp,
         // which starts the 0.5 s delay checked in Update.
         switch (bd)
        {
            case true:
                bd = false;
                textBtnPhone.text = strLanguage1;
                // Requires the PingMu renderer to have at least 16 materials.
                PingMu.GetComponent<Renderer>().materials[15].color = Color.black;
                break;
            default:
                bd = true;
                textBtnPhone.text = strLanguage2;
                PingMu.GetComponent<Renderer>().materials[15].color = Color.white;
                IsColo = true;
                tmp = Time.realtimeSinceStartup;
                break;
        }
    }
    public void buttonclick4()
    {
        // Iskai is static and outlives the scene reload, so it is reset here as well as in
        // phy_velverio_058_Kai.Start.
        phy_velverio_058_Kai.Iskai = true;
        Scene scene = SceneManager.GetActiveScene();
        SceneManager.LoadScene(scene.name);
       
    }
}
