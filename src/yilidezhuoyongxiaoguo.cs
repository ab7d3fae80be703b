/*
 * Runs a tabletop pulley demonstration. Each frame it checks whether this rigidbody object is
 * resting low over zm inside an x window, or is being dragged on layer 8. It then shows the
 * matching pair of hm1–hm4, moves zz toward a height limit and sets the diagram sprite. The dz
 * flag chooses between an upright and a flipped arrangement, and three button handlers flip it and
 * reposition the parts. Start sets up the camera through Lab3D and calls ChangeLanguage, which
 * loads the two labels that OnClickZhuoButton toggles between.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
public class yilidezhuoyongxiaoguo : MonoBehaviour
{
    /// <summary>
    /// Starts false, so the upright branch (hm1/hm2, zz between 0.035 and 0.055) is active first;
    /// true selects the flipped branch.
    /// </summary>
    private bool dz;
    public Transform hm1;
    public Transform hm2;
    public Transform hm3;
    public Transform hm4;
    public Transform zz;
    public Transform zm;

    private GameObject gmeObjMain;
    private LabObject labObj;

    public Image shiYiTuImg;
    public Sprite zhengWu;
    public Sprite zhengYou;
    public Sprite daoWu;
    public Sprite daoYou;
    public Text zhuoZiButtonText;
    public Transform yanShiQi;

    public phy_velverio_VRMove vrMoveInstance;
    private Rigidbody rigidSelf;

    private string strLanguage1;
    private string strLanguage2;

    void Awake()
    {
        // The counter gives each instance a unique name.
        gmeObjMain = gameObject;
        gmeObjMain.name = "_" + Lab3D.ObjNameNO++;
        rigidSelf = gameObject.GetComponent<Rigidbody>();
    }
    public Text txtBtnReset;

    void Start()
    {
        Lab3D.titleNamePY = "DesktopMechanicsPulley";
        Lab3D.currentSceneTitleName = "台式机械滑轮按钮";
        Lab3D.currentSceneNotesName = "notes1_arabic";
        Lab3D.currentSceneName = "台式机械滑轮MG迷跟";
        Lab3D.labScene.backGroundColor1 = new Color(80f / 255f, 80f / 255f, 80f / 255f,1f);
        Lab3D.labScene.initCameraPosition1 = new Vector3(0f, 0.6f, -1f);
        Lab3D.labScene.initfieldOfView1 = Lab3D.labScene.initFieldOfView1Value;
        Lab3D.labScene.initLookAtPosition1 = new Vector3(0f, 0.45f, 0f);
        Lab3D.labScene.iniTCamrea(GameObject.Find("Main Camera").GetComponent<Camera>(), 1);

        ChangeLanguage();

    }

    void Update()
    {
        // Holds a copy of zz's height. Changes reach zz only when written back through
        // zz.position, which also forces x and z to 0.
        float a = zz.position.y;
        if (dz == true)
        {
            // Resting test: less than 0.175 above zm, x strictly between -0.37 and 0.3, and not in
            // mouseState 1.
            if (transform.position.y - zm.position.y < 0.175f
                && transform.position.x < 0.3f
                && transform.position.x > -0.37f
                && Lab3D.mouseState != 1)
            {
                hm4.gameObject.SetActive(true);
                hm3.gameObject.SetActive(false);
                // Resting in the flipped arrangement hands zz to iTween.MoveUpdate, which eases it
                // toward y 0.443 with a time value of 1, instead of stepping it by hand.
                iTween.MoveUpdate(zz.gameObject, new Vector3(0, 0.443f, 0), 1);
                shiYiTuImg.sprite = daoYou;
            }
            else if (Lab3D.mouseState == 1 && gameObject.layer == 8)
            {
                hm4.gameObject.SetActive(false);
                hm3.gameObject.SetActive(true);
                // Dragging raises zz 0.5 units per second. The clamp is applied on the next frame,
                // so it can overshoot by one step: at 60 fps, a = 0.44 becomes about 0.4483, then
                // is snapped to 0.445.
                if (a >= 0.445f)
                {
                    a = 0.445f;
                }
                else
                {
                    a = a + Time.deltaTime * 0.5f;
                }
                zz.position = new Vector3(0f, a, 0f);
                shiYiTuImg.sprite = daoWu;
            }
        }
        else
        {
            if (transform.position.y - zm.position.y < 0.175f
                && transform.position.x < 0.3f
                && transform.position.x > -0.37f
                && Lab3D.mouseState != 1)
            {
                hm2.gameObject.SetActive(true);
                hm1.gameObject.SetActive(false);
                // Resting in the upright arrangement lowers zz by 0.5 units per second toward a
                // floor of 0.035.
                if (a <= 0.035f)
                {
                    a = 0.035f;
                }
                else
                {
                    a = a - Time.deltaTime * 0.5f;
                }
                zz.position = new Vector3(0f, a, 0f);
                shiYiTuImg.sprite = zhengYou;
            }
            else if (Lab3D.mouseState == 1 && gameObject.layer == 8)
            {
                hm2.gameObject.SetActive(false);
                hm1.gameObject.SetActive(true);
                // Caps at 0.055, the same height that buttonclick2 and OnClickZhuoButton restore.
                if (a >= 0.055f)
                {
                    a = 0.055f;
                }
                else
                {
                    a = a + Time.deltaTime * 0.5f;
                }
                zz.position = new Vector3(0f, a, 0f);
                shiYiTuImg.sprite = zhengWu;
            }
        }

        // Gravity is off while mouseState is 1 and back on at 0. Any other value leaves it as it
        // was.
        if (Lab3D.mouseState == 1 && rigidSelf.useGravity)
        {
            rigidSelf.useGravity = false;
        }
        if (Lab3D.mouseState == 0 && !rigidSelf.useGravity)
        {
            rigidSelf.useGravity = true;
        }
    }

    //弹上去按钮
    public void buttonclick1() {
        // Only goes from upright to flipped; buttonclick2 only goes back. Neither updates the
        // sprite or button text.
        if (dz)
        {
            return;
        }
        // x 0.524 is outside the resting window, so the resting branch stays idle until the object
        // is dragged back in.
        transform.position = new Vector3(0.524f, transform.position.y, 0f);
        zz.rotation = Quaternion.Euler(180, 0, 0);
        zz.position = new Vector3(0f, 0.445f, 0f);
        hm3.gameObject.SetActive(true);
        hm1.gameObject.SetActive(false);
        hm2.gameObject.SetActive(false);
        dz = !dz;
    }
    public void buttonclick2() {
        if (dz == true)
        {
            transform.position = new Vector3(0.524f, transform.position.y, 0f);
            zz.rotation = Quaternion.Euler(0, 0, 0);
            zz.position = new Vector3(0f, 0.055f, 0f);
            hm1.gameObject.SetActive(true);
            hm4.gameObject.SetActive(false);
            hm3.gameObject.SetActive(false);
            dz = !dz;
        }
    }

    /// <summary>
    /// Toggles in both directions and also sets the sprite and swaps the button label between the
    /// two loaded strings.
    /// </summary>
    public void OnClickZhuoButton()
    {
        if (dz)
        {
            transform.position = new Vector3(0.524f, transform.position.y, 0f);
            zz.rotation = Quaternion.Euler(0, 0, 0);
            zz.position = new Vector3(0f, 0.055f, 0f);
            hm1.gameObject.SetActive(true);
            hm4.gameObject.SetActive(false);
            hm3.gameObject.SetActive(false);
            dz = !dz;
            shiYiTuImg.sprite = zhengWu;
            zhuoZiButtonText.text = strLanguage1;
        }
        else
        {
            transform.position = new Vector3(0.524f, transform.position.y, 0f);
            zz.rotation = Quaternion.Euler(180, 0, 0);
            zz.position = new Vector3(0f, 0.445f, 0f);
            hm3.gameObject.SetActive(true);
            hm1.gameObject.SetActive(false);
            hm2.gameObject.SetActive(false);
            dz = !dz;
            shiYiTuImg.sprite = daoWu;
            zhuoZiButtonText.text = strLanguage2;
        }
    }

    public void buttonclick3()
    {
        // Reloading the active scene rebuilds it, which puts dz and every position back to their
        // starting values.
        SceneManager.LoadScene(SceneManager.GetActiveScene().name);
    }

    public void ChangeLanguage(){
        Lab3D.LoadLanguages(Lab3D.currentSceneName);
        txtBtnReset.text = Lab3D.languagesDic["btnReset"];
        strLanguage1 = Lab3D.languagesDic["zhuoZiButton1"];
        strLanguage2 = Lab3D.languagesDic["zhuoZiButton2"];
        // Shows the first label, the one that matches dz being false.
        zhuoZiButtonText.text = strLanguage1;
    }
}
