/*
 * Runs one interactive scene. When the draggable CanMoveDiGuan is dropped near a fixed point, it
 * snaps into place and starts a timed sequence: the shui material's alpha rises, guang fades in,
 * the dot and particle tweens run, and CanMoveDiGuan is finally tweened right and then down. Each
 * frame, Update reads this object's height and the ison, isgoing and isok flags to show or hide
 * the Point markers, the line renderer and QieMian, and writes the accumulated colors back to the
 * materials. buttonclick3 turns the scrollbar into ison, LightCtrl swaps lights and text, and
 * buttonclick2 reloads the scene to reset all of this.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public partial class guangshizhengyangchuanbode : MonoBehaviour
{
    /// <summary>
    /// Set only by buttonclick3 from the scrollbar; in Update it gates the Point markers, the line
    /// renderer and the jiGuangBiXin color.
    /// </summary>
    private bool ison = false;
    /// <summary>
    /// Once true, Update pins both the guang and shui alphas at 0.7 every frame.
    /// </summary>
    private bool isok = false;
    private bool isgoing = false;
    private bool candi = false;
    /// <summary>
    /// Goes 0 to 1 when the first tween starts, and 1 to 2 when the downward tween starts; only a
    /// scene reload sets it back to 0.
    /// </summary>
    private int state = 0;
    public GameObject DiGuanXu;
    public GameObject ShuiMian;
    public GameObject QieMian;
    private Vector2 offset_col;
    private Vector2 offset_Nor;
    /// <summary>
    /// Sent to the ShuiMian shader as _Transparent and kept within 1 to 20; it rises 4 per second
    /// during the sequence, so from 1 it reaches 20 in 4.75 s.
    /// </summary>
    private float Distor;
    public GameObject CanMoveDiGuan;
    public GameObject JiaoTou;
    public Transform shui;
    public Transform dot;
    public Transform dot1;
    public Transform dot2;
    public Transform dot3;
    public Transform niunai;
    public Transform guang;
    public Transform guang2;
    public Transform anniu;
    public ParticleSystem donghua;
    public GameObject line;
    public GameObject jiGuangBiXin;
    public Scrollbar scrbar;
    public Transform Point1;
    public Transform Point2;
    public Transform Point3;
    public Transform Point4;
    public Transform Point5;
    /// <summary>
    /// Lets the drag-based scrollbar toggle fire once per drag; it is re-armed whenever
    /// Lab3D.mouseState is back to 0.
    /// </summary>
    bool isFirstChange = false;
    bool isCloseLight = false;
    public GameObject gmeLight1;
    public GameObject gmeLight2;
    public Text textLight;
    public MeshRenderer matLightLine;
    public GameObject gmeLightForGuang;
    public Text textBtnOpenOff;
    public Text textBtnReset;
    string strLanguage1;
    string strLanguage2;

    void Start()
    {
        // Queue 2000 is Unity's opaque Geometry queue, so guang draws before the line material at
        // 2900 or 3100.
        guang.GetComponent<Renderer>().material.renderQueue = 2000;
        Point1.gameObject.SetActive(false);
        Point2.gameObject.SetActive(false);
        Point3.gameObject.SetActive(false);
        Point4.gameObject.SetActive(false);
        // Captured before any tween moves dot, so each buttonclick1 restarts the dot from the same
        // place; pos1 sits 0.01 above dot1.
        pos = new Vector3(dot.position.x, dot.position.y, dot.position.z);
        pos1 = new Vector3(dot1.position.x, dot1.position.y + 0.01f, dot1.position.z);
        ison = false;
        isok = false;
        isgoing = false;
        Lab3D.labScene.initCameraPosition1 = new Vector3(-0.0f, 0.45f, -0.8f);
        Lab3D.labScene.initLookAtPosition1 = new Vector3(-0.0f, 0.3f, 0);
        Lab3D.labScene.initfieldOfView1 = Lab3D.labScene.initFieldOfView1Value;
        Lab3D.labScene.backGroundColor1 = new Color(0x32 / 255f, 0x32 / 255f, 0x32 / 255f, 1);
        Lab3D.currentSceneName = this.gameObject.name;
        Lab3D.currentSceneTitleName = this.gameObject.GetComponent<Lab3D.titleCorrType>().titleCorr;
        Lab3D.currentSceneNotesName = this.gameObject.GetComponent<Lab3D.notesCorrType>().notesCorr;
        Lab3D.titleNamePY = "GuangShi";
        // Re-randomizes the ShuiMian texture offsets every 0.08 s, starting after 0.5 s.
        InvokeRepeating("ShuiJian", 0.5f, 0.08f);
        matLightLine.material.renderQueue = 2900;
        Lab3D.labScene.iniTCamrea(GameObject.Find("MainCamera").GetComponent<Camera>(), 1);
        ChangeLanguage();
    }
    public void ChangeLanguage()
    {
        // Fills strLanguage1 and strLanguage2, which LightCtrl shows later, so this has to run
        // before the first LightCtrl call.
        Lab3D.LoadLanguages(Lab3D.currentSceneName);
        strLanguage1 = Lab3D.languagesDic["LIGHT"];
        strLanguage2 = Lab3D.languagesDic["LIGHTOFF"];
        textBtnReset.text = Lab3D.languagesDic["RESET"];
        textBtnOpenOff.text = Lab3D.languagesDic["LightOpenShadow"];
        textLight.text = strLanguage1;
    }

    void Update()
    {
        // Snap zone of radius 0.03. The snap moves z from 0.061 to 0, leaving the object 0.061
        // from the target, so this block and buttonclick1 do not fire again on the next frame.
        if (Vector3.Distance(CanMoveDiGuan.transform.position, new Vector3(-0.163f, 0.3f, 0.061f)) < 0.03f)
        {
            Lab3D.mouseState = 0;
            CanMoveDiGuan.GetComponent<TCControler>().enabled = false;
            ShowLine.UseObj = null;
            CanMoveDiGuan.transform.tag = "Untagged";
            Lab3D.UpdatePlayerAndPlayerControl();
            CanMoveDiGuan.transform.position = new Vector3(-0.163f, 0.3f, 0.0f);
            CanMoveDiGuan.GetComponent<BoxCollider>().enabled = false;
            JiaoTou.GetComponent<BoxCollider>().enabled = true;
            candi = true;
            DiGuanXu.SetActive(false);
            buttonclick1();
        }

        // Above a height of 0.27 the object eases upright; at or below it, it tilts to about 329.6
        // degrees on z and QieMian is shown.
        if (CanMoveDiGuan.transform.position.y > 0.27f)
        {
            iTween.RotateTo(CanMoveDiGuan, new Vector3(0, 0, 0), 0.2f);
            QieMian.SetActive(false);
        }
        else
        {
            iTween.RotateTo(CanMoveDiGuan, new Vector3(0, 0, 329.6386f), 0.2f);
            QieMian.SetActive(true);
            if (isok)
            {
                QieMian.transform.localPosition = new Vector3(0.0007f, 0.3574f, 0);
            }
        }

        // A click on the collider named CanMoveDiGuan flips the scrollbar between its two ends:
        // for example, 0.3 becomes 1 and 0.8 becomes 0.
        if (Input.GetMouseButtonDown(0))
        {
            RaycastHit hitInfo;
            if (Physics.Raycast(Camera.main.ScreenPointToRay(Input.mousePosition), out hitInfo))
            {
                if (hitInfo.collider.name == "CanMoveDiGuan")
                {
                    if (scrbar.value < 0.5f)
                    {
                        scrbar.value = 1;
                    }
                    else
                    {
                        scrbar.value = 0;
                    }
                }
            }
        }

        if (Lab3D.mouseState == 1)
        {
            if ((ShowLine.NormalTr != null))
            {
                if ((ShowLine.NormalTr.name == "CanMoveDiGuan"))
                {
                    if (isFirstChange)
                    {
                        isFirstChange = false;
                        if (scrbar.value < 0.5f)
                        {
                            scrbar.value = 1;
                        }
                        else
                        {
                            scrbar.value = 0;
                        }
                    }
                }
            }
        }
        if (Lab3D.mouseState == 0)
        {
            isFirstChange = true;
        }

        Color temp = new Color();
        Color tempShui = new Color();
        // The guang alpha starts at 0 each frame, so guang stays invisible unless the isgoing or
        // isok branch below raises it.
        temp = guang.GetComponent<Renderer>().material.color;
        temp.a = 0f;
        tempShui = shui.GetComponent<Renderer>().material.color;
        // dot2 and dot3 follow this object's height, keeping their own x and z.
        dot2.position = new Vector3(dot2.position.x, transform.position.y, dot2.position.z);
        dot3.position = new Vector3(dot3.position.x, transform.position.y, dot3.position.z);

        if (ison)
        {
            Point4.gameObject.SetActive(true);
            Point4.position = new Vector3(-3.2715f, gameObject.transform.position.y, 0f);
            line.GetComponent<Renderer>().enabled = true;
            jiGuangBiXin.GetComponent<Renderer>().material.color = new Color(255f / 255, 0, 0, 150f / 255);
            // Height bands: below 0.155, Points 1 and 2 are shown; from 0.155 up to 0.259 they are
            // hidden; at 0.259 or more, Point3 is hidden.
            if (gameObject.transform.position.y < 0.259f)
            {
                if (gameObject.transform.position.y < 0.155f)
                {
                    Point1.gameObject.SetActive(true);
                    Point2.gameObject.SetActive(true);
                    Point1.position = new Vector3(0.1361f, gameObject.transform.position.y, 0f);
                    Point2.position = new Vector3(-0.4533f, gameObject.transform.position.y, 0f);
                }
                else
                {
                    Point1.gameObject.SetActive(false);
                    Point2.gameObject.SetActive(false);
                }
            }
            else
            {
                Point3.gameObject.SetActive(false);
                Point4.gameObject.SetActive(true);
            }
        }
        else
        {
            Point1.gameObject.SetActive(false);
            Point2.gameObject.SetActive(false);
            Point3.gameObject.SetActive(false);
            Point4.gameObject.SetActive(false);
            line.GetComponent<Renderer>().enabled = false;
            jiGuangBiXin.GetComponent<Renderer>().material.color = Color.black;
        }

        // Runs after the ison block, so above a height of 0.0975 the line stays hidden even while
        // ison is true.
        if (gameObject.transform.position.y > 0.0975f)
        {
            line.GetComponent<Renderer>().enabled = false;
        }

        if (isgoing)
        {
            // The shui alpha builds up across frames because it is written back at the end of
            // Update. Starting from 0, it passes 0.3 after 2 s and 0.7 after about 4.7 s.
            tempShui.a += 0.15f * Time.deltaTime;
            Distor += 4f * Time.deltaTime;
            Distor = Mathf.Clamp(Distor, 1, 20);
            if (tempShui.a > 0.3f)
            {
                // Mathf.Lerp clamps t to 1, so this always yields 0.7.
                temp.a = Mathf.Lerp(0, 0.7f, 40f);
                guang.GetComponent<Renderer>().material.color = temp;
            }
            if (tempShui.a > 0.7f)
            {
                // State 0 starts the 0.5 s move up to y 0.3. State 1 waits until the object is
                // within 0.01 of that point, then tweens it down to y 0.0926 and clears isgoing,
                // which ends the sequence.
                if (state == 0)
                {
                    iTween.MoveTo(CanMoveDiGuan, new Vector3(0.3051f, 0.3f, 0.06f), 0.5f);
                    state = 1;
                }
                if (state == 1)
                {
                    if (Vector3.Distance(CanMoveDiGuan.transform.position, new Vector3(0.3051f, 0.3f, 0.06f)) < 0.01f)
                    {
                        iTween.MoveTo(CanMoveDiGuan, new Vector3(0.3051f, 0.0926f, 0.06f), 0.5f);
                        state = 2;
                        isgoing = false;
                    }
                }
                niunai.gameObject.SetActive(false);
                isok = true;
            }
        }
        else
        {
            Distor -= 2f * Time.deltaTime;
            Distor = Mathf.Clamp(Distor, 1, 20);
        }

        // Runs every frame, so the decay in the else branch keeps reaching the shader after the
        // sequence stops.
        ShuiMian.GetComponent<Renderer>().material.SetFloat("_Transparent", Distor);
        // Pinning the alpha at 0.7 also keeps the isgoing threshold checks above true for as long
        // as both flags are set.
        if (isok)
        {
            temp.a = 0.7f;
            guang.GetComponent<Renderer>().material.color = temp;
            tempShui.a = 0.7f;
        }
        guang.GetComponent<Renderer>().material.color = temp;
        shui.GetComponent<Renderer>().material.color = tempShui;
    }

    void ShuiJian()
    {
        // Each offset is random between 0.2 and 0.8 on v only, so the color texture and the normal
        // map move independently.
        offset_col = new Vector2(0, Random.Range(0.2f, 0.8f));
        offset_Nor = new Vector2(0, Random.Range(0.2f, 0.8f));
        ShuiMian.GetComponent<Renderer>().material.mainTextureOffset = offset_col;
        ShuiMian.GetComponent<Renderer>().material.SetTextureOffset("_BumpMap", offset_Nor);
    }
    public void buttonclick1()
    {
        // Starts the sequence that Update advances. Clearing isok here lets the alphas build up
        // again instead of staying pinned.
        isgoing = true;
        isok = false;
        niunai.gameObject.SetActive(true);
        dot.position = pos;
        iTween.MoveTo(dot.gameObject, pos1, 4f);
        // Over 3 s the particle emission rate falls from 5 to 0, delivered to changeMotionBlur on
        // each tween update.
        Hashtable ha = iTween.Hash("from", 5.0f, "to", 0.0f, "time", 3.0f, "onupdate", "changeMotionBlur");
        iTween.ValueTo(gameObject, ha);
    }
    void changeMotionBlur(float newValue)
    {
        donghua.emissionRate = newValue;
    }
    /// <summary>
    /// Leaves the same end state as Update's 0.7 threshold: niunai hidden, isok set, isgoing
    /// cleared.
    /// </summary>
    void oncomplete()
    {
        niunai.gameObject.SetActive(false);
        isok = true;
        isgoing = false;
    }
    public void buttonclick2()
    {
        // Stops tweens and clears Lab3D.labObjs before reloading, so nothing from this run carries
        // over; the reload also brings state back to 0.
        iTween.Stop();
        Lab3D.labObjs.Clear();
        Scene scene = SceneManager.GetActiveScene();
        SceneManager.LoadScene(scene.name);
    }
    public void buttonclick3()
    {
        Color temp = new Color();
        temp = anniu.GetComponent<Renderer>().material.color;
        // Values below 0.5 mean off: red channel 0.5, ison cleared, line hidden. Any other value
        // turns them all on, with red at 1.
        if (scrbar.value<0.5f)
        {
            temp.r = 0.5f;
            ison = false;
            line.GetComponent<Renderer>().enabled = false;
        }
        else
        {
            temp.r = 1;

            ison = true;

            line.GetComponent<Renderer>().enabled = true;
        }
        anniu.GetComponent<Renderer>().material.color = temp;
    }
    public void LightCtrl()
    {
        // Looks up Light2 under the object named Scene only while the reference is empty; if it
        // still cannot be found, only gmeLight1 is toggled.
        if (gmeLight2 == null)
        {
            gmeLight2 = GameObject.Find("Scene").transform.Find("Light2").gameObject;
        }
        isCloseLight = !isCloseLight;
        gmeLight1.SetActive(!isCloseLight);

        if (gmeLight2 != null)
        {
            gmeLight2.SetActive(!isCloseLight);
        }
        gmeLightForGuang.SetActive(isCloseLight);

        textLight.text = isCloseLight ? strLanguage2 : strLanguage1;
        // 2900 keeps the line material before Unity's Transparent queue at 3000; with the lights
        // off, 3100 draws it after transparent objects.
        matLightLine.material.renderQueue = isCloseLight ? 3100 : 2900;
    }
}
