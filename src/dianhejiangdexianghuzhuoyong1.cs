/*
 * Drives a rubbing rod whose name decides whether it uses the Sichou or the MaoPi cloth. When an
 * object named "28" touches it, the rod hides itself and its charge markers, hands its transform
 * to mcbang and activates it. It refuses if either this rod's mcbang or the other rod's mcbang is
 * already active. Once mcbang is inactive again, Update moves the rod to gmeResetPos and shows the
 * markers again. While b is set and isAlldianhe is false, Update also starts one charge every 0.2
 * seconds on a marker chosen through the shuffled numArray.
 */
using System.Collections.Generic;
using UnityEngine;

public class dianhejiangdexianghuzhuoyong1 : MonoBehaviour
{
    public GameObject Sichou;
    public GameObject MaoPi;
    public mochabangzi mcbang;
    public GameObject blb;
    public Material sc;
    public Material ml;
    public bool b;
    public bool bb;
    public GameObject gmeResetPos;
    bool isFirstResetPos = false;
    public GameObject pointMiddle;

    public bool isAlldianhe;
    public float perTime;
    public float Dis;
    bool IsBoLiBang = false;
    int num;
    /// <summary>
    /// Filled with 0..Length-1 and shuffled in Start. Emission reads entries 0 to 5 and uses each
    /// as an index into ListGmeRealFu, so the array needs at least six entries.
    /// </summary>
    public int[] numArray;

    public GameObject gmeDianHeParent;
    public GameObject gmeDianHeParentReal;
    public GameObject gmeDianHeParentMaoPi;

    public List<GameObject> ListGmeSelfZheng = new List<GameObject>();
    public List<GameObject> ListGmeSelfFu = new List<GameObject>();

    public List<GameObject> ListGmeRealZheng = new List<GameObject>();
    public List<MeshRenderer> ListGmeRealFu = new List<MeshRenderer>();

