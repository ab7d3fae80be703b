/*
 * Runs a Unity lab scene. Once the object touches the collider with the matching name, it snaps
 * onto mcbang and keeps sending charges from listDianHeFu to spots near pointMiddle. Each physics
 * step it also checks how close gmeYanDianQiSphere is to T1. Within 0.03 units that closeness
 * opens p1 and p2 and starts the four spline walkers in stages. At full opening it sets IsDaiDian
 * for good and glides the walkers to the listPos slots. The show toggle and the language strings
 * loaded in Start decide what the charges and the labels display.
 */
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;
using System;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public partial class phy_velverio_038 : MonoBehaviour
{
    public Transform T1, T2;
    public GameObject p1, p2;
    public mocabangzi039 mcbang;
    public bool IsHaveBoLiBang;
    public bool IsDaiDian;
    private float BTime;
    /// <summary>
    /// While this is false, FixedUpdate keeps launching charges; returnRandomInt rewrites it on
    /// every pick.
    /// </summary>
    public bool isAlldianhe;//是否所有电荷都参加反应
    /// <summary>
    /// Countdown in seconds to the next launch; it is reloaded with 0.2 each time it runs out.
    /// </summary>
    public float perTime;
    public float Dis;

    public GameObject pointMiddle;
    public GameObject gmeYanDianQiSphere;
    /// <summary>
    /// Becomes true once all four walkers sit on their listPos targets, which ends the glide in
    /// FixedUpdate.
    /// </summary>
    private bool isAllowMove;//用来控制电荷是否归位再生成

    public bool isShow;
    public Text textShow;
    public GameObject gmeDianHeParent;
    public GameObject gmeDianHe2;
    public List<GameObject> listDianHeZheng;
    public List<MeshRenderer> listDianHeFu;
    /// <summary>
    /// Needs at least four entries; indices 0 to 3 give the position and scale targets for walker1
    /// to walker4.
    /// </summary>
    public List<GameObject> listPos;
    public List<GameObject> listDianHeInYanDianQi;

    public GameObject gmeCP000_1, gmeCP000_2, gmeCP000_3, gmeCP000_4;
    public GameObject gmeFollow1, gmeFollow2, gmeFollow3, gmeFollow4;

    public SplineWalkerDistance walker1, walker2, walker3, walker4;

    public Text textBtnReset;

    public void buttonclick()
    {
        // Reloading the active scene by name rebuilds every object, so all flags and lists start
        // over.
        SceneManager.LoadScene(SceneManager.GetActiveScene().name);
    }

    string strLanguage1, strLanguage2;
    /// <summary>
    /// ChangeLanguage runs before any other code reads strLanguage1 or strLanguage2.
    /// </summary>
    void Start()
    {
        Lab3D.currentSceneName = "phy_velverio_038";
        Lab3D.labScene.iniTCamrea(GameObject.Find("Ls_0").GetComponent<Camera>(), 1);

        Lab3D.currentSceneTitleName = "3.4带电离子在电场中的运动-磁聚焦";
        dot1 = new Vector3(-0.4f, 0.05f, -0.187f);
        Lab3D.labScene.initLookAtPosition1 = new Vector3(-0.0f, 0.35f, 0);
        Lab3D.labScene.initCameraPosition1 = new Vector3(-0.0f, 0.45f, -0.8f);
        Lab3D.labScene.initfieldOfView1 = Lab3D.labScene.initFieldOfView1Value;


        Lab3D.titleNamePY = "带电离子在电场中的运动-磁聚焦";
        dot2 = new Vector3(-0.3884f, 0.05f, -0.2041f);

        Lab3D.currentSceneNotesName = "phy_velverio_038";
        Lab3D.labScene.backGroundColor1 = new Color(0.07843137f, 0.07843137f, 0.07843137f, 1);

        ChangeLanguage();

        ysd = transform.position;
        // Each child of gmeDianHeParent gives a positive charge from child 0 and a negative
        // renderer from child 1, so both lists stay index-aligned. Entries are appended to
        // whatever the inspector already holds.
        foreach (Transform q in gmeDianHeParent.transform)
        {
            listDianHeZheng.Add(q.GetChild(0).gameObject);
            listDianHeFu.Add(q.GetChild(1).GetComponent<MeshRenderer>());
        }
    }

    private void FixedUpdate()
    {
        if (transform.parent != null)
        {
            // This branch only runs while the object has a parent, which OnTriggerEnter gives it
            // by attaching it to mcbang.
            if (!isAlldianhe)
            {
                // Inside FixedUpdate, Time.deltaTime returns the fixed step, so this counts down
                // simulated time.
                perTime -= Time.deltaTime;
                if (perTime <= 0)
                {
                    perTime = 0.2f;
                    // The loop only checks whether any charge still has a parent, and then stops
                    // after one launch. The charge that is launched is chosen at random by
                    // returnRandomInt, whose search ends only because this check found one.
                    for (int i = 0; i < listDianHeFu.Count; i++)
                    {
                        if (listDianHeFu[i].transform.parent != null)
                        {
                            // The target keeps pointMiddle's height and is jittered by up to 0.02
                            // on x and z.
                            listDianHeFu[returnRandomInt()].GetComponent<Movedianhe>().
                               onStart(new Vector3(UnityEngine.Random.Range(pointMiddle.transform.position.x - 0.02f, pointMiddle.transform.position.x + 0.02f),
                               pointMiddle.transform.position.y, UnityEngine.Random.Range(pointMiddle.transform.position.z - 0.02f, pointMiddle.transform.position.z + 0.02f)));
                            break;
                        }
                    }
                }
            }
        }

        float dis = Vector3.Distance(gmeYanDianQiSphere.transform.position, T1.transform.position);
        if (!IsDaiDian && IsHaveBoLiBang)
        {
            if (dis <= 0.03f)
            {
                // Example: a distance of 0.025 gives (0.03 - 0.025) * 2000 = 10, which moves
                // walker1 and walker2 forward. The full 25 is reached at a distance of 0.0175 or
                // less.
                float angle = (0.03f - dis) * 2000f;
                walker1.Forward = angle >= 0;
                walker2.Forward = angle >= 10;
                walker3.Forward = angle >= 18;
                walker4.Forward = angle >= 25;

                // This sets IsDaiDian for good. With the walkers disabled and reparented, they
                // stop following their splines, and this whole block is skipped on later steps.
                if (angle >= 25)
                {
                    IsDaiDian = true;
                    walker1.enabled = false;
                    walker2.enabled = false;
                    walker3.enabled = false;
                    walker4.enabled = false;
                    walker1.transform.SetParent(gmeDianHeParent.transform);
                    walker2.transform.SetParent(gmeDianHeParent.transform);
                    walker3.transform.SetParent(gmeDianHeParent.transform);
                    walker4.transform.SetParent(gmeDianHeParent.transform);
                }

                if (IsDaiDian)
                {
                    p1.transform.localEulerAngles = new Vector3(0, 0, 30);
                    p2.transform.localEulerAngles = new Vector3(0, 0, -30);
                }
                else
                {
                    p1.transform.localEulerAngles = new Vector3(0, 0, angle);
                    // p2 mirrors whatever angle p1 ended up with.
                    p2.transform.localEulerAngles = new Vector3(0, 0, -p1.transform.localEulerAngles.z);
                }
            }
            else
            {
                // If the sphere moves out of range before charging, the walkers rewind to the
                // start of their splines and p1 and p2 close.
                walker1.Distance = 0;
                walker2.Distance = 0;
                walker3.Distance = 0;
                walker4.Distance = 0;
                p1.transform.localEulerAngles = Vector3.zero;
                p2.transform.localEulerAngles = Vector3.zero;
            }
        }

        // These copies run every step, whatever state the scene is in.
        gmeCP000_1.transform.position = gmeFollow1.transform.position;
        gmeCP000_2.transform.position = gmeFollow2.transform.position;
        gmeCP000_3.transform.position = gmeFollow3.transform.position;
        gmeCP000_4.transform.position = gmeFollow4.transform.position;

        if (IsDaiDian && !isAllowMove)
        {
            // The steps are 0.002 in position and 0.005 in scale per fixed step. A gap of 0.1
            // units therefore takes 50 steps.
            walker1.transform.position = Vector3.MoveTowards(walker1.transform.position, listPos[0].transform.position, 0.002f);
            walker2.transform.position = Vector3.MoveTowards(walker2.transform.position, listPos[1].transform.position, 0.002f);
            walker3.transform.position = Vector3.MoveTowards(walker3.transform.position, listPos[2].transform.position, 0.002f);
            walker4.transform.position = Vector3.MoveTowards(walker4.transform.position, listPos[3].transform.position, 0.002f);
            walker1.transform.localScale = Vector3.MoveTowards(walker1.transform.localScale, listPos[0].transform.localScale, 0.005f);
            walker2.transform.localScale = Vector3.MoveTowards(walker2.transform.localScale, listPos[1].transform.localScale, 0.005f);
            walker3.transform.localScale = Vector3.MoveTowards(walker3.transform.localScale, listPos[2].transform.localScale, 0.005f);
            walker4.transform.localScale = Vector3.MoveTowards(walker4.transform.localScale, listPos[3].transform.localScale, 0.005f);

            // Checks listPos indices 0 to 3, the same targets as the moves above, so isAllowMove
            // is set once every walker has reached its resting position.
            if (walker1.transform.position == listPos[0].transform.position
                && walker2.transform.position == listPos[1].transform.position
                && walker3.transform.position == listPos[2].transform.position
                && walker4.transform.position == listPos[3].transform.position)
            {
                isAllowMove = true;
            }
        }
    }
    /// <summary>
    /// After the first match, IsHaveBoLiBang blocks any further attaching. The object is snapped to
    /// mcbang's origin with zero rotation and moved to layer 0.
    /// </summary>
    private void OnTriggerEnter(Collider other)
    {
        if (IsHaveBoLiBang)
        {
            return;
        }
        if (other.name == "Ok_51_054_V3_PI_0.013")
        {
            // mcbang receives the real-time timestamp of the moment it was attached.
            mcbang.timetmp = Time.realtimeSinceStartup;
            mcbang.gameObject.SetActive(true);
            transform.SetParent(mcbang.transform);
            transform.localPosition = Vector3.zero;
            transform.localEulerAngles = Vector3.zero;
            IsHaveBoLiBang = true;
            ShowLine.UseObj = null;
            gameObject.layer = 0;
        }
    }
    #region 鼠标拖曳程序
    /// <summary>
    /// The body is non-kinematic only while the mouse button is held, so physics acts on it only
    /// during a drag.
    /// </summary>
    private void OnMouseDown()
    {
        GetComponent<Rigidbody>().isKinematic = false;
    }
    private void OnMouseUp()
    {
        GetComponent<Rigidbody>().isKinematic = true;
    }

    #endregion

    /// <summary>
    /// Each call flips isShow and applies the same visibility to every charge group, the walkers
    /// and their first children, so two calls return to the previous look.
    /// </summary>
    public void show()
    {
        isShow = !isShow;
        textShow.text = isShow ? strLanguage2 : strLanguage1;
        gmeDianHe2.SetActive(isShow);
        int i;
        for (i = 0; i < listDianHeZheng.Count; i++)
        {
            listDianHeZheng[i].SetActive(isShow);
        }
        for (i = 0; i < listDianHeFu.Count; i++)
        {
            listDianHeFu[i].enabled = isShow;
            listDianHeFu[i].transform.GetChild(0).gameObject.SetActive(isShow);
        }
        walker2.GetComponent<MeshRenderer>().enabled = isShow;
        walker2.transform.GetChild(0).gameObject.SetActive(isShow);
        walker3.GetComponent<MeshRenderer>().enabled = isShow;
        walker3.transform.GetChild(0).gameObject.SetActive(isShow);
        walker4.GetComponent<MeshRenderer>().enabled = isShow;
        walker4.transform.GetChild(0).gameObject.SetActive(isShow);
        walker1.GetComponent<MeshRenderer>().enabled = isShow;
        walker1.transform.GetChild(0).gameObject.SetActive(isShow);

        for (i = 0; i < listDianHeInYanDianQi.Count; i++)
        {
            listDianHeInYanDianQi[i].SetActive(isShow);
        }
    }

    /// <summary>
    /// Rejection sampling: the method keeps drawing indices until it finds a charge that still has
    /// a parent. The caller must make sure at least one exists. Otherwise this loop never ends.
    /// </summary>
    public int returnRandomInt()
    {
        int i;
        int j;
        while (true)
        {
            i = UnityEngine.Random.Range(0, listDianHeFu.Count);
            if (listDianHeFu[i].transform.parent != null)
            {
                break;
            }
        }
        // After a pick, this scans for any charge with a parent and updates isAlldianhe to match.
        for (j = 0; j < listDianHeFu.Count; j++)
        {
            if (listDianHeFu[j].transform.parent != null)
            {
                isAlldianhe = false;
                break;
            }

        }
        if (j >= listDianHeFu.Count)
        {
            isAlldianhe = true;
        }

        return i;
    }

    #region 语言
    /// <summary>
    /// Reloads the table for the current scene, then reads the two toggle labels and the
    /// reset-button text. The label is reset to strLanguage1, the text shown when isShow is false.
    /// </summary>
    public void ChangeLanguage()
    {
        Lab3D.LoadLanguages(Lab3D.currentSceneName);
        strLanguage1 = Lab3D.languagesDic["Ls_phy_velverio_038_0_cn_1"];
        strLanguage2 = Lab3D.languagesDic["Ls_phy_velverio_038_0_cn_2"];

        textShow.text = strLanguage1;

        textBtnReset.text = Lab3D.languagesDic["Ls_all_cn_5"];
    }
    #endregion
}
