/*
 * Places six control points of this object's CurvySpline, each along a ray from its own scene
 * object, and keeps points 3 to 5 following a raycast hit each frame. Start finds this object's
 * position among its siblings and uses that index to pick a clone-path container and an arrow
 * container from miduyuwendu.instance. It then hands this spline to the container's
 * SplinePathCloneBuilder and builds arrow markers on the cloned pieces. Update moves points 3 to
 * 5, either by the measured hit distance or to fixed fallback heights. FixedUpdate rebuilds the
 * arrows when the clone count changes and steps them along the path so they appear to flow.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 每条红线上的球
/// </summary>
public class LineCtrl060 : MonoBehaviour {
    /// <summary>
    /// Ray n starts at Gme n and carries control point gmeCP00n; the shared hit holds the latest
    /// raycast result from Update.
    /// </summary>
    private Ray ray0, ray1, ray2, ray3, ray4, ray5;
    private RaycastHit hit;
    /// <summary>
    /// Distances along each ray, used only in Start; Update places points 3 to 5 with its own
    /// distances.
    /// </summary>
    public float dis0,
                dis1,
                 dis2,
                dis3,
                dis4,
                 dis5;
    //小球最小移动距离
    public float minDis;
    /// <summary>
    /// Start overwrites both limits with 0.06 and 0.01, so Inspector values do not survive entering
    /// play.
    /// </summary>
    public float maxDis;
    /// <summary>
    /// Child control points of this spline that are moved onto the rays.
    /// </summary>
    private GameObject gmeCP000,
                  gmeCP001,
                    gmeCP002,
                    gmeCP003,
                     gmeCP004,
                  gmeCP005;
    /// <summary>
    /// Ray origins, looked up by scene name in Start.
    /// </summary>
    private GameObject Gme0, Gme1, Gme2, Gme3, Gme4, Gme5;
    /// <summary>
    /// 后轮左侧或右侧轮子上的点
    /// </summary>
    public GameObject gmeInFengCheLeft, gmeInFengCheRight;

    /// <summary>
    /// Start also runs again from RefreshLine, so every step here must tolerate being repeated.
    /// </summary>
    void Start () {
        int index = 0;
        // Finds this object's sibling index by name; if several siblings share the name, the last
        // one wins.
        foreach (Transform item in transform.parent)
        {
            if (item.name == transform.name)
            {
                childIndex = index;
            }
            index++;
        }
        gmeCP000 = transform.Find("").gameObject;
        gmeCP001 = transform.Find("").gameObject;
        gmeCP002 = transform.Find("").gameObject;
        gmeCP003 = transform.Find("").gameObject;
        gmeCP004 = transform.Find("").gameObject;
        gmeCP005 = transform.Find("").gameObject;
        Gme0 = GameObject.Find("");
        Gme1 = GameObject.Find("");
        Gme2 = GameObject.Find("");
        Gme3 = GameObject.Find("");
        Gme4 = GameObject.Find("");
        Gme5 = GameObject.Find("");
        // All six rays share one direction, Vector3.right turned toward Vector3.left by
        // RotateAngle degrees, so only their origins differ.
        ray0 = new Ray(Gme0.transform.position, Vector3.RotateTowards(Vector3.right, Vector3.left, RotateAngle * Mathf.Deg2Rad, 0));
        gmeCP000.transform.position = ray0.GetPoint(dis0);
        ray1 = new Ray(Gme1.transform.position, Vector3.RotateTowards(Vector3.right, Vector3.left, RotateAngle * Mathf.Deg2Rad, 0));
        gmeCP001.transform.position = ray1.GetPoint(dis1);
        ray2 = new Ray(Gme2.transform.position, Vector3.RotateTowards(Vector3.right, Vector3.left, RotateAngle * Mathf.Deg2Rad, 0));
        gmeCP002.transform.position = ray2.GetPoint(dis2);
        ray3 = new Ray(Gme3.transform.position, Vector3.RotateTowards(Vector3.right, Vector3.left, RotateAngle * Mathf.Deg2Rad, 0));
        gmeCP003.transform.position = ray3.GetPoint(dis3);
        ray4 = new Ray(Gme4.transform.position, Vector3.RotateTowards(Vector3.right, Vector3.left, RotateAngle * Mathf.Deg2Rad, 0));
        gmeCP004.transform.position = ray4.GetPoint(dis4);
        ray5 = new Ray(Gme5.transform.position, Vector3.RotateTowards(Vector3.right, Vector3.left, RotateAngle * Mathf.Deg2Rad, 0));
        gmeCP005.transform.position = ray5.GetPoint(dis5);
        maxDis = Mathf.Abs(0.06f);
        minDis = Mathf.Abs(0.01f);
        // Gives the tracking point a start position 0.06 along ray 4, so Update has a distance to
        // use before any hit.
        gmeInFengCheLeft.transform.position = ray4.GetPoint(0.06f);
        // The side is fixed once, here, from the x of point 4 after placement.
        if (gmeCP004.transform.position.x < 0.0039)
        {
            isLeft = true;
        }
        else
        {
            isLeft = false;
        }
        gmeJianTou = GameObject.Find("");
        selfSpline = GetComponent<CurvySpline>();
        // The same childIndex selects the clone path and the arrow parent, so both containers need
        // at least childIndex+1 children.
        gmeCurvyClonePath = miduyuwendu.instance.gmeCubeAllParent.transform.GetChild(childIndex).gameObject;
        gmeJianTouParent = miduyuwendu.instance.gmeJianTouAllParent.transform.GetChild(childIndex).gameObject;
        gmeCurvyClonePath.GetComponent<SplinePathCloneBuilder>().Spline = transform.GetComponent<CurvySpline>();
        // Must follow the lookups above, because CreateJianTou uses gmeJianTou and
        // gmeCurvyClonePath.
        CreateJianTou();
    }

    // Update is called once per frame
    void Update () {
        // Rays are rebuilt every frame so they follow the moving origins and any change to
        // RotateAngle.
        ray3 = new Ray(Gme3.transform.position, Vector3.RotateTowards(Vector3.right, Vector3.left, RotateAngle * Mathf.Deg2Rad, 0));
        gmeCP003.transform.position = ray3.GetPoint(0.013f);
        ray4 = new Ray(Gme4.transform.position, Vector3.RotateTowards(Vector3.right, Vector3.left, RotateAngle * Mathf.Deg2Rad, 0));
        ray5 = new Ray(Gme5.transform.position, Vector3.RotateTowards(Vector3.right, Vector3.left, RotateAngle * Mathf.Deg2Rad, 0));
        // Casts up to 10 units along ray 4 against the Water layer only; any other collider name
        // leaves the tracking point where it was.
        if (Physics.Raycast(ray4, out hit, 10, 1 << LayerMask.NameToLayer("Water")))
        {
            //后轮左侧
            if (hit.collider.name == "wheel_moving.0268")
            {
                gmeInFengCheLeft.transform.position = hit.point;
            }
            else
               //后轮右侧
            if (hit.collider.name == "wheel_moving.0269")
            {
                gmeInFengCheLeft.transform.position = hit.point;
            }
        }
        // With no hit this frame the tracking point keeps its previous position, so the distance
        // is last frame's value.
        float dis = Vector3.Distance(Gme4.transform.position, gmeInFengCheLeft.transform.position);
        // Example: a hit 0.05 from Gme4 puts point 4 at 0.05 on ray 4 and point 5 at 0.096 on ray
        // 5, and the return skips the fallback.
        if (dis >= 0.01 && miduyuwendu.instance.isAllow)
        {
            gmeCP004.transform.position = ray4.GetPoint(dis);
            gmeCP005.transform.position = ray5.GetPoint(dis+0.046f);
            return;
        }
        // Fallback: points 3 to 5 sit close to their origins at fixed heights 0.326, 0.5 and 0.7.
        gmeCP003.transform.position = new Vector3(gmeCP003.transform.position.x, 0.326f, gmeCP003.transform.position.z);
        gmeCP004.transform.position = ray4.GetPoint(0.02f);
        gmeCP004.transform.position = new Vector3(gmeCP004.transform.position.x, 0.5f, gmeCP004.transform.position.z);
        gmeCP005.transform.position = ray5.GetPoint(0.025f);
        gmeCP005.transform.position = new Vector3(gmeCP005.transform.position.x, 0.7f, gmeCP005.transform.position.z);
    }
    /// <summary>
    /// Rebuilds the arrows when the clone builder adds or removes pieces, then runs the throttled
    /// position update.
    /// </summary>
    public void FixedUpdate()
    {
        countJianTouNew = gmeCurvyClonePath.transform.childCount;
        if (countJianTouOld != countJianTouNew)
        {
            countJianTouOld = countJianTouNew;
            isNeedRefreshArrow = true;
            CreateJianTou();
        }
        RefreshJianTouPos();
    }
    private GameObject gmeJianTou,gmeJianTouParent;
    private GameObject gmeCurvyClonePath;
    /// <summary>
    /// Child counts of the clone path, compared each physics step to detect a change.
    /// </summary>
    private float countJianTouOld, countJianTouNew;
    private float count;
    int childIndex;
    /// <summary>
    /// 创建箭头
    /// </summary>
    public void CreateJianTou()
    {

        // Destroys every existing arrow before rebuilding, so repeated calls do not stack arrows.
        foreach (GameObject item in listGmeJianTou)
        {
            DestroyImmediate(item);
        }
        listGmeJianTou.Clear();
        for (int i = 0; i < gmeCurvyClonePath.transform.childCount; i++)
        {
            // One arrow on every 12th piece: 30 pieces give arrows on pieces 0, 12 and 24.
            if (i % 12 == 0)
            {
                GameObject gmeInstant = Instantiate(gmeJianTou);
                gmeInstant.transform.SetParent(gmeCurvyClonePath.transform.GetChild(i));
                gmeInstant.transform.GetChild(0).gameObject.SetActive(miduyuwendu.instance.isShowShiYiTu);
                gmeInstant.transform.GetChild(1).gameObject.SetActive(miduyuwendu.instance.isShowShiYiTu);
                listGmeJianTou.Add(gmeInstant);
                // Each arrow gets the total piece count and its own piece index for its colour.
                gmeInstant.GetComponent<JianTouCtrl060>().initMaterialColor(gmeCurvyClonePath.transform.childCount, i);
            }
        }
    }

    /// <summary>
    /// 刷新箭头
    /// </summary>
    public void RefreshJianTou()
    {
        GameObject gmeInstant;
        // Moves the list size at most one arrow per call toward count; new arrows here get no
        // parent.
        if (count > listGmeJianTou.Count)
        {
            gmeInstant = Instantiate(gmeJianTou);
            gmeInstant.transform.GetChild(0).gameObject.SetActive(miduyuwendu.instance.isShowShiYiTu);
            gmeInstant.transform.GetChild(1).gameObject.SetActive(miduyuwendu.instance.isShowShiYiTu);
            listGmeJianTou.Add(gmeInstant);
        }
        if (count < listGmeJianTou.Count)
        {
            GameObject gme = listGmeJianTou[listGmeJianTou.Count-1].gameObject;
            listGmeJianTou.Remove(listGmeJianTou[listGmeJianTou.Count - 1].gameObject);
            DestroyImmediate(gme);
        }


    }

    /// <summary>
    /// Shows or hides the first two children of every arrow, matching what CreateJianTou sets from
    /// isShowShiYiTu.
    /// </summary>
    public void SetActive(bool active)
    {
        for(int i=0;i<listGmeJianTou.Count;i++)
        {
            listGmeJianTou[i].transform.GetChild(0).gameObject.SetActive(active);
            listGmeJianTou[i].transform.GetChild(1).gameObject.SetActive(active);
        }
    }

    /// <summary>
    /// 刷新箭头的位置和朝向
    /// </summary>
    float fLastRefreshArrowTime = 0f;
    /// <summary>
    /// Set by FixedUpdate after a rebuild to bypass the time throttle once.
    /// </summary>
    bool isNeedRefreshArrow=false;
    /// <summary>
    /// 跳动步骤
    /// </summary>
    int iArrowStep = 0;

    /// <summary>
    /// Each call moves every arrow a fifth of the way along its piece; every fifth call it jumps to
    /// the next piece.
    /// </summary>
    public void RefreshJianTouPos()
    {
        // Skips the update if 0.01 s of real time or less has passed, unless a rebuild forced it.
        if (Time.realtimeSinceStartup - fLastRefreshArrowTime <= 0.01f && !isNeedRefreshArrow)
        {
            return;
        }
        fLastRefreshArrowTime = Time.realtimeSinceStartup;
        bool isEarth = false;
        isNeedRefreshArrow = false;
        int iWhile_Cube = 0, iWhile_JianTouPOS = 0;
        // The step runs 1, 2, 3, 4, then resets to 0 and sets isEarth, which advances each arrow
        // by one piece.
        iArrowStep++;
        if (iArrowStep == 5)
        {
            iArrowStep = 0;
            isEarth = true;
        }
        while (iWhile_JianTouPOS < listGmeJianTou.Count)
        {
            // The arrow's current piece index is read from the first four characters of its
            // parent's name, which must parse as an integer.
            iWhile_Cube = int.Parse(listGmeJianTou[iWhile_JianTouPOS].transform.parent.name.Substring(0, 4));
            if (iWhile_Cube == 0)
            {
                listGmeJianTou[iWhile_JianTouPOS].GetComponent<JianTouCtrl060>().isStartUp();
            }
            if (isEarth)
            {
                iWhile_Cube++;
            }
            // Wraps near the end: with 20 pieces, an arrow advancing to 18 returns to piece 0.
            if (iWhile_Cube >= gmeCurvyClonePath.transform.childCount - 2)
            {
                iWhile_Cube = 0;
            }
            else if (iWhile_Cube == -1)
            {
                iWhile_Cube = gmeCurvyClonePath.transform.childCount - 1;
            }
            listGmeJianTou[iWhile_JianTouPOS].transform.SetParent(gmeCurvyClonePath.transform.GetChild(iWhile_Cube));
            if (iWhile_Cube < gmeCurvyClonePath.transform.childCount - 1)
            {
                // Interpolates toward the next piece: step 3 puts the arrow 0.6 of the way from
                // piece i to piece i+1.
                listGmeJianTou[iWhile_JianTouPOS].transform.position = gmeCurvyClonePath.transform.GetChild(iWhile_Cube).transform.position
                + iArrowStep * 0.2f * (gmeCurvyClonePath.transform.GetChild(iWhile_Cube + 1).transform.position - gmeCurvyClonePath.transform.GetChild(iWhile_Cube).transform.position);
            }
            else if (iWhile_Cube == gmeCurvyClonePath.transform.childCount - 1)
            {
                listGmeJianTou[iWhile_JianTouPOS].transform.position = gmeCurvyClonePath.transform.GetChild(iWhile_Cube).transform.position
                  + iArrowStep * 0.2f * (gmeCurvyClonePath.transform.GetChild(iWhile_Cube).transform.position - gmeCurvyClonePath.transform.GetChild(iWhile_Cube - 1).transform.position);
            }
            else if (iWhile_Cube >= 1)
            {
                listGmeJianTou[iWhile_JianTouPOS].transform.position = gmeCurvyClonePath.transform.GetChild(iWhile_Cube).transform.position
                + iArrowStep * 0.2f * (gmeCurvyClonePath.transform.GetChild(iWhile_Cube - 1).transform.position - gmeCurvyClonePath.transform.GetChild(iWhile_Cube).transform.position);
            }
            // Each arrow takes the rotation of the piece it now belongs to.
            listGmeJianTou[iWhile_JianTouPOS].transform.eulerAngles = gmeCurvyClonePath.transform.GetChild(iWhile_Cube).transform.eulerAngles;
            if (iWhile_Cube == 0 || iWhile_Cube == 1)
            {
                listGmeJianTou[iWhile_JianTouPOS].GetComponent<JianTouCtrl060>().isStartUp();
            }
            iWhile_JianTouPOS += 1;
        }
    }
    private SplineWalkerDistance060 splineWalkerZero;
    public CurvyClamping Clamping;
    private int dir;
    private float tf;
    private float maxTf;
    CurvySpline selfSpline;
    //箭头位置
    public List<GameObject> listGmeJianTou;
    Material selfMaterial;
    public float RotateAngle;

    public bool isLeft = false;
    /// <summary>
    /// Reruns Start from the Inspector to rebuild rays, points and arrows.
    /// </summary>
    [ContextMenu("RefreshLine")]
    public void RefreshLine()
    {
        Start();
    }
}
