/*
 * Drives a Unity lab scene in which ice melts into a beaker while a balance shows the total mass
 * of the weights resting on it. Start sets up the scene, camera and language, and records the
 * water level and the ice pose. Each Update animates melting while the flag b is set, moves the
 * camera toward either the balance view or the initial view, and raycasts from the mouse or VR
 * controller to show a hint over objects near the weight box. Collision callbacks keep the mass
 * counter zl, and the button handlers start melting, toggle the view or reload the scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public partial class tanjiuxzztduizhiliangshifouyouyingxiang_taldano : MonoBehaviour
{
    public Transform ice;
    public Transform shui;
    public Transform xpn;
    public Transform shaoBei;
    float zl;
    public float speed;
    public TextMesh tm;
    bool b;
    float ysheight;

    Rigidbody rig;
    public Transform tuoPanTianPing;

    public bool isResetTianPingShiJiao;
    public bool isMove;

    public Transform tiShiPC;
    public Transform tiShiVR;
    public Transform faMaXiang;

    public Transform cameraMainVR;
    public Text tiShiTextPC;
    public Text viewText;
    public TextMesh tiShiTextVR;

    Ray ray;
    RaycastHit hit;
    public GameObject gmeNieZi;
    public Text textBtnChangeShape;
    public Text textBtnRunIce;
    public Text textBtnReset;

    string strWords1, strWords2;

    // Use this for initialization
    void Start()
    {
        Lab3D.labScene.backGroundColor1 = new Color(0.3137255f, 0.3137255f, 0.3137255f, 1f);
        // The water shader level is read, but -1 is what gets stored; Start writes it back at the
        // end, so the beaker begins at level -1.
        ysheight = shui.GetComponent<Renderer>().material.GetFloat("_Level");
        ysheight = -1f;
        // The scene name must be set before ChangeLanguage runs, because ChangeLanguage loads its
        // strings by this name.
        Lab3D.currentSceneName = "G2202";
        Lab3D.labScene.iniTCamrea(GameObject.Find("Main Camera").GetComponent<Camera>(),1);
        Lab3D.currentSceneNotesName = "010221";
        ChangeLanguage();

        Lab3D.titleNamePY = "TuoPanTianPing";
        Lab3D.currentSceneTitleName = "体积相同，质量是否相同？";

        initShaoBeiPosition = shaoBei.position;

        Lab3D.labScene.initLookAtPosition1 = new Vector3(-0.1f, 0.27f, 0f);
        Lab3D.labScene.initCameraPosition1 = new Vector3(-0.1f, 0.3f, -0.56f);
        Lab3D.labScene.initfieldOfView1 = Lab3D.labScene.initFieldOfView1Value;

        ysxpnpos = xpn.position;
        yspos = ice.position;
        shui.GetComponent<Renderer>().material.SetFloat("_Level", ysheight);
        ysscale = ice.localScale;
    }

    // Update is called once per frame
    void Update()
    {
        // zl is redrawn every frame, so the display follows the collision callbacks below with no
        // further calls.
        tm.text = zl.ToString();

        if (b)
        {
            float level = shui.GetComponent<Renderer>().material.GetFloat("_Level");
            // The water rises at speed × 70 per second and is capped at 0.2. With speed 0.01 and a
            // 0.02 s frame it rises 0.014 per frame, so going from -1 to 0.2 takes about 86
            // frames.
            level += Time.deltaTime * speed * 35f * 2f;
            if (level > 0.2f)
            {
                level = 0.2f;
            }
            shui.GetComponent<Renderer>().material.SetFloat("_Level", level);

            // The ice shrinks at speed × 10 per second. When it reaches 0, b is cleared, which
            // stops both the melting and the rise of the water.
            float size = ice.localScale.x - Time.deltaTime * speed * 10f;
            if (size < 0f)
            {
                size = 0f;
                b = false;
            }
            ice.localScale = new Vector3(size, size, size);
            // Once the ice is at most 0.83 across, its height is tied to its size as -0.32 - size.
            // For example, size 0.5 gives y = -0.82, so the ice rises toward -0.32 as it shrinks.
            if (size <= 0.83f)
            {
                ice.transform.localPosition = new Vector3(ice.transform.localPosition.x, -0.32f - size, ice.transform.localPosition.z);
            }
        }

        if (isMove)
        {
            if (isResetTianPingShiJiao)
            {
                // This call repeats every frame while isMove is set. The callback passed to it is
                // the only place in this update path that clears the flag.
                JD_Tools.CameraMove(tuoPanTianPing.position + new Vector3(0f, 0.2f, -0.4f), tuoPanTianPing.position + Vector3.up * 0.1f, () => { isMove = false; }, 5, 5f);
            }
            else
            {
                JD_Tools.CameraMove(Lab3D.labScene.initCameraPosition1, Lab3D.labScene.initLookAtPosition1, () => { isMove = false; }, 5, 5f);
            }
        }

        // When mouseState is 0, any held object on layer 8 is returned to layer 0 and
        // ShowLine.UseObj is released.
        if (Lab3D.mouseState == 0)
        {
            if (xpn.gameObject.layer == 8)
            {
                xpn.gameObject.layer = 0;
                ShowLine.UseObj = null;
            }
            if (gmeNieZi.layer == 8)
            {
                gmeNieZi.layer = 0;
                ShowLine.UseObj = null;
            }
        }

        if (faMaXiang == null)
        {
            // The weight box is found lazily by name as the parent of that object. The raycast
            // check below needs its x position.
            faMaXiang = GameObject.Find("mubancalfcontroller").transform.parent;
        }

        //射线检测
        if (CameraMain_S.IsChange)
        {
            if (cameraMainVR == null)
            {
                cameraMainVR = ShowLine.VR_Head.transform;
            }
            ray = new Ray(ShowLine.VRcontroller_pos, ShowLine.VRcontroller_dir);
        }
        else
        {
            ray = Camera.main.ScreenPointToRay(Input.mousePosition);
        }

        // No hint is shown while mouseState is 1. Any missed ray hides the PC tooltip.
        if (Physics.Raycast(ray, out hit, Mathf.Infinity) && Lab3D.mouseState != 1)
        {
            // Hints appear only for hits whose y is between 0.01 and 0.04 and whose x is within
            // 0.05 of the weight box.
            if (hit.transform.position.y > 0.01f && hit.transform.position.y < 0.04f && Mathf.Abs(hit.transform.position.x - faMaXiang.position.x) < 0.05f)
            {
                if (hit.transform.name.StartsWith("gaiziJNDpb"))
                {
                    tiShiTextPC.text = "hintText1";
                    tiShiPC.gameObject.SetActive(true);
                }
                else if (hit.transform.name.StartsWith("mubancal"))
                {
                    tiShiTextPC.text = "hintText2";
                    tiShiPC.gameObject.SetActive(true);
                }
                else if (hit.transform.name.StartsWith("hintTarget3"))
                {
                    tiShiTextPC.text = "hintText3";
                    tiShiPC.gameObject.SetActive(true);
                }
                else if (hit.transform.name.StartsWith("hintTarget4"))
                {
                    tiShiTextPC.text = "hintText4";
                    tiShiPC.gameObject.SetActive(true);
                }
                else if (hit.transform.name.StartsWith("hintTarget5"))
                {
                    tiShiTextPC.text = "hintText5";
                    tiShiPC.gameObject.SetActive(true);
                }
                else
                {
                    tiShiPC.gameObject.SetActive(false);
                }
            }
            else
            {
                tiShiPC.gameObject.SetActive(false);
            }

            if (CameraMain_S.IsVR)
            {
                // In VR the screen-space tooltip is parked at a fixed point and the world-space
                // tooltip carries the hint. On PC the tooltip sits 25 pixels above the hit.
                tiShiPC.position = new Vector3(0f, 100, 0f);
            }
            else
            {
                tiShiPC.position = Camera.main.WorldToScreenPoint(hit.point) + Vector3.up * 25f;
            }
            tiShiVR.position = hit.point + Vector3.up * 0.05f;
        }
        else
        {
            tiShiPC.gameObject.SetActive(false);
        }

        // The VR tooltip copies the active state and text of the PC tooltip, so the PC tooltip
        // holds the state for both.
        if (tiShiVR.gameObject.activeSelf != tiShiPC.gameObject.activeSelf) { tiShiVR.gameObject.SetActive(tiShiPC.gameObject.activeSelf); }
        tiShiTextVR.text = tiShiTextPC.text;
    }

    public void buttonclick1()    //全屏按钮
    {
        // Over one second, iTween scales xpn to half height.
        iTween.ScaleTo(xpn.gameObject, new Vector3(1f, 0.5f, 1f), 1f);  //让“盛”缩放
    }

    public void buttonclick2()    //改变性质按钮
    {
        // Sets the flag that Update checks to run the melting animation.
        b = true;  //重量测量仪可以数值变化
    }


    public void buttonclick3()    //复位按钮
    {
        //整体场景复原，杯子中的水复原（体积停止变化）
        Lab3D.RemoveAllLinkeds();
        Lab3D.labObjs.Clear();
        Scene currentScene = SceneManager.GetActiveScene();
        string sceneName = currentScene.name;

        SceneManager.LoadScene(sceneName);//重新加载当前场景
        Lab3D.UpdatePlayerAndPlayerControl();
    }

    void ya()
    {
        isMove = false;
    }

    void yb()
    {
        isMove = false;
    }

    private void OnCollisionEnter(Collision collision)
    {
        // zl sums the masses in contact: 125 or 88 is added on contact and the same amount is
        // removed on exit. If both objects rest on it, zl reads 213.
        if (collision.transform.name == "jsnaiyouka200g") { zl = zl + 125; }
        else if (collision.transform.name == "qt240joy") { zl = zl + 88; }
    }

    private void OnCollisionExit(Collision collision)
    {
        if (collision.transform.name == "jsnaiyouka200g") { zl = zl - 125; }
        else if (collision.transform.name == "qt240joy") { zl = zl - 88; }
    }

    public void OnClickTianPingShiJiaoButton() {

        // Clicks are ignored while a camera move is running. Otherwise the view flag flips and the
        // label swaps.
        if (isMove)
        {
            return;
        }

        isResetTianPingShiJiao = !isResetTianPingShiJiao;

        isMove = true;

        if(!isResetTianPingShiJiao)
        {
            viewText.text = strWords1;
        }else
        {
            viewText.text = strWords2;
        }

    }

    //切换程序语言
    public void ChangeLanguage()
    {
        // Loads the string table for the current scene, then fills the button labels and chooses
        // the view label that matches the current view flag.
        Lab3D.LoadLanguages(Lab3D.currentSceneName);

        textBtnChangeShape.text = Lab3D.languagesDic["Btn1"];
        textBtnRunIce.text = Lab3D.languagesDic["Btn2"];
        textBtnReset.text = Lab3D.languagesDic["Btn3"];

        strWords1 = Lab3D.languagesDic["moreText1"];
        strWords2 = Lab3D.languagesDic["moreText2"];

        if (!isResetTianPingShiJiao)
        {
            viewText.text = strWords1;
        }
        else
        {
            viewText.text = strWords2;
        }
    }
}
