/*
 * Simulates imaging through a lens. Each Update converts the world x of gmeLaZhu, gmeFangDaJing
 * and gmePingMu into scale readings, and the reading gap between the first two gives u. The
 * thin-lens relation with f then gives v and the magnification. These pick one of three cases: a
 * real image on GuangPing, no image near the focal point, or a scaled virtual image lzxu. Update
 * also keeps the three objects in order through TCControler bounds and snaps a released object to
 * fixed distances from gmeFangDaJing. FixedUpdate lays out the ray lines and arrows and sizes and
 * tints the image, and the public toggles switch views and labels.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public partial class phy_velverio_026 : MonoBehaviour
{
    public GameObject GuangPing = null;

    public Button Show;
    public GameObject Ln, Fn, Pn;
    public Text u_vale, v_vale;
    public Text state, Character;
    public Text f_vale;

    public Text txt, txt_Du, tex_M;

    public TCControler tcLaZhu;
    public TCControler tcFangDaJing;
    public TCControler tcPingMu;

    public GameObject gmeFangDaJing,gmePingMu,gmeLaZhu,lzxu;

    /// <summary>
    /// Focal length in the same reading units as u and v; it is shown with a "cm" suffix and used
    /// in the lens relation.
    /// </summary>
    public float f;

    /// <summary>
    /// u is the gap from gmeLaZhu's reading to gmeFangDaJing's, v the image distance, M the
    /// magnification, and pm_fdj the world-x gap from gmeFangDaJing to gmePingMu.
    /// </summary>
    float u, v, M, pm_fdj;

    public ParticleSystem hmxu;

    public Material ShiXiang;
    public Texture[] tex;

    public GameObject LaZhu_Light;

    public GameObject notes;

    public float Pos_La = 50;
    public float Pos_FSJ = 50;
    public float Pos_PM = 75;

    float hmxu_y = 0f;
    /// <summary>
    /// Absolute gap between the screen's distance from the lens, in reading units, and v.
    /// FixedUpdate dims the image tint by it.
    /// </summary>
    float mh;
    bool IsShowNum = false;
    float fv;
    float xyz;
    float DisP_X;
    float Rea_Sca;

    bool IsFirstFrameUp;

    /// <summary>
    /// True while the ray view is on. Several branches in Update, FixedUpdate and HidePingMu behave
    /// differently then.
    /// </summary>
    bool IsShowTheory;

    public Text textTheory;

    public GameObject gmeSphereUp;
    public GameObject gmeSphereUp2;
    public GameObject gmeSphereMid;
    public GameObject gmeSphereDown;

    public GameObject gmeLine1CP000;
    public GameObject gmeLine1CP001;
    public GameObject gmeLine11CP000;
    public GameObject gmeLine11CP001;

    public GameObject gmeLine2CP000;
    public GameObject gmeLine2CP001;
    public GameObject gmeLine2CP002;

    public MeshRenderer meshLine1;
    public MeshRenderer meshLine11;
    public MeshRenderer meshLine2;

    public GameObject gmeVirtualLine;
    public GameObject gmeLine1;
    public GameObject gmeLine2;

    public GameObject gmeSphereF;

    bool isCloseLight = false;

    public GameObject gmeLight1;
    public GameObject gmeLight2;

    public Text textLight;

    /// <summary>
    /// True while the screen is hidden by HidePingMu. FixedUpdate re-activates gmePingMu every step
    /// unless this is set.
    /// </summary>
    bool isHidePingMu = false;

    public GameObject gmeJianTou1;
    public GameObject gmeJianTou2;
    public GameObject gmeJianTou3;
    public GameObject gmeJianTou4;

    public Text textExamData;
    public Text textBtnReset;

    public Text textZhuangTai;
    public Text textChengXiangTeDian;
    public Text textJiaoJu;
    public Text textWuJu;
    public Text textXiangJu;
    public Text textBeiLv;

    /// <summary>
    /// Localized label strings, all filled by ChangeLanguage and swapped into labels when the
    /// toggles flip.
    /// </summary>
    string strLanguage1, strLanguage2, strLanguage3, strLanguage4, strLanguage5, strLanguage6, strLanguage7, strLanguage8, strLanguage9, strLanguage10, strLanguage11, strLanguage12, strLanguage13, strLanguage14;

	// Use this for initialization
	void Start()
    {
        // The readouts start hidden, but the DuShu call below flips them to shown because
        // IsShowNum starts false.
        Ln.GetComponent<Renderer>().enabled = false;
        Fn.GetComponent<Renderer>().enabled = false;
        Pn.GetComponent<Renderer>().enabled = false;
        lzxu.gameObject.SetActive(false);
        hmxu_y = hmxu.transform.position.y;

        Lab3D.labScene.initCameraPosition1 = new Vector3(-0f, 0.450f, -0.8f);
        Lab3D.labScene.initLookAtPosition1 = new Vector3(-0f, 0.25f, 0);
        Lab3D.labScene.initfieldOfView1 = Lab3D.labScene.initFieldOfView1Value;
        Lab3D.labScene.backGroundColor1 = new Color(0f, 0f, 0f, 1f);

        Lab3D.currentSceneName = "phy_velverio_026";
        Lab3D.currentSceneTitleName = "//À∫¥Õ≥÷÷÷ ÌœÏƒ£«Ú";
        Lab3D.currentSceneNotesName = "140221//notes";
        Lab3D.titleNamePY = "//À∫¥Õ≥÷÷÷÷ ÌœÏƒ£«ÚœÛ”Îœÿø™–‘µƒ∑÷ŒˆÃ‡æ≠";

        // Jitters LaZhu_Light every 0.08 s, starting after 0.5 s.
        InvokeRepeating("lightH", 0.5f, 0.08f);

        // btn_note toggles, so this call flips the notes panel from whatever state the scene
        // loaded it in.
        btn_note();
        DuShu();

        Lab3D.labScene.iniTCamrea(GameObject.Find("940712_1").GetComponent<Camera>(), 1);

        // Runs last, so its labels overwrite the texts set by btn_note and DuShu above.
        ChangeLanguage();
    }

    void lightH()
    {
        // The same random value is used for x and y, so the light moves along a diagonal within
        // the 0.0262–0.0272 range.
        xyz = UnityEngine.Random.Range(0.026200f, 0.027200f);
        LaZhu_Light.transform.localPosition = new Vector3(xyz, xyz, 0);
    }

    void Update()
    {
        // Uses u and v left by the previous frame, because both are recomputed further down in
        // this method.
        M = v / u;

        // Each line maps world x linearly to a reading at about 100 readings per world unit. For
        // example, gmeLaZhu at x = -0.25 gives 50 - 50*0.248112/0.49636 ≈ 25.0.
        Pos_La = 50f - 50f * (-0.001887673f - gmeLaZhu.transform.position.x) / 0.49636072f;
        Pos_FSJ = 50f - 30f * (-0.001210643f - gmeFangDaJing.transform.position.x) / 0.2976872f;
        Pos_PM = 75f - 59f * (0.2504666f - gmePingMu.transform.position.x) / 0.5852858f;

        Ln.GetComponent<TextMesh>().text = Pos_La.ToString();
        // Adds the reading to the previous frame's u, so this shows gmeFangDaJing's reading from
        // one frame earlier.
        Fn.GetComponent<TextMesh>().text = (float.Parse(Pos_La.ToString()) + float.Parse(u.ToString())).ToString();
        Pn.GetComponent<TextMesh>().text = Pos_PM.ToString();
        f_vale.text = f.ToString() + "cm";

        // While gmeFangDaJing is on layer 8, its x bounds the other two. tcLaZhu may go up to 0.05
        // left of it and tcPingMu from 0.05 right of it, keeping the order and gap.
        if (tcFangDaJing.gameObject.layer == 8)
        {
            tcLaZhu.min.x = -0.4978383f;
            tcLaZhu.max.x = tcFangDaJing.transform.position.x - 0.05f;
            tcLaZhu.Refresh();
            tcPingMu.min.x = tcFangDaJing.transform.position.x + 0.05f;
            tcPingMu.max.x = 0.4985593f;
            tcPingMu.Refresh();
        }
        // Dragging either outer object on layer 8 moves the matching bound of the middle one, so
        // the 0.05 gap is kept from both sides.
        if (tcLaZhu.gameObject.layer == 8)
        {
            tcFangDaJing.min.x = tcLaZhu.transform.position.x + 0.05f;
            tcFangDaJing.Refresh();
        }
        if (tcPingMu.gameObject.layer == 8)
        {
            tcFangDaJing.max.x = tcPingMu.transform.position.x - 0.05f;
            tcFangDaJing.Refresh();
        }

        // Cycles the texture array at 24 images per second. For example, at Time.time 1.5 with 10
        // textures, 36 % 10 gives index 6.
        int index = Mathf.FloorToInt(Time.time * 24f % tex.Length);
        ShiXiang.SetTexture("TEXTURE_PROPERTY", tex[index]);

        u = Pos_FSJ - Pos_La;
        u_vale.text = u.ToString() + "cm";

        // Real-image case: u exceeds f by more than 0.05.
        if (u - f > 0.05f)
        {
            // DisP_X compares the screen's distance from the lens, scaled to readings by 100.2,
            // against v. At pm_fdj 0.3 and v 30, mh is about 0.06.
            pm_fdj = gmePingMu.transform.position.x - gmeFangDaJing.transform.position.x;
            lzxu.gameObject.SetActive(false);
            gmeLine1.SetActive(false);
            gmeLine2.SetActive(false);
            GuangPing.SetActive(true);
            DisP_X = pm_fdj * 100.2f - v;
            Rea_Sca = pm_fdj * 100.2f / v * M;
            mh = Mathf.Abs(DisP_X);
            // Thin-lens image distance. With f = 10, u = 30 gives v = 15, and u = 20 gives v = 20.
            v = u * f / (u - f);
            v_vale.text = v.ToString() + "cm";

            // Chosen when u is below 2f by more than 0.05, so the object lies between f and 2f.
            if (u - 2 * f < -0.05f)
            {
                state.text = "STATE_TEXT_1";
                Character.text = strLanguage9;
                tex_M.text = Mathf.Abs(M).ToString() + "";
            }
            else if (Mathf.Abs(u - 2 * f) <= 0.05f)
            {
                state.text = "STATE_TEXT_2";
                Character.text = strLanguage10;
                tex_M.text = "MAGNIFICATION_TEXT";
            }
            else if (u - 2 > 0.05f)
            {
                state.text = "STATE_TEXT_3";
                Character.text = strLanguage11;
                tex_M.text = Mathf.Abs(M).ToString() + "";
            }
        }
        else if (Mathf.Abs(u - f) < 0.05f)
        {
            lzxu.gameObject.SetActive(false);
            state.text = "STATE_TEXT_4";
            v_vale.text = strLanguage13;
            Character.text = strLanguage14;
            tex_M.text = "";
            gmeLine1.SetActive(false);
            gmeLine2.SetActive(false);
        }
        else if (u - f < -0.05f)
        {
            // v comes out negative here. For example, f = 10 and u = 5 give v = -10.
            v = u * f / (u - f);
            v_vale.text = v.ToString() + "cm";
            state.text = "STATE_TEXT_5";
            Character.text = strLanguage12;
            // Shows |v/u| from the top of Update, which equals f/|u-f|. With f = 10 and u = 5 that
            // is 2.
            tex_M.text = Mathf.Abs(M).ToString() + "";
            lzxu.gameObject.SetActive(true);
            GuangPing.SetActive(false);
            // Positive magnification f/(f-u) is used to scale lzxu and the particle size. With f =
            // 10 and u = 5 it is 2.
            M = f / (f - u);
            lzxu.transform.localScale = new Vector3(M, M, M);
            hmxu.startSize = M*0.06f;
            // Because v is negative, v/100.2 places lzxu on gmeLaZhu's side of gmeFangDaJing,
            // converting readings back to world units.
            lzxu.transform.position = new Vector3(gmeFangDaJing.transform.position.x + v / 100.2f, 0.320f, gmeFangDaJing.transform.position.z);

            if (IsShowTheory)
            {
                gmeLine1.SetActive(true);
                gmeLine2.SetActive(true);
            }
        }

        // Snapping runs only when Lab3D.mouseState is 0, for an object still on layer 8.
        // Afterwards the layer is reset to 0 so the snap happens once.
        if (Lab3D.mouseState == 0)
        {
            if (gmeLaZhu.layer == 8)
            {
                // A gap of 13–17 readings snaps to exactly 15, and 28–32 snaps to exactly 30. For
                // example, readings 50 and 36 (gap 14) move gmeLaZhu to reading 35.
                if (Mathf.Abs(Pos_FSJ - Pos_La) >= 13f && Mathf.Abs(Pos_FSJ - Pos_La) <= 17f)
                {
                    // Inverse of the Pos_La mapping in Update: the target reading is turned back
                    // into a world x.
                    gmeLaZhu.transform.position = new Vector3(0.49636072f * (Pos_FSJ - 15f - 50f) / 50f - 0.001887673f, gmeLaZhu.transform.position.y, gmeLaZhu.transform.position.z);
                    GuangPing.SetActive(false);
                }
                if (Mathf.Abs(Pos_FSJ - Pos_La) >= 28f && Mathf.Abs(Pos_FSJ - Pos_La) <= 32f)
                {
                    gmeLaZhu.transform.position = new Vector3(0.49636072f * (Pos_FSJ - 30f - 50f) / 50f - 0.001887673f, gmeLaZhu.transform.position.y, gmeLaZhu.transform.position.z);
                }
                gmeLaZhu.layer = 0;
                ShowLine.UseObj = null;
            }

            if (gmePingMu.layer == 8)
            {
                if (Mathf.Abs(Pos_FSJ - Pos_PM) >= 13f && Mathf.Abs(Pos_FSJ - Pos_PM) <= 17f)
                {
                    // Inverse of the Pos_PM mapping, placing gmePingMu 15 readings right of
                    // gmeFangDaJing (or 30 in the next branch).
                    gmePingMu.transform.position = new Vector3(0.5852858f * (Pos_FSJ + 15f - 75f) / 59f + 0.2504666f, gmePingMu.transform.position.y, gmePingMu.transform.position.z);
                }
                if (Mathf.Abs(Pos_FSJ - Pos_PM) >= 28f && Mathf.Abs(Pos_FSJ - Pos_PM) <= 32f)
                {
                    gmePingMu.transform.position = new Vector3(0.5852858f * (Pos_FSJ + 30f - 75f) / 59f + 0.2504666f, gmePingMu.transform.position.y, gmePingMu.transform.position.z);
                }
                gmePingMu.layer = 0;
                ShowLine.UseObj = null;
            }
        }
    }

    void FixedUpdate()
    {
        gmeLine1CP000.transform.position = gmeSphereUp.transform.position;
        gmeLine2CP000.transform.position = gmeSphereUp.transform.position;
        gmeLine1CP001.transform.position = gmeSphereUp2.transform.position;

        gmeLine2CP001.transform.position = gmeSphereMid.transform.position;
        // Continues the line through gmeSphereUp and gmeSphereMid to x = 5, giving gmeLine2 a far
        // end.
        gmeLine2CP002.transform.position = new Vector3(5, work(gmeLine2CP000.transform.position, gmeLine2CP001.transform.position, 5), 0);

        gmeLine11CP000.transform.position = gmeSphereUp2.transform.position;
        // Continues the line from gmeSphereUp2 through gmeSphereF to x = 5, giving gmeLine1's far
        // end.
        gmeLine11CP001.transform.position = new Vector3(5, work(gmeSphereUp2.transform.position, gmeSphereF.transform.position, 5), 0);

        // Each line's up axis points from its far end back to its start.
        gmeLine1.transform.up = gmeLine11CP000.transform.position - gmeLine11CP001.transform.position;
        gmeLine2.transform.up = gmeLine2CP000.transform.position - gmeLine2CP002.transform.position;

        gmeJianTou1.transform.position = new Vector3((gmeLine1CP000.transform.position.x + gmeLine1CP001.transform.position.x) * 0.5f, gmeSphereUp.transform.position.y, gmeSphereUp.transform.position.z);

        // Places gmeJianTou2 at the midpoint of the segment from gmeSphereUp to gmeSphereMid,
        // facing back toward gmeSphereUp.
        gmeJianTou2.transform.position = new Vector3((gmeLine2CP000.transform.position.x + gmeLine2CP001.transform.position.x) * 0.5f, (gmeLine2CP000.transform.position.y + gmeLine2CP001.transform.position.y) * 0.5f, gmeSphereMid.transform.position.z);
        gmeJianTou2.transform.forward = gmeLine2CP000.transform.position - gmeLine2CP001.transform.position;

        // gmeJianTou3 sits 0.1 world units along the gmeLine11 points from gmeSphereUp2, facing
        // back toward it.
        Ray rayLine2 = new Ray(gmeLine11CP000.transform.position, gmeLine11CP001.transform.position - gmeLine11CP000.transform.position);
        gmeJianTou3.transform.position = rayLine2.GetPoint(0.1f);
        gmeJianTou3.transform.forward = -rayLine2.direction;

        // gmeJianTou4 sits 0.1 world units past gmeSphereMid on the continued gmeLine2 ray.
        Ray rayLine1 = new Ray(gmeLine2CP001.transform.position, gmeLine2CP002.transform.position - gmeLine2CP001.transform.position);
        gmeJianTou4.transform.position = rayLine1.GetPoint(0.1f);
        gmeJianTou4.transform.forward = -rayLine1.direction;

        // In the real-image case, GuangPing is sized from the vertical gap between the gmeLine2
        // ray and GuangPing at GuangPing's x.
        if (u - f > 0.05f)
        {
            float a1 = Mathf.Abs((work(gmeLine2CP000.transform.position, gmeLine2CP001.transform.position, GuangPing.transform.position.x)) - GuangPing.transform.position.y);
            // Together with the next line this gives a scale of 5 × a1. For example, a1 = 0.02
            // gives (0.1, -0.1, 1); the negative y flips the image.
            float di = a1 / (0.15f/5f);
            float dis = di * 0.15f;
            GuangPing.transform.localScale = new Vector3(dis, -dis, 1);
        }

        // In the ray view, GuangPing's parent sits where the computed image lies, not at the
        // screen. The return skips the tinting and re-activation below.
        if (IsShowTheory)
        {
            GuangPing.transform.parent.transform.position = new Vector3(v / 100.2f + gmeFangDaJing.transform.position.x, gmePingMu.transform.position.y, gmePingMu.transform.position.z);
            return;
        }

        if (!isHidePingMu)
        {
            gmePingMu.SetActive(true);
        }

        // Tint is 2 - mh per channel, so it darkens as the screen moves away from v and reaches
        // black at a gap of 2 readings.
        if (gmePingMu.activeSelf)
        {
            ShiXiang.SetColor("_TintColor", new Color(2f - mh, 2f - mh, 2f - mh));
        }
        else
        {
            ShiXiang.SetColor("_TintColor", new Color(0f, 0f, 0f));
        }
        // Outside the ray view, GuangPing's parent follows the screen.
        GuangPing.transform.parent.transform.position = gmePingMu.transform.position;
    }

    public void btn_note()
    {
        // Flips the current active state, so each call toggles the notes panel.
        notes.SetActive(!notes.activeSelf);
    }

    public void HidePingMu()
    {
        // Ignored in the ray view, which manages the screen itself.
        if (IsShowTheory)
        {
            return;
        }
        isHidePingMu = !isHidePingMu;
        // Hiding stores the position in vectPingMu, parks the screen at the right limit, and
        // widens gmeFangDaJing's range up to 0.05 left of tcPingMu.
        if (gmePingMu.activeSelf)
        {
            vectPingMu = gmePingMu.transform.position;
            gmePingMu.transform.position = new Vector3(0.4985593f, gmePingMu.transform.position.y, gmePingMu.transform.position.z);
            tcFangDaJing.max.x = tcPingMu.transform.position.x - 0.05f;
            tcFangDaJing.Refresh();
        }
        else
        {
            // Restoring keeps the screen at least 0.05 right of gmeFangDaJing, in case the lens
            // moved while the screen was hidden.
            if (vectPingMu.x < gmeFangDaJing.transform.position.x + 0.05f)
            {
                gmePingMu.transform.position = new Vector3(gmeFangDaJing.transform.position.x + 0.05f, gmePingMu.transform.position.y, gmePingMu.transform.position.z);
            }
            else
            {
                gmePingMu.transform.position = vectPingMu;
            }
            tcFangDaJing.max.x = tcPingMu.transform.position.x - 0.05f;
            tcFangDaJing.Refresh();
        }

        // GuangPing follows the screen's visibility, and the tint is reset to black until
        // FixedUpdate sets it again.
        gmePingMu.SetActive(!isHidePingMu);
        txt.text = isHidePingMu ? strLanguage6 : strLanguage5;
        GuangPing.SetActive(!isHidePingMu);
        ShiXiang.SetColor("_TintColor", new Color(0f, 0f, 0f));
    }

    public void DuShu()
    {
        // The readout renderers follow the opposite of IsShowNum. The flag flips after, so each
        // call toggles.
        if (IsShowNum)
        {
            Fn.GetComponent<Renderer>().enabled = false;
            Ln.GetComponent<Renderer>().enabled = false;
            Pn.GetComponent<Renderer>().enabled = false;
            txt_Du.text = strLanguage3;
        }
        else
        {
            Fn.GetComponent<Renderer>().enabled = true;
            Ln.GetComponent<Renderer>().enabled = true;
            Pn.GetComponent<Renderer>().enabled = true;
            txt_Du.text = strLanguage4;
        }
        IsShowNum = !IsShowNum;
    }

    public void Again()
    {
        // Clears Lab3D.labObjs before reloading the active scene by name, so every field here
        // starts over from Start.
        Lab3D.labObjs.Clear();
        Scene scene = SceneManager.GetActiveScene();
        SceneManager.LoadScene(scene.name);
    }

    public void ShowTheory()
    {
        // Toggles the ray view and switches its label, line renderers, gmeVirtualLine and the four
        // arrows together.
        IsShowTheory = !IsShowTheory;
        textTheory.text = IsShowTheory ? strLanguage8 : strLanguage7;

        meshLine1.enabled = IsShowTheory;
        meshLine2.enabled = IsShowTheory;
        meshLine11.enabled = IsShowTheory;

        gmeVirtualLine.SetActive(IsShowTheory);

        gmeJianTou1.SetActive(IsShowTheory);
        gmeJianTou2.SetActive(IsShowTheory);
        gmeJianTou3.SetActive(IsShowTheory);
        gmeJianTou4.SetActive(IsShowTheory);

        if (IsShowTheory)
        {
            gmePingMu.SetActive(false);
            Color colorHmxu = new Color(1f, 1f, 1f);
            ShiXiang.SetColor("_TintColor", colorHmxu);
            // GuangPing is shown at zero scale; FixedUpdate gives it a size again in the
            // real-image case.
            GuangPing.transform.localScale = Vector3.zero;
            GuangPing.SetActive(true);
        }
        else
        {
            gmeLine1.SetActive(false);
            gmeLine2.SetActive(false);
            gmePingMu.SetActive(!isHidePingMu);
        }

        // Entering the ray view always hides the screen, so it takes the store-and-park branch.
        // Leaving restores the screen clamped 0.05 right of gmeFangDaJing unless it is hidden.
        if (gmePingMu.activeSelf)
        {
            if (vectPingMu.x < gmeFangDaJing.transform.position.x + 0.05f)
            {
                gmePingMu.transform.position = new Vector3(gmeFangDaJing.transform.position.x + 0.05f, gmePingMu.transform.position.y, gmePingMu.transform.position.z);
            }
            else
            {
                gmePingMu.transform.position = vectPingMu;
            }
            tcFangDaJing.max.x = tcPingMu.transform.position.x - 0.05f;
            tcFangDaJing.Refresh();
        }
        else
        {
            vectPingMu = gmePingMu.transform.position;
            gmePingMu.transform.position = new Vector3(0.4985593f, gmePingMu.transform.position.y, gmePingMu.transform.position.z);
            tcFangDaJing.max.x = tcPingMu.transform.position.x - 0.05f;
            tcFangDaJing.Refresh();
        }
    }

    public float work(Vector3 P1, Vector3 P2, float x)
    {
        // Returns the y at x on the line through P1 and P2. For P1 (0,0), P2 (1,2) and x 5 it
        // gives 10. When P1.x equals P2.x the float division by zero yields infinity or NaN.
        return -((P2.y - P1.y) * x + (P2.x * P1.y - P1.x * P2.y)) / (P1.x - P2.x);
    }

    public void LightCtrl()
    {
        // gmeLight2 is looked up by name only on the first call that finds it unset.
        if (gmeLight2 == null)
        {
            gmeLight2 = GameObject.Find("≥°æ∞").transform.Find("940712_446114").gameObject;
        }

        // Both lights follow one flag, so each call toggles them.
        isCloseLight = !isCloseLight;

        gmeLight1.SetActive(!isCloseLight);
        if (gmeLight2 != null)
        {
            gmeLight2.SetActive(!isCloseLight);
        }

        textLight.text = isCloseLight ? "ø™µ∆" : " ÿµ∆";
    }

    public void ChangeLanguage()
    {
        // Loads the dictionary for the current scene before any keys are read.
        Lab3D.LoadLanguages(Lab3D.currentSceneName);

        strLanguage1 = Lab3D.languagesDic["btn_1"];
        strLanguage2 = Lab3D.languagesDic["btn_0"];
        textLight.text = strLanguage1;

        strLanguage3 = Lab3D.languagesDic["txt_Du_1"];
        strLanguage4 = Lab3D.languagesDic["txt_Du_2"];
        txt_Du.text = strLanguage4;

        strLanguage5 = Lab3D.languagesDic["txt_1"];
        strLanguage6 = Lab3D.languagesDic["txt_2"];
        txt.text = strLanguage5;

        strLanguage7 = Lab3D.languagesDic["btn_7"];
        strLanguage8 = Lab3D.languagesDic["btn_8"];
        textTheory.text = strLanguage7;

        strLanguage9 = Lab3D.languagesDic["state_0"];
        strLanguage10 = Lab3D.languagesDic["state_1"];
        strLanguage11 = Lab3D.languagesDic["state_2"];
        strLanguage12 = Lab3D.languagesDic["state_3"];
        strLanguage13 = Lab3D.languagesDic["state_4"];
        strLanguage14 = Lab3D.languagesDic["state_5"];

        textExamData.text = Lab3D.languagesDic["tec_ExamData"];
        textBtnReset.text = Lab3D.languagesDic["btn_Reset"];

        // Character starts with the same text as textExamData until Update picks a state.
        Character.text = Lab3D.languagesDic["tec_ExamData"];

        textZhuangTai.text = Lab3D.languagesDic["tec_ZhuangTai"];
        textChengXiangTeDian.text = Lab3D.languagesDic["tec_ChengXiangTeDian"];
        textJiaoJu.text = Lab3D.languagesDic["tec_JiaoJu"];
        textWuJu.text = Lab3D.languagesDic["tec_WuJu"];
        textXiangJu.text = Lab3D.languagesDic["tec_XiangJu"];
        textBeiLv.text = Lab3D.languagesDic["tec_BeiLv"];
    }

    private IEnumerator ChangeViewPos()
    {
        yield return new WaitForSeconds(0.1f);
    }
}
