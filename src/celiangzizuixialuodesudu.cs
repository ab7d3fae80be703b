/*
 * Simulates two objects falling side by side. A slider sets the starting height, a button releases
 * both rigidbodies, and while either object stays above 0.01 on y the code times the fall, damps
 * and spins each object, and leaves a time-labelled copy of it about every 0.2 s. Update keeps the
 * height label and a draggable marker in step with the slider and runs the displayed timer tmpt1,
 * while FixedUpdate drives the fall. TiQiZhiZhui resets both objects, the timers, the labels and
 * all copies, and it runs on every slider change and marker drag. buttonclick works only once per
 * reset, because isDropClamp stays set until the slider value changes.
 */
using DG.Tweening;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class celiangzizuixialuodesudu : MonoBehaviour
{
    public static celiangzizuixialuodesudu instance;
    public GameObject T1;
    public GameObject T2;
    /// <summary>
    /// Next recording slot for JiLu: 0 writes into T2, 1 into T1, and 2 ignores further records
    /// until TiQiZhiZhui sets it back to 0.
    /// </summary>
    int i = 0;
    public Text Hight;
    public Text JiShi;
    /// <summary>
    /// Advances in whole 0.2 s steps, so copy labels read 0.2s, 0.4s and so on, while tmpt1 sums
    /// frame time for the live timer.
    /// </summary>
    float Jitime;
    public Transform zcp1;
    public Transform zcp2;
    public Transform perp1;
    public Transform perp2;
    public Transform line;
    public Slider sd;
    /// <summary>
    /// Transforms of every copy made since the last reset, destroyed together by TiQiZhiZhui.
    /// </summary>
    ArrayList snap1 = new ArrayList();
    ArrayList snap2 = new ArrayList();
    /// <summary>
    /// isDrop lets FixedUpdate move the objects and lets Update run the timer; isDropClamp blocks a
    /// second release until the slider changes.
    /// </summary>
    bool isDrop = false;
    bool isDropClamp = false;
    /// <summary>
    /// Separate 0.2 s accumulators for the first object's copies (tmpt), the second object's copies
    /// (tmpt2) and Jitime (tmpt3); tmpt1 is the displayed elapsed time.
    /// </summary>
    public float tmpt = 0;
    public float tmpt2 = 0;
    public float tmpt3 = 0;
    public float tmpt1 = 0;
    /// <summary>
    /// Starting rotations, restored on reset because the objects spin while falling.
    /// </summary>
    Quaternion Rota1;
    Quaternion Rota2;

    public float xSpeed = 50f;
    public float rotateSpeed = 100f;



    public Text totalTimeText;

    public TextMesh downLeftText;

    public TextMesh downRightText;
    public List<Text> listText = new List<Text>();
    List<string> listTextKey;

    void Start()
    {
        instance = this;

        zcp1.GetComponent<Rigidbody>().isKinematic = false;
        zcp2.GetComponent<Rigidbody>().isKinematic = false;

        Rota1 = zcp1.transform.rotation;
        Rota2 = zcp2.transform.rotation;

        // Camera values are written into Lab3D.labScene before iniTCamrea is called on the main
        // camera below.
        Lab3D.labScene.initCameraPosition1 = new Vector3(-0.0f, 1.25f, -1.22f);

        Lab3D.labScene.initLookAtPosition1 = new Vector3(-0.0f, 0.82f, 0.0f);

        Lab3D.labScene.maxCameraPosition1 = new Vector3(3, 2, 4);

        Lab3D.labScene.initfieldOfView1 = Lab3D.labScene.initFieldOfView1Value;

        Lab3D.labScene.backGroundColor1 = new Color(0.1960784313725490f, 0.1960784313725490f, 0.1960784313725490f, 1.000000f);

        Lab3D.currentSceneName = "phy_velverio_090";
        Lab3D.currentSceneTitleName = "测量自最下落的速度";
        Lab3D.currentSceneNotesName = "测量自最下落的速度";
        Lab3D.titleNamePY = "celiangzizuixialuodesudu";

        Lab3D.labScene.iniTCamrea(GameObject.Find("Main Camera").GetComponent<Camera>(), 1);

        sd.onValueChanged.AddListener(OnSliderValueChange);
        ChangeLanguage();
    }

    void Update()
    {
        // The label shows the slider value times 100, so 0.85 reads "85cm".
        Hight.text = 100 * sd.value + "cm";

        // The timer stops only once both objects are at or below 0.01.
        if (zcp2.position.y > 0.01f || zcp1.position.y > 0.01f)
        {
            if (isDrop)
            {
                tmpt1 += Time.deltaTime;
                totalTimeText.text = tmpt1.ToString("f2") + "s";
            }
        }

        // While the marker is on layer 8 and mouseState is 1, the slider follows the marker's
        // height and the scene resets every frame; the return keeps the marker from being snapped
        // back.
        if (line.gameObject.layer == 8)
        {
            if (Lab3D.mouseState == 1)
            {
                sd.value = line.position.y;
                TiQiZhiZhui();
                return;
            }
        }

        line.gameObject.layer = 0;
        line.position = new Vector3(0, sd.value, 0);
    }

    void FixedUpdate()
    {
        // Before release, each physics step zeroes velocity and sleeps both bodies so they hang at
        // the slider height.
        if (!isDrop)
        {
            zcp1.GetComponent<Rigidbody>().velocity = Vector3.zero;
            zcp2.GetComponent<Rigidbody>().velocity = Vector3.zero;
            zcp1.GetComponent<Rigidbody>().Sleep();
            zcp2.GetComponent<Rigidbody>().Sleep();
            return;
        }

        tmpt += Time.deltaTime;
        tmpt2 += Time.deltaTime;
        tmpt3 += Time.deltaTime;

        // Example: with a 0.02 s step, the tenth step reaches 0.2, Jitime gains 0.2 and tmpt3
        // restarts.
        if (tmpt3 >= 0.2f)
        {
            tmpt3 = 0;
            if (zcp2.position.y > 0.01f || zcp1.position.y > 0.01f)
            {
                Jitime += 0.2f;
            }
        }

        if (zcp1.position.y > 0.01f)
        {
            zcp1.GetComponent<Rigidbody>().isKinematic = false;
            // The force opposes vertical velocity in proportion to it: falling at -2 gives +20.6
            // upward, which acts as drag; the second object uses 7 instead of 10.3.
            zcp1.GetComponent<Rigidbody>().AddForce(new Vector3(0, -zcp1.GetComponent<Rigidbody>().velocity.y * 10.3f, 0));
            // Random.Range with int arguments returns -1, 0 or 1, so each step spins left, right
            // or not at all.
            zcp1.Rotate(Vector3.up, Time.deltaTime * rotateSpeed * Random.Range(-1, 2), Space.World);

            if (tmpt >= 0.2f)
            {
                tmpt = 0;
                Transform copy1 = Instantiate(perp1, zcp1.position, zcp1.rotation);
                copy1.GetChild(0).GetChild(0).GetComponent<TextMesh>().text = string.Format("{0:f1}s", Jitime);
                copy1.GetChild(0).LookAt(zcp1.position + Vector3.up, Vector3.back);
                snap1.Add(copy1);
            }
        }
        else if (!downLeftText.gameObject.activeSelf)
        {
            downLeftText.gameObject.SetActive(true);
            downLeftText.text = string.Format(" : {0:f2}秒", tmpt1);
        }

        if (zcp2.position.y > 0.01f)
        {
            zcp2.GetComponent<Rigidbody>().isKinematic = false;
            zcp2.GetComponent<Rigidbody>().AddForce(new Vector3(0, -zcp2.GetComponent<Rigidbody>().velocity.y * 7f, 0));
            zcp2.Rotate(Vector3.up, Time.deltaTime * rotateSpeed * Random.Range(-1, 2), Space.World);

            // This is the last block, so returning early only postpones the next copy.
            if (tmpt2 < 0.2f)
            {
                return;
            }
            tmpt2 = 0;
            Transform copy2 = Instantiate(perp2, zcp2.position, zcp2.rotation);
            copy2.GetChild(0).GetChild(0).GetComponent<TextMesh>().text = string.Format("{0:f1}s", Jitime);
            copy2.GetChild(0).LookAt(zcp2.position + Vector3.up, Vector3.back);
            snap2.Add(copy2);
        }
        else if (!downRightText.gameObject.activeSelf)
        {
            downRightText.gameObject.SetActive(true);
            downRightText.text = string.Format(" : {0:f2}秒", tmpt1);
        }
    }

    public void buttonclick()
    {
        if (isDropClamp)
        {
            return;
        }
        isDrop = true;
        isDropClamp = true;
        // Copies made at release mark the starting positions and get no time label here.
        Transform copy1 = Instantiate(perp1, zcp1.position, zcp1.rotation);
        snap1.Add(copy1);
        Transform copy2 = Instantiate(perp2, zcp2.position, zcp2.rotation);
        snap2.Add(copy2);
        zcp1.GetComponent<Rigidbody>().WakeUp();
        zcp2.GetComponent<Rigidbody>().WakeUp();

    }
    public void JiLu()
    {
        if (!isDrop)
        {
            return;
        }
        switch (i)
        {
            case 0:
                // Each JiLu call copies the live timer text, filling T2 first and then T1.
                T2.GetComponent<TextMesh>().text = totalTimeText.text;
                i = 1;
                break;
            case 1:
                T1.GetComponent<TextMesh>().text = totalTimeText.text;
                i = 2;
                break;

        }
    }
    public void buttonclick2()
    {
        // Reloading the active scene restarts the whole experiment.
        SceneManager.LoadScene(SceneManager.GetActiveScene().name);
    }
    public void OnSliderValueChange(float f)
    {
        TiQiZhiZhui();

        // Unlocking after the reset lets buttonclick release the objects from the new height.
        isDropClamp = false;
    }
    public void TiQiZhiZhui()
    {
        Jitime = 0;
        i = 0;
        T2.GetComponent<TextMesh>().text = "";
        T1.GetComponent<TextMesh>().text = "";
        // The objects sit 0.1 either side of x = 0, at the slider height.
        zcp1.position = new Vector3(-0.1f, sd.value, 0);
        zcp2.position = new Vector3(0.1f, sd.value, 0);
        zcp1.GetComponent<Rigidbody>().isKinematic = false;
        zcp2.GetComponent<Rigidbody>().isKinematic = false;
        zcp1.transform.rotation = Rota1;
        zcp2.transform.rotation = Rota2;
        this.isDrop = false;

        totalTimeText.text = "";

        tmpt1 = 0;

        downRightText.gameObject.SetActive(false);
        downLeftText.gameObject.SetActive(false);

        // Every release adds one copy to each list, so an empty snap1 means there is nothing to
        // destroy.
        if (snap1.Count == 0)
        {
            return;
        }
        foreach (Transform t in this.snap1)
        {
            DestroyImmediate(t.gameObject);
        }
        foreach (Transform t in this.snap2)
        {
            DestroyImmediate(t.gameObject);
        }
        this.snap1.Clear();
        this.snap2.Clear();
    }

    /// <summary>
    /// Each Text holds a key that is replaced by its localised value; the keys are captured on the
    /// first call.
    /// </summary>
    public void ChangeLanguage()
    {
        Lab3D.LoadLanguages(Lab3D.currentSceneName);
        if (listTextKey == null)
        {
            listTextKey = new List<string>();
            for (int i = 0; i < listText.Count; i++)
                listTextKey.Add(listText[i].text);
        }
        for (int i = 0; i < listText.Count; i++)
        {
            // Each text is rewritten from its stored key, not its current text, so repeated calls
            // still resolve.
            listText[i].text = Lab3D.languagesDic[listTextKey[i]];
        }
    }

    IEnumerator ChangeViewPos()
    {
        yield return new WaitForSeconds(0.1f);
    }
}
