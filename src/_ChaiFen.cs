/*
 * Splits an assembly into its parts and puts it back together, as a toggle driven by iTween
 * tweens. Awake gathers the direct children into the static list Playgme. Start records each
 * part's starting position and rotation, and for each index i the position of a scene object whose
 * name ends in i, which becomes that part's split target. The static Cf and the instance method
 * ChaiFenFun read and flip the same isFen/isChaifen pair, so a split started by one is undone by
 * the other. Cf reads the statics g, num and Playgme, so it acts on the instance that last ran
 * Awake and Start.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 烘干MB*的拆分效果脚本
/// </summary>
public class _ChaiFen : MonoBehaviour
{
    public static List<Vector3> bujianpos = new List<Vector3>();//储存每个部件初始位置
    public static List<Vector3> bujianros = new List<Vector3>();//储存每个部件初始角度
    /// <summary>
    /// Index i names the same part here, in bujianpos, in bujianros and in mbpos.
    /// </summary>
    public static List<GameObject> Playgme = new List<GameObject>();//储存每个部件移动的对象
    public int PartCount;
    public static int num;//部件个数
    public Vector3[] endPos;//储存效果结束后每个部件的位置
    public GameObject[] childs;//储存每个物体
    public bool IsChangeChild_c;
    private Vector3[] firstPos;//让烘干MB*回到效果前的位置
    private Vector3[] firstRota;//让烘干MB*旋转回效果前的正确位置
    private int count;//烘干MB*子物体个数
    /// <summary>
    /// Stays Vector3.zero at any index whose named target object was not found, so Cf sends that
    /// part to the world origin.
    /// </summary>
    private static Vector3[] mbpos;//烘干MB*效果后每个部件的位置
    /// <summary>
    /// Every path sets both flags together, so they always hold the same value; true means
    /// assembled and the next toggle splits.
    /// </summary>
    public static bool isChaifen;//是否是拆分状态
    public static bool isFen;//是否复位

    public static GameObject g;

    void Awake()
    {
        Playgme.Clear();
        bujianpos.Clear();
        bujianros.Clear();
        foreach (Transform child in transform)
        {
            // Children whose name starts with the prefix from KX0HrYNeb(2802) are skipped, so they
            // never move and do not count toward PartCount.
            if (child.name.StartsWith(vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(2802))) continue;

            Playgme.Add(child.gameObject);
        }
        PartCount = Playgme.Count;
    }

    void Start()
    {
        count = childs.Length;
        firstPos = new Vector3[count]; //保存MB*物体位置
        firstRota = new Vector3[count]; //保存MB*物体旋转
        for (int i = 0; i < count; i++)
        {
            firstPos[i] = childs[i].transform.position;	//保存初始位置
            firstRota[i] = childs[i].transform.eulerAngles;     //保存初始角度
        }
        // PartCount sizes mbpos and bounds every loop below; Unity runs Awake before Start, so the
        // count is already set here.
        mbpos = new Vector3[PartCount];
        isFen = true;
        isChaifen = true;
        num = PartCount;
        g = this.gameObject;
        bujianpos.Clear();
        for (int i = 0; i < PartCount; i++)
        {
            bujianpos.Add(Playgme[i].transform.position);
        }
        for (int i = 0; i < PartCount; i++)
        {
            // For PartCount 3 this looks up the prefix followed by 0, 1 and 2; GameObject.Find
            // returns only active objects, and each hit is looked up twice.
            if (GameObject.Find(vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(2808) + i))
            {
                mbpos[i] = GameObject.Find(vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(2808) + i).transform.position;
            }
        }
        for (int i = 0; i < PartCount; i++)
        {
            bujianros.Add(Playgme[i].transform.eulerAngles);
        }
    }

    void Update()
    {
        
    }

    #region 新加的拆分方式
    /// <summary>
    /// 子物体在原来位置上拆分或复位
    /// </summary>
    public static void Cf()
    {
        // When isFen is true the parts are assembled, so this branch splits them and the else
        // branch reassembles them.
        if (isFen)
        {
            for (int i = 0; i < num; i++)
            {
                // Playgme[i] leaves out the children skipped in Awake, so the tag goes to the
                // part that moves.
                Playgme[i].tag = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(244);
                // This call sits inside the loop after each tag change, so it runs num times per
                // toggle.
                Lab3D.UpdatePlayerAndPlayerControl();
                // The assembly g turns to y -90 if its name matches either of two strings and to y
                // 90 otherwise; these 0.2 s tweens on g are issued again on each pass.
                if (g.name == vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(2814) || g.name == vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(2824))
                {
                    iTween.RotateTo(g, new Vector3(0, -90, 0), 0.2f);
                }
                else
                {
                    iTween.RotateTo(g, new Vector3(0, 90, 0), 0.2f);
                }
                iTween.MoveTo(g, iTween.Hash(vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(2834), Vector3.zero, vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(2854), 0.2f, vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(2866), iTween.EaseType.easeInOutCubic));
                iTween.MoveTo(Playgme[i], iTween.Hash(vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(2834), mbpos[i], vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(2854), 0.5f, vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(2866), iTween.EaseType.easeInOutCubic));
            }
            // ColorBlock is a struct, so the copy is edited and then assigned back; changing cb
            // alone would leave the button unchanged.
            ColorBlock cb = GameObject.Find(vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(2886)).GetComponent<Button>().colors;
            // Dividing by 255f maps byte values into Unity's 0–1 range, for example 241/255f ≈
            // 0.945; orange marks the split state, and grey (201/255f ≈ 0.788) marks assembled.
            cb.normalColor = new Color(241 / 255f, 143 / 255f, 55 / 255f, 1);
            GameObject.Find(vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(2886)).GetComponent<Button>().colors = cb;
            isFen = false;
            isChaifen = false;
        }
        else
        {
            for (int i = 0; i < num; i++)
            {
                Playgme[i].tag = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(228);
                Lab3D.UpdatePlayerAndPlayerControl();
                if (g.name == vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(2814) || g.name == vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(2824))
                {
                    iTween.RotateTo(g, new Vector3(0, -90, 0), 0.2f);
                }
                else
                {
                    iTween.RotateTo(g, new Vector3(0, 90, 0), 0.2f);
                }
                iTween.MoveTo(g, iTween.Hash(vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(2834), Vector3.zero, vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(2854), 0.2f, vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(2866), iTween.EaseType.easeInOutCubic));
                // The rotation snaps back at once, while the position tweens back over 0.5 s.
                Playgme[i].transform.eulerAngles = bujianros[i];
                iTween.MoveTo(Playgme[i], iTween.Hash(vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(2834), bujianpos[i], vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(2854), 0.5f, vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(2866), iTween.EaseType.easeInOutCubic));
            }
            ColorBlock cb = GameObject.Find(vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(2886)).GetComponent<Button>().colors;
            cb.normalColor = new Color(201 / 255f, 201 / 255f, 201 / 255f, 1);
            GameObject.Find(vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(2886)).GetComponent<Button>().colors = cb;
            isFen = true;
            isChaifen = true;
        }
    }
    #endregion

    #region MB*原方法
    /// <summary>
    /// 拆分方法
    /// </summary>
    public void ChaiFenFun()
    {
        // The root gets the KX0HrYNeb(228) tag on both paths, the same tag the parts get when they
        // are reassembled.
        this.transform.tag = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(228);
        if (isChaifen)
        {
            for (int i = 0; i < count; i++)
            {
                // GetChild(i) is the same object as childs[i] only when the inspector array
                // follows hierarchy order; the transform needs at least count children, and endPos
                // needs at least count entries.
                this.transform.GetChild(i).tag = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(244);
                iTween.MoveTo(childs[i], endPos[i], 0.5f); //拆分
                // Rotating to firstRota keeps the recorded starting angles, so during the split
                // only positions change.
                iTween.RotateTo(childs[i], firstRota[i], 0.5f);
            }
            Lab3D.UpdatePlayerAndPlayerControl();
            ColorBlock cb = GameObject.Find(vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(2886)).GetComponent<Button>().colors;
            cb.normalColor = new Color(241 / 255f, 143 / 255f, 55 / 255f, 1);
            GameObject.Find(vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(2886)).GetComponent<Button>().colors = cb;
            isChaifen = false;
            isFen = false;
        }
        else
        {
            this.transform.tag = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(228);
            for (int i = 0; i < count; i++)
            {
                this.transform.GetChild(i).tag = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(228);
                // Reassembly eases with easeInOutCubic back to the positions saved in Start, while
                // the split call above passes no ease type.
                iTween.MoveTo(childs[i], iTween.Hash(vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(2834), firstPos[i], vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(2854), 0.5f, vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(2866), iTween.EaseType.easeInOutCubic)); //复位
                iTween.RotateTo(childs[i], firstRota[i], 0.5f);
            }
            Lab3D.UpdatePlayerAndPlayerControl();
            ColorBlock cb = GameObject.Find(vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(2886)).GetComponent<Button>().colors;
            cb.normalColor = new Color(201 / 255f, 201 / 255f, 201 / 255f, 1);
            GameObject.Find(vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(2886)).GetComponent<Button>().colors = cb;
            // Because the shared flags are set here, a later Cf call continues the toggle from
            // this state.
            isChaifen = true;
            isFen = true;
        }
    }
    #endregion
}
