/*
 * Runs a charge demonstration. Once a trigger parents this object under mcbang, Update releases
 * charge particles at intervals. FixedUpdate turns the distance between sphere A and T2 into
 * walker directions and p1/p2 rotations until a threshold latches IsDaiDian. After that latch it
 * slides four walkers to listPos targets. When gmeR and gmeL line up with the spheres, it spawns
 * twenty spline walkers and eases p1–p4 to fixed angles. IsHaveBoLiBang, IsDaiDian, isAllowMove
 * and isAllowMoveB are only ever set to true here, so the stages run one way, and buttonclick
 * reloads the scene to start over.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;


public class Phy_velverio_039_liu : MonoBehaviour
{
    /// <summary>
    /// Assigned in Start after the lists are filled, so other objects reading it before Start runs
    /// see null or a previous scene's value.
    /// </summary>
    public static Phy_velverio_039_liu instance;

    public Transform T1;
    public Transform T2;
    public GameObject p1;
    public GameObject p2;
    public GameObject p3;
    public GameObject p4;

    public Phy_Velverio_039_JS JinShuBang;
    public mocabangzi039 mcbang;
    public bool IsHaveBoLiBang = false;
    public bool IsDaiDian;

    public bool Isd = false;
    public int StateL;
    public int StateR;
    float BTime;
    float BNum;
    public float LNum;
    public float RNum;
    /// <summary>
    /// Distance from gmeYanDianQiSphereA to T2, recomputed on every FixedUpdate before anything
    /// reads it.
    /// </summary>
    float dis;

    //间距
    public float perSpace;
    //是否全部点荷到右侧
    public bool isAlldianhe;

    //产生颗粒的时间间隔
    public float perTime;
    //静电颗粒出现的位置
    public GameObject pointMiddle;
    //原点电器球A
    public GameObject gmeYanDianQiSphereA;
    //原点电器球B
    public GameObject gmeYanDianQiSphereB;
    public GameObject gmeR;
    public GameObject gmeL;

    //是否显示电荷
    public bool isShow;
    public GameObject gmeObjStay;
    //左侧标签
    public Text textShow;
    //导航栏重置按钮文字
    public Text textReset;

    //第一阶段父物体
    public GameObject gmeDianHeParent;
    //第二阶段父物体
    public GameObject gmeParentA2;
    public GameObject gmeParentB2;

    bool isStartNear;
    bool isAllowMove;
    bool isAllowMoveB;


    /// <summary>
    /// These six markers, together with gmeCP005B1/B2, are snapped to the follow objects on every
    /// fixed step, so they lag by at most one physics step.
    /// </summary>
    public GameObject gmeCP000_1;
    public GameObject gmeCP000_2;
    public GameObject gmeCP000_3;
    public GameObject gmeCP000_4;

    public GameObject gmeFollow1;
    public GameObject gmeFollow2;
    public GameObject gmeFollow3;
    public GameObject gmeFollow4;

    public GameObject gmeCP000B1;
    public GameObject gmeCP000B2;
    public GameObject gmeCP005B1;
    public GameObject gmeCP005B2;

    public GameObject gmeFollowB1;
    public GameObject gmeFollowB2;

    /// <summary>
    /// walker1 to walker4 are driven by distance in the first stage, then reparented and moved to
    /// listPos[0] to listPos[3] once IsDaiDian is set.
    /// </summary>
    public SplineWalkerDistance walker1;
    public SplineWalkerDistance walker2;
    public SplineWalkerDistance walker3;
    public SplineWalkerDistance walker4;

    /// <summary>
    /// Templates that are cloned ten times each when the final stage starts. Their own renderers
    /// are toggled by show().
    /// </summary>
    public SplineWalkerDistance walkerB1;
    public SplineWalkerDistance walkerB2;

    public GameObject gmeTargetFu1;
    public GameObject gmeTargetFu2;

    //列表点荷正
    public List<GameObject> listDianHeZheng;
    //列表点荷负
    public List<MeshRenderer> listDianHeFu;

    //复制出的点荷列表
    List<GameObject> listCopyDianHeFu = new List<GameObject>();

    /// <summary>
    /// Needs at least four entries, because index i is the target position and scale for
    /// walker(i+1).
    /// </summary>
    public List<GameObject> listPos;

    //记录移动到原点处的点荷列表
    public List<GameObject> listDianHeInYanDianQi;

    /// <summary>
    /// Label text shown when isShow is true, and strLanguage2 when it is false. Both are filled by
    /// ChangeLanguage.
    /// </summary>
    string strLanguage1;
    string strLanguage2;

    void Start()
    {
        //相机视角
        Lab3D.labScene.initCameraPosition1 = new Vector3(0.0f, 0.45f, -0.8f);
        // Lab3D.currentSceneName must be set before ChangeLanguage runs, because that name picks
        // the language file that gets loaded.
        Lab3D.labScene.initLookAtPosition1 = new Vector3(0.0f, 0.25f, 0.0f);
        Lab3D.labScene.initfieldOfView1 = Lab3D.labScene.initFieldOfView1Value;
        Lab3D.currentSceneName = "velverio_000_Intro";
        Lab3D.currentSceneTitleName = "场强与电势差的关系";
        Lab3D.currentSceneNotesName = "velverio_000_Notes";
        Lab3D.titleNamePY = "velverio_039";
        Lab3D.labScene.iniTCamrea(GameObject.Find("CameraPoints_Intro/CP-000").GetComponent<Camera>(), 1);
        // Each child of gmeDianHeParent must have at least two children: child 0 goes to the
        // positive list and child 1's MeshRenderer goes to the negative list. The index pairs the
        // two lists up.
        foreach (Transform T in gmeDianHeParent.transform)
        {
            listDianHeZheng.Add(T.GetChild(0).gameObject);
            listDianHeFu.Add(T.GetChild(1).GetComponent<MeshRenderer>());
        }
        instance = this;
        //更改系统语言
        ChangeLanguage();
    }

    // Update is called once per frame
    void Update()
    {
        // Particles are released only once OnTriggerEnter has parented this object under mcbang.
        if (base.transform.parent == null)
        {
            return;
        }
        // After returnRandomInt sets isAlldianhe, release stops for the rest of the scene.
        if (isAlldianhe)
        {
            return;
        }
        // This is a countdown timer. The first release waits for the Inspector value of perTime,
        // and every release after that is 0.2 s apart.
        perTime -= Time.deltaTime;
        if (perTime > 0)
        {
            return;
        }
        perTime = 0.2f;
        //随机出点荷
        for (int i = 0; i < listDianHeFu.Count; i++)
        {
            // This releases at most one particle per tick, and only when some entry still has a
            // parent. That check also guarantees that returnRandomInt's retry loop can find a
            // candidate. The spawn point is within ±0.02 of pointMiddle in x and z, at its y.
            if (listDianHeFu[i].transform.parent != null)
            {
                listDianHeFu[returnRandomInt()].GetComponent<Movedianhe>().onStart(new Vector3(Random.Range(pointMiddle.transform.position.x - 0.02f, pointMiddle.transform.position.x + 0.02f), pointMiddle.transform.position.y, Random.Range(pointMiddle.transform.position.z - 0.02f, pointMiddle.transform.position.z + 0.02f)));
                return;
            }
        }
    }

    private void FixedUpdate()
    {
        // Stage one runs only while a rod is attached and the charged latch is not yet set.
        dis = Vector3.Distance(gmeYanDianQiSphereA.transform.position, T2.transform.position);
        if (!IsDaiDian && IsHaveBoLiBang)
        {
            if (dis <= 0.03f)
            {
                isStartNear = true;
                // Maps distance to an angle. For example, dis = 0.02 gives angle 20, so walkers
                // 1–3 go forward and walker 4 does not. At dis ≤ 0.0175 the angle reaches 25 and
                // the charge latches. Inside this branch dis ≤ 0.03, so the angle is never
                // negative and walker1 always goes forward.
                float angle = (0.03f - dis) * 2000;
                if (angle >= 0)
                {
                    walker1.Forward = true;
                }
                else
                {
                    walker1.Forward = false;
                }
                if (angle >= 10)
                {
                    walker2.Forward = true;
                }
                else
                {
                    walker2.Forward = false;
                }
                if (angle >= 18)
                {
                    walker3.Forward = true;
                }
                else
                {
                    walker3.Forward = false;
                }
                if (angle >= 25)
                {
                    walker4.Forward = true;
                }
                else
                {
                    walker4.Forward = false;
                }
                if (angle >= 25)
                {
                    // Latching disables the walkers and reparents them under gmeDianHeParent. This
                    // freezes their spline motion so the phase-two MoveTowards code can move them
                    // freely.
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
                    p2.transform.localEulerAngles = new Vector3(0, 0, -p1.transform.localEulerAngles.z);
                }
            }
            else
            {
                // Moving away before the latch rewinds all four walkers to the spline start and
                // zeroes the p1/p2 rotations, so approaching again restarts from the beginning.
                isStartNear = false;
                walker1.Forward = false;
                walker2.Forward = false;
                walker3.Forward = false;
                walker4.Forward = false;
                walker1.Distance = 0;
                walker2.Distance = 0;
                walker3.Distance = 0;
                walker4.Distance = 0;
                p1.transform.localEulerAngles = Vector3.zero;
                p2.transform.localEulerAngles = Vector3.zero;
            }
        }

        // Runs on every step, even before a rod is attached. gmeCP005B1/B2 reuse follow points 2
        // and 4.
        gmeCP000_1.transform.position = gmeFollow1.transform.position;
        gmeCP000_2.transform.position = gmeFollow2.transform.position;
        gmeCP000_3.transform.position = gmeFollow3.transform.position;
        gmeCP000_4.transform.position = gmeFollow4.transform.position;
        gmeCP000B1.transform.position = gmeFollowB1.transform.position;
        gmeCP000B2.transform.position = gmeFollowB2.transform.position;
        gmeCP005B1.transform.position = gmeFollow2.transform.position;
        gmeCP005B2.transform.position = gmeFollow4.transform.position;

        //进入到第二阶段，点荷移动到指定位置
        if (IsDaiDian && !isAllowMove)
        {
            // Steps of 0.0015 in position and 0.003 in scale per fixed step. MoveTowards lands
            // exactly on the target when it is within one step, so the equality test below
            // eventually passes and this block stops running.
            walker1.transform.position = Vector3.MoveTowards(walker1.transform.position, listPos[0].transform.position, 0.0015f);
            walker2.transform.position = Vector3.MoveTowards(walker2.transform.position, listPos[1].transform.position, 0.0015f);
            walker3.transform.position = Vector3.MoveTowards(walker3.transform.position, listPos[2].transform.position, 0.0015f);
            walker4.transform.position = Vector3.MoveTowards(walker4.transform.position, listPos[3].transform.position, 0.0015f);
            walker1.transform.localScale = Vector3.MoveTowards(walker1.transform.localScale, listPos[0].transform.localScale, 0.003f);
            walker2.transform.localScale = Vector3.MoveTowards(walker2.transform.localScale, listPos[1].transform.localScale, 0.003f);
            walker3.transform.localScale = Vector3.MoveTowards(walker3.transform.localScale, listPos[2].transform.localScale, 0.003f);
            walker4.transform.localScale = Vector3.MoveTowards(walker4.transform.localScale, listPos[3].transform.localScale, 0.003f);
            // Arrival is tested against listPos 0 to 3, the same targets as the moves above.
            if (walker1.transform.position == listPos[0].transform.position
                && walker2.transform.position == listPos[1].transform.position
                && walker3.transform.position == listPos[2].transform.position
                && walker4.transform.position == listPos[3].transform.position)
            {
                isAllowMove = true;
            }
        }

        // localEulerAngles reads back in 0–360, so -30 set earlier reads as 330. p2 therefore
        // rises from 330 to 345 while p1 falls from 30 to 15. At 0.05 per step, that 15-degree
        // change takes 300 fixed steps.
        if (isAllowMoveB)
        {
            p1.transform.localEulerAngles = Vector3.MoveTowards(p1.transform.localEulerAngles, new Vector3(0, 0, 15), 0.05f);
            p2.transform.localEulerAngles = Vector3.MoveTowards(p2.transform.localEulerAngles, new Vector3(0, 0, 345), 0.05f);
            p3.transform.localEulerAngles = Vector3.MoveTowards(p3.transform.localEulerAngles, new Vector3(0, 0, 15), 0.05f);
            p4.transform.localEulerAngles = Vector3.MoveTowards(p4.transform.localEulerAngles, new Vector3(0, 0, 345), 0.05f);
        }

        // The spawn check below runs only when Lab3D.mouseState is 0, only once (isAllowMoveB
        // blocks repeats), and only after the charged latch.
        if (Lab3D.mouseState != 0)
        {
            return;
        }
        if (isAllowMoveB)
        {
            return;
        }
        if (!IsDaiDian)
        {
            return;
        }
        // gmeR must reach within 0.005 of sphere B's x, and gmeL must be at or left of sphere A's
        // x, both in world x.
        if (gmeR.transform.position.x >= gmeYanDianQiSphereB.transform.position.x - 0.005f
            && gmeL.transform.position.x <= gmeYanDianQiSphereA.transform.position.x)
        {
            isAllowMoveB = true;
            //出点荷
            for (int i = 0; i < 10; i++)
            {
                // Clones alternate between the B1 and B2 templates, and perSpace grows by 0.03
                // after each clone. Starting from perSpace 0, the B1 copies start at 0, 0.06 …
                // 0.54 and the B2 copies at 0.03 … 0.57, leaving perSpace at 0.6. Each clone
                // copies the current isShow so it matches the other particles.
                GameObject go = Instantiate(walkerB1.gameObject);
                go.transform.parent = walkerB1.transform.parent;
                go.transform.localScale = walkerB1.transform.localScale;
                go.GetComponent<SplineWalkerDistance>().enabled = true;
                go.GetComponent<SplineWalkerDistance>().InitialDistance = perSpace;
                go.GetComponent<SplineWalkerDistance>().Speed = 0.12f;
                go.transform.GetChild(0).gameObject.SetActive(isShow);
                go.GetComponent<MeshRenderer>().enabled = isShow;
                listCopyDianHeFu.Add(go);
                perSpace += 0.03f;

                GameObject goB = Instantiate(walkerB2.gameObject);
                goB.transform.parent = walkerB2.transform.parent;
                goB.transform.localScale = walkerB2.transform.localScale;
                goB.GetComponent<SplineWalkerDistance>().enabled = true;
                goB.GetComponent<SplineWalkerDistance>().InitialDistance = perSpace;
                goB.GetComponent<SplineWalkerDistance>().Speed = 0.12f;
                goB.transform.GetChild(0).gameObject.SetActive(isShow);
                goB.GetComponent<MeshRenderer>().enabled = isShow;
                listCopyDianHeFu.Add(goB);
                perSpace += 0.03f;
            }
        }
    }

    private void OnTriggerEnter(Collider other)
    {
        // Attaching happens only once: nothing here resets IsHaveBoLiBang, and an already-active
        // mcbang also blocks it.
        if (mcbang.gameObject.activeSelf) return;
        if (IsHaveBoLiBang) return;
        if (other.name == "bobangzi_bor")
        {
            // Hands this transform to mcbang and snaps it to mcbang's origin with zero rotation.
            // The parent set here is what lets Update begin releasing particles.
            mcbang.timetmp = Time.realtimeSinceStartup;
            mcbang.gameObject.SetActive(true);
            mcbang.bangbang = transform;
            IsHaveBoLiBang = true;
            BNum = 50;
            transform.SetParent(mcbang.transform);
            transform.localPosition = Vector3.zero;
            transform.localEulerAngles = Vector3.zero;
            // Clears ShowLine.UseObj and moves this object to layer 0 after attaching.
            ShowLine.UseObj = null;
            gameObject.layer = 0;
        }
    }
    /// <summary>
    /// Retries random indices until it hits an entry that still has a parent. Callers must make
    /// sure at least one such entry exists, as Update checks before calling.
    /// </summary>
    public int returnRandomInt()
    {
        int n = 0;
        while (true)
        {
            n = Random.Range(0, listDianHeFu.Count);
            if (listDianHeFu[n].transform.parent != null)
            {
                break;
            }
        }
        //判断是否全部点荷在右侧
        for (int i = 0; i < listDianHeFu.Count; i++)
        {
            // Sets isAlldianhe to false as soon as any entry still has a parent.
            if (listDianHeFu[i].transform.parent != null)
            {
                isAlldianhe = false;
                return n;
            }
        }
        isAlldianhe = true;
        return n;
    }
    /// <summary>
    /// Reloading the active scene rebuilds this object from its scene values, which clears the
    /// one-way flags, perSpace and the cloned walkers.
    /// </summary>
    public void buttonclick()
    {
        SceneManager.LoadScene(SceneManager.GetActiveScene().name);
    }
    /// <summary>
    /// Flips isShow and applies it to every charge group and the label.
    /// </summary>
    public void show()
    {
        //切换点荷的显示/隐藏
        isShow = !isShow;
        textShow.text = isShow ? strLanguage1 : strLanguage2;
        // The walker objects keep their positions. Only their renderers and first children are
        // toggled.
        gmeParentA2.SetActive(isShow);
        gmeParentB2.SetActive(isShow);
        foreach (var item in listDianHeZheng)
        {
            item.SetActive(isShow);
        }
        foreach (var item in listDianHeFu)
        {
            item.enabled = isShow;
            item.transform.GetChild(0).gameObject.SetActive(isShow);
        }
        walker1.gameObject.GetComponent<MeshRenderer>().enabled = isShow;
        walker2.gameObject.GetComponent<MeshRenderer>().enabled = isShow;
        walker3.gameObject.GetComponent<MeshRenderer>().enabled = isShow;
        walker4.gameObject.GetComponent<MeshRenderer>().enabled = isShow;
        walker1.transform.GetChild(0).gameObject.SetActive(isShow);
        walker2.transform.GetChild(0).gameObject.SetActive(isShow);
        walker3.transform.GetChild(0).gameObject.SetActive(isShow);
        walker4.transform.GetChild(0).gameObject.SetActive(isShow);
        walkerB1.GetComponent<MeshRenderer>().enabled = isShow;
        walkerB2.GetComponent<MeshRenderer>().enabled = isShow;
        // The clones and gmeTargetFu1/2 are toggled only after the final stage has started,
        // because the clone list is filled only at that point.
        if (isAllowMoveB)
        {
            gmeTargetFu1.GetComponent<MeshRenderer>().enabled = isShow;
            gmeTargetFu1.transform.GetChild(0).gameObject.SetActive(isShow);
            gmeTargetFu2.GetComponent<MeshRenderer>().enabled = isShow;
            gmeTargetFu2.transform.GetChild(0).gameObject.SetActive(isShow);
            for (int i = 0; i < listCopyDianHeFu.Count; i++)
            {
                listCopyDianHeFu[i].GetComponent<MeshRenderer>().enabled = isShow;
                listCopyDianHeFu[i].transform.GetChild(0).gameObject.SetActive(isShow);
            }
        }
        // Activates or deactivates whole objects, unlike the renderer toggles above.
        for (int i = 0; i < listDianHeInYanDianQi.Count; i++)
        {
            listDianHeInYanDianQi[i].SetActive(isShow);
        }
    }

    /// <summary>
    /// Reloads the dictionary for Lab3D.currentSceneName. The keys "A show", "hide A" and
    /// "clickToStart" must exist in it.
    /// </summary>
    public void ChangeLanguage()
    {
        Lab3D.LoadLanguages(Lab3D.currentSceneName);
        strLanguage1 = Lab3D.languagesDic["A show"];
        strLanguage2 = Lab3D.languagesDic["hide A"];
        // Sets the label that show() uses when isShow is false.
        textShow.text = strLanguage2;
        textReset.text = Lab3D.languagesDic["clickToStart"];
    }

    IEnumerator ChangeViewPos()
    {
        yield return new WaitForSeconds(0.1f);
    }
}
