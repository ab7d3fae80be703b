/*
 * Simulates a light ray crossing a glass slab whose faces stand at x = ±shuiCaoWidth/2, using
 * Snell's law with the refractive index taken from sdZheSheLv. Every frame it recomputes the two
 * hit points, the three ray segments and their arrowheads. The object carrying this script is the
 * left pen, rightPen is the right one, and isChangeLine decides which pen drives the geometry
 * while the other side is derived from it. Update first handles dragging, which clamps pen height
 * to 0.15–0.45 and sends a hit point home through JD_Tools.GoMove while isMove is set; it then
 * solves the ray and places the arrows. Button handlers switch modes, toggle normals and lighting,
 * stamp copies of the rays, reload the scene and fill UI text from Lab3D.languagesDic.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class guangzaikongqibolifenjiechudezheshetedian : MonoBehaviour
{
    /// <summary>
    /// In the default mode its position becomes the start of the incident ray (rushedot1).
    /// </summary>
    public Transform guangyuandian;
    public Transform zhesheguangxian;
    /// <summary>
    /// Normal markers, kept on the left and right hit points by Update and shown or hidden by
    /// click1 and click2.
    /// </summary>
    public Transform f1;
    public Transform f2;

    public Slider sdZheSheLv;
    /// <summary>
    /// Paired segment ends: rushedot1→rushedot2 is the outside ray on the left,
    /// zheshedot1→zheshedot2 the ray inside the glass, chushedot1→chushedot2 the outside ray on the
    /// right; the inner ends always coincide with the hit points.
    /// </summary>
    public Transform rushedot1;
    public Transform rushedot2;
    public Transform zheshedot1;
    public Transform zheshedot2;
    public Transform chushedot1;
    public Transform chushedot2;
    /// <summary>
    /// Hit points on the left and right faces; their home positions are (-shuiCaoWidth/2, 0.3, 0)
    /// and (shuiCaoWidth/2, 0.3, 0).
    /// </summary>
    public Transform zhaoshedianLeft;
    public Transform zhaoshedianRight;
    public Text textShowFaXian;
    /// <summary>
    /// Refractive index, copied from sdZheSheLv at the start of every Update.
    /// </summary>
    private float n;
    public bool b;
    /// <summary>
    /// Whether f1/f2 are shown; only click1 flips it.
    /// </summary>
    private bool isShowFaXian;

    /// <summary>
    /// Arrowheads for the three segments, repositioned every frame to point along the direction
    /// light travels in the current mode.
    /// </summary>
    public Transform ruJT;
    public Transform zheJT;
    public Transform velverioJT;
    /// <summary>
    /// False: this object (left pen) is the source and the right side is derived. True: rightPen is
    /// the source and the left side is derived.
    /// </summary>
    public bool isChangeLine;
    /// <summary>
    /// Their miny/maxy are set to a band 0.15 below and above the matching hit point.
    /// </summary>
    public _translatecontrol tcLeft;
    public _translatecontrol tcRight;

    public Transform rightPen;
    public Text lightText;
    public Transform _light;
    public Transform labRoomLight;

    /// <summary>
    /// Trigonometry of the incidence angle (1) and refraction angle (2), recomputed each frame from
    /// the active pen's position.
    /// </summary>
    public float sinAngel1;//入射角
    public float cosAngel1;
    public float tanAngel1;
    public float sinAngel2;//折射角
    public float cosAngel2;
    public float tanAngel2;
    /// <summary>
    /// Thickness of the slab along x; the hit points sit at x = ±shuiCaoWidth/2.
    /// </summary>
    public float shuiCaoWidth;
    /// <summary>
    /// Vertical offset between the two hit points, shuiCaoWidth × tanAngel2.
    /// </summary>
    public float detalRightY;

    public Material redMater;

    /// <summary>
    /// While true, Update moves the active side's hit point back home, and the GoMove completion
    /// callback clears the flag.
    /// </summary>
    public bool isMove;

    /// <summary>
    /// Instantiated once per segment by OnClickDrawLineButton and parented under lineTra.
    /// </summary>
    public GameObject line;
    public Transform lineTra;

    public Transform rightDot;
    public Text txtChangePos;
    public Text txtZheSheLv;
    public Text textBtnReset;



    /// <summary>
    /// Localized labels filled by ChangeLanguage and swapped by click1 and OnClickCloseLightButton.
    /// </summary>
    string strWord1;
    string strWord2;
    string strWord3;
    string strWord4;

    // Use this for initialization
    void Start()
    {
        // Camera start values are stored on Lab3D.labScene ahead of the iniTCamrea call below.
        Lab3D.labScene.initCameraPosition1 = new Vector3(-0f, 0.54f, -0.83f);
        Lab3D.labScene.initLookAtPosition1 = new Vector3(-0f, 0.43f, 0f);
        Lab3D.labScene.initfieldOfView1 = Lab3D.labScene.initFieldOfView1Value;
        Lab3D.labScene.backGroundColor1 = new Color(80 / 255f, 80 / 255f, 80 / 255f, 255 / 255f);
        // This must be set before ChangeLanguage runs, because that method loads the language
        // table under this name.
        Lab3D.currentSceneName = "guangzaikongqibolifenjiechudezheshetedian";
        Lab3D.currentSceneTitleName = "光在空气玻璃分界处的折射点";
        Lab3D.currentSceneNotesName = "光在空气玻璃分界处的折射点";
        Lab3D.titleNamePY = "guangzaikongqibolifenjiechudezheshetedian";

        Lab3D.labScene.iniTCamrea(GameObject.Find("MainCam").GetComponent<Camera>(),1);

        // Normals start hidden, matching isShowFaXian's default of false.
        f1.gameObject.SetActive(false);
        f2.gameObject.SetActive(false);

        this.ChangeLanguage();
    }

    // Update is called once per frame
    void Update()
    {
        print(isMove);
        print(isChangeLine);
        // Reading the slider every frame is how index changes take effect; SliderOnValueChange is
        // empty.
        n = sdZheSheLv.value;
        f1.position = rushedot2.position;
        f2.position = chushedot1.position;

        // With mouseState 0, both pens are taken off layer 8, which stops the height-clamping
        // branches below.
        if (Lab3D.mouseState == 0)
        {
            gameObject.layer = 0;
            rightPen.gameObject.layer = 0;
        }

        // A running return-to-home move takes priority over clamping. The side it moves follows
        // which pen is active, that is, the current mode.
        if (isMove)
        {
            if (rightPen.gameObject.activeSelf)
            {
                JD_Tools.GoMove(zhaoshedianRight, new Vector3(shuiCaoWidth / 2, 0.3f, 0), () =>
                {
                    isMove = false;
                }, 5);
            }
            else
            {
                JD_Tools.GoMove(zhaoshedianLeft, new Vector3(-shuiCaoWidth / 2, 0.3f, 0), () =>
                {
                    isMove = false;
                }, 5);
            }
        }
        else if (rightPen.gameObject.activeSelf && rightPen.gameObject.layer == 8 && Lab3D.mouseState == 1)
        {
            // While rightPen is held (layer 8, mouseState 1), a height outside 0.15–0.45 is eased
            // back by Lerp with factor 5·deltaTime. Once within 0.005 of the bound it is snapped
            // there, and tcRight's band is re-centred on the right hit point.
            if (rightPen.position.y > 0.45f)
            {
                if (Vector3.Magnitude(rightPen.position - new Vector3(rightPen.position.x, 0.45f, 0)) > 0.005f)
                {
                    rightPen.position = Vector3.Lerp(rightPen.position, new Vector3(rightPen.position.x, 0.45f, 0), 5 * Time.deltaTime);
                }
                else
                {
                    rightPen.position = new Vector3(rightPen.position.x, 0.45f, 0);
                    tcRight.miny = zhaoshedianRight.position.y - 0.15f;
                    tcRight.maxy = zhaoshedianRight.position.y + 0.15f;
                }
            }
            else if (rightPen.position.y < 0.15f)
            {
                if (Vector3.Magnitude(rightPen.position - new Vector3(rightPen.position.x, 0.15f, 0)) > 0.005f)
                {
                    rightPen.position = Vector3.Lerp(rightPen.position, new Vector3(rightPen.position.x, 0.15f, 0), 5 * Time.deltaTime);
                }
                else
                {
                    rightPen.position = new Vector3(rightPen.position.x, 0.15f, 0);
                    tcRight.miny = zhaoshedianRight.position.y - 0.15f;
                    tcRight.maxy = zhaoshedianRight.position.y + 0.15f;
                }
            }
        }
        else if (gameObject.layer == 8 && Lab3D.mouseState == 1)
        {
            // Same clamping for this object, the left pen, re-centring tcLeft on the left hit
            // point.
            if (transform.position.y > 0.45f)
            {
                if (Vector3.Magnitude(transform.position - new Vector3(transform.position.x, 0.45f, 0)) > 0.005f)
                {
                    transform.position = Vector3.Lerp(transform.position, new Vector3(transform.position.x, 0.45f, 0), 5 * Time.deltaTime);
                }
                else
                {
                    transform.position = new Vector3(transform.position.x, 0.45f, 0);
                    tcLeft.miny = zhaoshedianLeft.position.y - 0.15f;
                    tcLeft.maxy = zhaoshedianLeft.position.y + 0.15f;
                }
            }
            else if (transform.position.y < 0.15f)
            {
                if (Vector3.Magnitude(transform.position - new Vector3(transform.position.x, 0.15f, 0)) > 0.005f)
                {
                    transform.position = Vector3.Lerp(transform.position, new Vector3(transform.position.x, 0.15f, 0), 5 * Time.deltaTime);
                }
                else
                {
                    transform.position = new Vector3(transform.position.x, 0.15f, 0);
                    tcLeft.miny = zhaoshedianLeft.position.y - 0.15f;
                    tcLeft.maxy = zhaoshedianLeft.position.y + 0.15f;
                }
            }
        }

        // When a pen is in use and its hit point is away from home, the pen leaves layer 8,
        // ShowLine.IsResUse is set, and isMove starts the return. Unity's Vector3 != compares
        // approximately, so tiny float drift does not count as away.
        if ((ShowLine.UseObj == gameObject || ShowLine.UseObj == rightPen.gameObject || gameObject.layer == 8 || rightPen.gameObject.layer == 8) && (Lab3D.mouseState == 1))
        {
            if (ShowLine.UseObj == gameObject || gameObject.layer == 8)
            {
                if (zhaoshedianLeft.position != new Vector3(-shuiCaoWidth / 2, 0.3f, 0))
                {
                    gameObject.layer = 0;
                    ShowLine.IsResUse = true;
                    isMove = true;
                }
            }
            else if (ShowLine.UseObj == rightPen.gameObject || rightPen.gameObject.layer == 8)
            {
                if (zhaoshedianRight.position != new Vector3(shuiCaoWidth / 2, 0.3f, 0))
                {
                    rightPen.gameObject.layer = 0;
                    ShowLine.IsResUse = true;
                    isMove = true;
                }
            }
        }

        if (isChangeLine)
        {
            // Mirror of the default branch: the ray is traced from rightPen through the right hit
            // point, and the left hit point is derived from it.
            sinAngel1 = Mathf.Abs(rightPen.position.y - zhaoshedianRight.position.y) / Vector3.Magnitude(rightPen.position - zhaoshedianRight.position);
            cosAngel1 = Mathf.Sqrt(1 - sinAngel1 * sinAngel1);
            tanAngel1 = sinAngel1 / cosAngel1;
            sinAngel2 = sinAngel1 / n;
            cosAngel2 = Mathf.Sqrt(1 - sinAngel2 * sinAngel2);
            tanAngel2 = sinAngel2 / cosAngel2;
            detalRightY = shuiCaoWidth * tanAngel2;

            // A pen above its hit point sends the ray downward, so the far hit point is lower by
            // detalRightY; otherwise it is higher.
            if (rightPen.position.y > zhaoshedianRight.position.y)
            {
                zhaoshedianLeft.position = new Vector3(-shuiCaoWidth / 2, zhaoshedianRight.position.y - detalRightY, 0);
            }
            else
            {
                zhaoshedianLeft.position = new Vector3(-shuiCaoWidth / 2, zhaoshedianRight.position.y + detalRightY, 0);
            }
            // All segment ends are re-pinned to the hit points, and chushedot2 follows rightDot.
            chushedot2.position = rightDot.position;
            chushedot1.position = zhaoshedianRight.position;
            zheshedot2.position = zhaoshedianRight.position;
            zheshedot1.position = zhaoshedianLeft.position;
            rushedot2.position = zhaoshedianLeft.position;
            rightPen.LookAt(zhaoshedianRight.position);
            if (rightPen.position.y > zhaoshedianRight.position.y)
            {
                // The outside ray on the left is parallel to the right one (slope tanAngel1) and
                // ends at x = -0.3. rushedot1.position.x is read before the assignment, so once
                // the point sits at -0.3 the run is 0.3 - shuiCaoWidth/2.
                rushedot1.position = new Vector3(-0.3f, zhaoshedianLeft.position.y - (-rushedot1.position.x - shuiCaoWidth / 2) * tanAngel1, 0);
            }
            else
            {
                rushedot1.position = new Vector3(-0.3f, zhaoshedianLeft.position.y + (-rushedot1.position.x - shuiCaoWidth / 2) * tanAngel1, 0);
            }
            // The left pen is parked on the computed end and aimed at the left hit point, so
            // leaving this mode starts from the current ray.
            transform.position = rushedot1.position;
            transform.LookAt(zhaoshedianLeft);
        }
        else
        {
            // sinAngel1 is |dy| divided by the pen-to-hit-point distance. Example: dy 0.15 and dx
            // 0.2 give 0.15/0.25 = 0.6, cos 0.8, tan 0.75. With n = 1.5, sinAngel2 = 0.4 and
            // tanAngel2 ≈ 0.436; for shuiCaoWidth 0.2, detalRightY ≈ 0.087. The square root stays
            // real only while sinAngel1/n ≤ 1.
            sinAngel1 = Mathf.Abs(transform.position.y - zhaoshedianLeft.position.y) / Vector3.Magnitude(transform.position - zhaoshedianLeft.position);
            cosAngel1 = Mathf.Sqrt(1 - sinAngel1 * sinAngel1);
            tanAngel1 = sinAngel1 / cosAngel1;
            sinAngel2 = sinAngel1 / n;
            cosAngel2 = Mathf.Sqrt(1 - sinAngel2 * sinAngel2);
            tanAngel2 = sinAngel2 / cosAngel2;
            detalRightY = shuiCaoWidth * tanAngel2;

            if (transform.position.y > zhaoshedianLeft.position.y)
            {
                zhaoshedianRight.position = new Vector3(shuiCaoWidth / 2, zhaoshedianLeft.position.y - detalRightY, 0);
            }
            else
            {
                zhaoshedianRight.position = new Vector3(shuiCaoWidth / 2, zhaoshedianLeft.position.y + detalRightY, 0);
            }
            transform.LookAt(zhaoshedianLeft.position);
            rushedot1.position = guangyuandian.position;
            rushedot2.position = zhaoshedianLeft.position;
            zheshedot1.position = zhaoshedianLeft.position;
            zheshedot2.position = zhaoshedianRight.position;
            chushedot1.position = zhaoshedianRight.position;
            if (transform.position.y > zhaoshedianLeft.position.y)
            {
                // The outgoing ray is parallel to the incident one, so it changes height by
                // tanAngel1 per unit x over the run 0.3 - shuiCaoWidth/2 to x = 0.3. In the
                // example that is 0.75 × 0.2 = 0.15 below the right hit point.
                chushedot2.position = new Vector3(0.3f, zhaoshedianRight.position.y - (0.3f - shuiCaoWidth / 2) * tanAngel1, 0);
            }
            else
            {
                chushedot2.position = new Vector3(0.3f, zhaoshedianRight.position.y + (0.3f - shuiCaoWidth / 2) * tanAngel1, 0);
            }
            // rightPen tracks this end, so switching to change-line mode starts from the current
            // ray.
            rightPen.position = chushedot2.position;
            rightPen.LookAt(zhaoshedianRight);
        }

        // Each arrowhead sits a fixed distance (0.08 or 0.11) from a segment point and looks
        // toward the light's direction of travel. In change-line mode every arrow is reversed to
        // show light moving right to left.
        if (isChangeLine)
        {
            ruJT.position = rushedot2.position + (rushedot1.position - rushedot2.position).normalized * 0.08f;
            ruJT.LookAt(rushedot1.position);
            zheJT.position = zheshedot2.position + (zheshedot1.position - zheshedot2.position).normalized * 0.08f;
            zheJT.LookAt(zheshedot1.position);
            velverioJT.position = chushedot1.position + (chushedot2.position - chushedot1.position).normalized * 0.11f;
            velverioJT.LookAt(chushedot1.position);
        }
        else
        {
            ruJT.position = rushedot2.position + (rushedot1.position - rushedot2.position).normalized * 0.11f;
            ruJT.LookAt(rushedot2.position);
            zheJT.position = zheshedot1.position + (zheshedot2.position - zheshedot1.position).normalized * 0.08f;
            zheJT.LookAt(zheshedot2.position);
            velverioJT.position = chushedot1.position + (chushedot2.position - chushedot1.position).normalized * 0.08f;
            velverioJT.LookAt(chushedot2.position);
        }
    }

    /// <summary>
    /// Clears isMove, as the GoMove completion callbacks in Update do.
    /// </summary>
    private void aai()
    {
        isMove = false;
    }

    private void aaj()
    {
        isMove = false;
    }

    /// <summary>
    /// Toggles f1/f2 and swaps the label between strWord4 (shown) and strWord3 (hidden).
    /// </summary>
    public void click1()
    {
        if (isShowFaXian == false)
        {
            f1.gameObject.SetActive(true);
            f2.gameObject.SetActive(true);
            textShowFaXian.text = strWord4;
            isShowFaXian = true;
        }
        else
        {
            f1.gameObject.SetActive(false);
            f2.gameObject.SetActive(false);
            textShowFaXian.text = strWord3;
            isShowFaXian = false;
        }
    }

    /// <summary>
    /// Hides the normals without touching isShowFaXian or the label, so the next click1 still acts
    /// on the previous flag.
    /// </summary>
    public void click2()
    {
        f1.gameObject.SetActive(false);
        f2.gameObject.SetActive(false);
    }

    /// <summary>
    /// Reloading the active scene restores every field to its scene values and discards drawn line
    /// copies.
    /// </summary>
    public void OnRestartBtnClick()
    {
        SceneManager.LoadScene(SceneManager.GetActiveScene().name);
    }

    /// <summary>
    /// 切换线点击事件
    /// </summary>
    public void OnClickChangeLineButton()
    {
        int i;
        // Entering change-line mode hides this object's children and disables its collider, so
        // only rightPen can be grabbed. rightPen starts at the current outgoing ray end, with its
        // drag band centred on the right hit point. Leaving reverses this and places the left pen
        // at rushedot1.
        isChangeLine = !isChangeLine;
        if (isChangeLine)
        {
            for (i = 0; i < transform.childCount; i++)
            {
                transform.GetChild(i).gameObject.SetActive(false);
            }
            GetComponent<CapsuleCollider>().enabled = false;
            rightPen.gameObject.SetActive(true);
            tcRight.miny = zhaoshedianRight.position.y - 0.15f;
            tcRight.maxy = zhaoshedianRight.position.y + 0.15f;
            rightPen.position = chushedot2.position;
            // Called only when entering change-line mode.
            Lab3D.UpdatePlayerAndPlayerControl();
        }
        else
        {
            for (i = 0; i < transform.childCount; i++)
            {
                transform.GetChild(i).gameObject.SetActive(true);
            }
            GetComponent<CapsuleCollider>().enabled = true;
            rightPen.gameObject.SetActive(false);
            tcLeft.miny = zhaoshedianLeft.position.y - 0.15f;
            tcLeft.maxy = zhaoshedianLeft.position.y + 0.15f;
            transform.position = rushedot1.position;
        }
    }

    /// <summary>
    /// 折射率滑动修改触发事件
    /// </summary>
    public void SliderOnValueChange(float value)
    {
    }
    /// <summary>
    /// Each line instance is placed at a hit point, turned toward the segment's outer end and
    /// stretched along local z to that segment's length. The three arrowheads are cloned as they
    /// are, and the copies accumulate under lineTra until the scene reloads.
    /// </summary>
    public void OnClickDrawLineButton()//这里绘画线
    {
        Transform line1;
        Transform line2;
        Transform line3;
        Vector3 temp = Vector3.zero;

        line1 = Instantiate(line, zhaoshedianLeft.position, Quaternion.identity, lineTra).transform;
        line1.LookAt(rushedot1);
        temp = line1.localScale;
        line1.localScale = new Vector3(temp.x, temp.y, Vector3.Magnitude(rushedot1.position - rushedot2.position));

        line2 = Instantiate(line, zhaoshedianLeft.position, Quaternion.identity, lineTra).transform;
        line2.LookAt(zheshedot2);
        temp = line2.localScale;
        line2.localScale = new Vector3(temp.x, temp.y, Vector3.Magnitude(zheshedot2.position - zheshedot1.position));

        line3 = Instantiate(line, zhaoshedianRight.position, Quaternion.identity, lineTra).transform;
        line3.LookAt(chushedot2);
        temp = line3.localScale;
        line3.localScale = new Vector3(temp.x, temp.y, Vector3.Magnitude(chushedot2.position - chushedot1.position));

        GameObject clone1 = Instantiate(ruJT.gameObject, ruJT.position, ruJT.rotation, lineTra);
        GameObject clone2 = Instantiate(zheJT.gameObject, zheJT.position, zheJT.rotation, lineTra);
        GameObject clone3 = Instantiate(velverioJT.gameObject, velverioJT.position, velverioJT.rotation, lineTra);
    }
    /// <summary>
    /// 点击关闭灯光事件
    /// </summary>
    public void OnClickCloseLightButton()
    {
        // LightsArea is looked up on the first call and cached in labRoomLight.
        if (labRoomLight == null)
        {
            labRoomLight = GameObject.Find("LightRoom").transform.Find("LightsArea");
        }
        if (_light.gameObject.activeSelf)
        {
            _light.gameObject.SetActive(false);
            if (labRoomLight != null)
            {
                labRoomLight.gameObject.SetActive(false);
            }
            // With the lights off, redMater becomes brighter and more opaque: alpha 230/255
            // against 150/255 when lit.
            redMater.color = new Color(1, 0, 0, 230 / 255.0f);
            lightText.text = strWord2;
        }
        else
        {
            _light.gameObject.SetActive(true);
            if (labRoomLight != null)
            {
                labRoomLight.gameObject.SetActive(true);
            }
            redMater.color = new Color(180.0f / 255.0f, 0, 0, 150 / 255.0f);
            lightText.text = strWord1;
        }
    }


    public void ChangeLanguage()
    {
        Lab3D.LoadLanguages(Lab3D.currentSceneName);

        txtChangePos.text = Lab3D.languagesDic["切换线"].ToString();
        txtZheSheLv.text = Lab3D.languagesDic["折射率n"].ToString();
        strWord1 = Lab3D.languagesDic["关闭遮光"].ToString();
        strWord2 = Lab3D.languagesDic["打开遮光"].ToString();
        // lightText starts on strWord1, the label OnClickCloseLightButton shows while _light is
        // active.
        lightText.text = strWord1;
        strWord3 = Lab3D.languagesDic["隐藏法线"].ToString();
        strWord4 = Lab3D.languagesDic["显示法线"].ToString();
        textBtnReset.text = Lab3D.languagesDic["reset"].ToString();
        // textShowFaXian starts on strWord3, the label click1 sets when it hides the normals.
        textShowFaXian.text = strWord3;
    }
}