    public List<GameObject> ListGmeMaoPiZheng = new List<GameObject>();
    public List<MeshRenderer> ListGmeMaoPiFu = new List<MeshRenderer>();
    
    
    float[] l;
    bool isRefush;
    void Start()
    {
        if (transform.name == "FuQueJiD2" || transform.name == "FQ2")
        {
            IsBoLiBang = true;
        }
        if (transform.name == "BianJiD2")
        {
            IsBoLiBang = false;
        }
        // Every child of each listed parent must have at least two children: child 0 goes to a
        // Zheng list, child 1 to the matching Fu list.
        foreach (Transform item in gmeDianHeParent.transform)
        {
            ListGmeSelfZheng.Add(item.GetChild(0).gameObject);
            ListGmeSelfFu.Add(item.GetChild(1).gameObject);
        }

        foreach (Transform item in gmeDianHeParentReal.transform)
        {
            ListGmeRealZheng.Add(item.GetChild(0).gameObject);
            ListGmeRealFu.Add(item.GetChild(1).GetComponent<MeshRenderer>());
        }

        if (gmeDianHeParentMaoPi != null)
        {
            foreach (Transform item in gmeDianHeParentMaoPi.transform)
            {
                ListGmeMaoPiZheng.Add(item.GetChild(0).gameObject);
                ListGmeMaoPiFu.Add(item.GetChild(1).GetComponent<MeshRenderer>());
            }
        }
        for (int i = 0; i < numArray.Length; i++)
        {
            numArray[i] = i;
        }
        Shuffle(numArray);
    }
    void Update()
    {
        // Runs at most once per press: isRefush starts false, so mouseState must first be 0, and
        // it is cleared here until mouseState returns to 0. The layer must be 8, which
        // OnTriggerEnter sets to 0.
        if (Lab3D.mouseState == 1 && gameObject.layer == 8 && isRefush)
        {
            if (transform.name == "FuQueJiD2" || transform.name == "FQ2")
            {
                Sichou.SetActive(true);
                MaoPi.SetActive(false);
            }
            if (transform.name == "BianJiD2")
            {
                Sichou.SetActive(false);
                MaoPi.SetActive(true);
            }
            isRefush = false;
        }
        if (Lab3D.mouseState == 0 && !isRefush)
        {
            isRefush = true;
        }
        // isFirstResetPos is set on contact, so this reset runs once, after mcbang has been shown
        // and then hidden again.
        if (mcbang.gameObject.activeSelf == false && isFirstResetPos)
        {
            transform.GetChild(0).GetComponent<Renderer>().enabled = true;
            transform.position = gmeResetPos.transform.position;
            gmeDianHeParent.SetActive(true);
            isFirstResetPos = false;
            isAlldianhe = true;
            this.perTime = 0.2f;
            if (IsBoLiBang)
            {
                for (int i = 0; i < this.ListGmeSelfFu.Count; i++)
                {
                    this.ListGmeSelfFu[i].SetActive(false);
                }
            }
            else
            {
                gmeDianHeParent.SetActive(phy_velverio_037_S.instance.IsShow);
            }
        }
        // num only increases in this class, so each rod emits at most six charges.
        if (b && isAlldianhe == false && num < 6)
        {
            perTime -= Time.deltaTime;
            if (perTime <= 0)
            {
                this.perTime = 0.2f;
                if (IsBoLiBang)
                {
                    // Picks x and z within 0.02 of pointMiddle at its height. For example, with
                    // pointMiddle at (1, 0, 2), x falls in [0.98, 1.02] and z in [1.98, 2.02].
                    ListGmeRealFu[numArray[num]].GetComponent<mocadianhe037>().onStart(new Vector3(Random.Range(pointMiddle.transform.position.x - 0.02f, pointMiddle.transform.position.x + 0.02f), pointMiddle.transform.position.y, Random.Range(pointMiddle.transform.position.z - 0.02f, pointMiddle.transform.position.z + 0.02f)));
                    num++;
                }
                else
                {
                    // The MaoPi marker is taken in plain order and is given a shuffled real
                    // marker's transform, so ListGmeMaoPiFu needs at least six entries.
                    ListGmeMaoPiFu[num].GetComponent<mocadianhe037>().onStart2(ListGmeRealFu[numArray[num]].transform);
                    num++;
                }
            }
        }
    }
    private void OnTriggerEnter(Collider other)
    {
        if (mcbang.gameObject.activeSelf == true)
        {
            return;
        }
        // Checks the other rod's mcbang through the shared instance, so only one rod can be in use
        // at a time.
        if (IsBoLiBang)
        {
            if (phy_velverio_037_S.instance.scriptsXiangJiaoBang.mcbang.gameObject.activeSelf == true)
            {
                return;
            }
        }
        else
        {
            if (phy_velverio_037_S.instance.scriptsBoLiBang1.mcbang.gameObject.activeSelf == true)
            {
                return;
            }
        }
        if (other.name == "28")
        {
            // Moving off layer 8 stops the cloth toggling in Update from firing while the rod is
            // in use.
            gameObject.layer = 0;
            ShowLine.UseObj = null;
            if (transform.name == "QueQueQue" || IsBoLiBang)
            {
                b = true;
                isFirstResetPos = true;
                if (transform.name == "FuQueJiD2")
                {
                    mcbang.transform.Find("FuQueYY2Zuo").gameObject.SetActive(true);
                    mcbang.transform.Find("2222").gameObject.SetActive(false);
                }
                if (transform.name == "FQ2")
                {
                    mcbang.transform.Find("2222").gameObject.SetActive(true);
                    mcbang.transform.Find("FuQueYY2Zuo").gameObject.SetActive(false);
                }
            }
            if (!IsBoLiBang)
            {
                isFirstResetPos = true;
            }

            // Gives mcbang its start time and this rod's transform before the rod's own mesh and
            // markers are hidden.
            mcbang.timetmp = Time.realtimeSinceStartup;
            mcbang.gameObject.SetActive(true);
            mcbang.bangbang = transform;

            transform.GetChild(0).GetComponent<Renderer>().enabled = false;
            gmeDianHeParent.SetActive(false);
            b = true;
        }
    }

    /// <summary>
    /// Swaps each position with an index drawn from the whole array, since the integer Random.Range
    /// excludes its maximum. For example, with [0,1,2], i=0 and a draw of 2 gives [2,1,0].
    /// </summary>
    void Shuffle(int[] intArray)
    {
        for (int i = 0; i < intArray.Length; i++)
        {
            int temp = intArray[i];
            int randomIndex = Random.Range(0, intArray.Length);
            intArray[i] = intArray[randomIndex];
            intArray[randomIndex] = temp;
        }
    }
}
