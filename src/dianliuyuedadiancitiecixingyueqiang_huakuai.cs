/*
 * Turns a draggable slider's x position into the shared static f read by
 * dianliuyuedadiancitiecixingyueqiang_huixingzhen. Once the slider has been dragged, it also turns
 * a pointer according to the slider position and the switch angle. Awake registers the object and
 * its position limits with Lab3D, and Start then sets up the camera, the scene names and the
 * localized labels. UI handlers flip strength between 1 and 0.5, respawn ten needle objects,
 * toggle the magnet mesh, move the slider to its left end or reload the scene.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class dianliuyuedadiancitiecixingyueqiang_huakuai : MonoBehaviour {

    /// <summary>
    /// Update gives a nonzero f only when this is 1; changenum swaps it.
    /// </summary>
    public float strength = 1f;//0.5 or 1.0
    public GameObject zashu1;
    public GameObject zashu2;
    public MeshRenderer gmeTieDing;
    public Text textShowTieDing;
    public Text textChangeNum;
    public Text textOpenOff;
    public Text textBtnReset;
    private GameObject gmeObjMain;
    private LabObject labObj;
    public Transform kaiguan;
    public Transform zhizheng;
    /// <summary>
    /// Static and assigned in Start from Texiao/dot, and moved by Update on every frame.
    /// </summary>
    public static Transform dot;
    public Transform prefab;
    public _Switch_S tmpSwitch;
    public xueshengdianyuan_kaiguan tmpKaiGuan;
    public float dl;
    /// <summary>
    /// Set on the first frame the object is on the Drag layer and never cleared, so the pointer
    /// logic keeps running after the drag ends.
    /// </summary>
    private bool b = false;
    private bool bb = false;
    /// <summary>
    /// Needle instances created by buttonclick2, renamed by ShowTieDing and destroyed on the next
    /// reset.
    /// </summary>
    public List<GameObject> listGmeHuiXingZhen;

    string strLanguage1 = "";
    string strLanguage2 = "";

    void Start()
    {
        // The start pose and grey background are stored on Lab3D.labScene before iniTCamrea is
        // called with Main Camera.
        Lab3D.labScene.initCameraPosition1 = new Vector3(-0.0f, 0.45f, -0.8f);
        Lab3D.labScene.initLookAtPosition1 = new Vector3(-0.0f, 0.35f, 0.0f);
        Lab3D.labScene.initfieldOfView1 = Lab3D.labScene.initFieldOfView1Value;
        Lab3D.labScene.backGroundColor1 = new Color(80f / 255f, 80f / 255f, 80f / 255f);

        Lab3D.currentSceneName = "dianliuyuedadiancitiecixingyueqiang_huakuai";

        Lab3D.currentSceneTitleName = "dianliuyuedadiancitiecixingyueqiang_huakuai";

        Lab3D.currentSceneNotesName = "jindianqi";

        Lab3D.titleNamePY = TitleNamesPY.DcInbnPFKgrv();

        dot = GameObject.Find("Texiao").transform.Find("dot");

        Lab3D.labScene.iniTCamrea(GameObject.Find("Main Camera").GetComponent<Camera>(), 1);

        ChangeLanguage();
    }

    // Use this for initialization
    void Awake()
    {
        labObj = new LabObject();
        labObj.limitEXType = 0;
        labObj.limitEYType = 0;
        labObj.limitEZType = 0;

        labObj.limitPYType = 2;
        labObj.limitPZType = 2;
        labObj.isKinematic = true;
        labObj.isUseGravity = false;
        // Only x moves, from -0.089 to 0.084, a width of 0.173 that Update and changenum use to
        // normalize position; y and z stay at the spawn position.
        labObj.limitMinPosition = new Vector3(-0.089f, this.transform.position.y, transform.position.z);
        labObj.limitMaxPosition = new Vector3(0.084f, this.transform.position.y, this.transform.position.z);

        labObj.limitPXType = 2;
        labObj.limitMinEulerAngles = new Vector3(0, 0, 0);

        // The object is renamed with a running number, so later lookups must use the new name.
        gmeObjMain = this.gameObject;
        gmeObjMain.name = "gmeObjMain" + (Lab3D.ObjNameNO++);
        labObj.name = gmeObjMain.name;
        labObj.gmeObj = gmeObjMain;
        Lab3D.labObjs.Add(labObj);


    }

    // Update is called once per frame
    void Update()
    {
        Quaternion quaternion;
        // f is recomputed every frame. At x = -0.089 it is 0.2 + 0 - 0.1 = 0.1, and at x = 0.077
        // it is about 0.2 + 0.960 - 0.1 = 1.06. From x = 0.078 the larger offset gives about 0.2 +
        // 0.965 - 0.95 = 0.215.
        if (strength == 1f)
        {
            if (this.transform.position.x >= 0.078f)
                dianliuyuedadiancitiecixingyueqiang_huixingzhen.f = 0.2f + (this.transform.position.x + 0.089f) / 0.173f * strength - 0.95f;
            else
                dianliuyuedadiancitiecixingyueqiang_huixingzhen.f = 0.2f + (this.transform.position.x + 0.089f) / 0.173f * strength - 0.1f;
            print(dianliuyuedadiancitiecixingyueqiang_huixingzhen.f);
        }
        else
        {
            dianliuyuedadiancitiecixingyueqiang_huixingzhen.f = 0f;
        }

        if (gmeObjMain.layer == LayerMask.NameToLayer("Drag"))
        {
            b = true;
            dot.transform.localPosition = new Vector3(0f, 0.1792f, 0f);

            print(dot.localPosition);
        }
        else
        {
            dot.transform.localPosition = new Vector3(0f, .166f, 0);
        }

        if (b)
        {
            quaternion = kaiguan.rotation;

            // Above 20 degrees dl is 0. Otherwise dl = 10 / (5 + 20 * distance from the right end
            // / 0.173), which is 2 at x = 0.084 and 0.4 at x = -0.089, giving a pointer target z
            // of -22.5 or 13.5 degrees. The pointer only turns while the switch angle is below 1
            // degree.
            if (quaternion.eulerAngles.z > 20)
                dl = 0;
            else
            {
                dl = 10 / (5 + 20 * (0.084f - transform.position.x) / 0.173f);
                if (quaternion.eulerAngles.z < 1f)
                {
                    iTween.RotateUpdate(zhizheng.gameObject, new Vector3(37, 0, 22.5f - dl * 22.5f), 1);
                }
            }

            // While mouseState is 1 all velocity is zeroed; otherwise only the vertical component
            // is kept.
            if (Lab3D.mouseState == 1)
            {
                if (labObj.gmeObj.GetComponent<Rigidbody>() != null)
                {
                    labObj.gmeObj.GetComponent<Rigidbody>().velocity = new Vector3(0, 0, 0);
                }
            }
            else
            {
                if (labObj.gmeObj.GetComponent<Rigidbody>() != null)
                {
                    labObj.gmeObj.GetComponent<Rigidbody>().velocity = new Vector3(0, labObj.gmeObj.GetComponent<Rigidbody>().velocity.y, 0);
                }
            }
            GetComponent<Rigidbody>().freezeRotation = true;
            Lab3D.FixPosition(labObj);

        }
        else
        {
            dot.transform.localPosition = new Vector3(0f, .166f, 0);
            quaternion = kaiguan.rotation;
            if (labObj.gmeObj.GetComponent<Rigidbody>() != null)
            {
                labObj.gmeObj.GetComponent<Rigidbody>().useGravity = labObj.isUseGravity;
            }
        }
    }



    /// <summary>
    /// Swaps the two magnet models and strength, then sets f at once: without the offset while the
    /// magnet mesh is shown, with the -0.95 offset when it is hidden and strength is 1, else 0.
    /// Update recomputes f on the next frame.
    /// </summary>
    public void changenum()
    {
        zashu2.SetActive(!zashu2.activeSelf);
        zashu1.SetActive(!zashu1.activeSelf);
        if (strength == 1f)
        {
            strength = 0.5f;
        }
        else if (strength == 0.5f)
        {
            strength = 1f;
        }
        if (gmeTieDing.enabled)
        {
            dianliuyuedadiancitiecixingyueqiang_huixingzhen.f = 0.2f + (this.transform.position.x + 0.089f) / (0.173f) * strength;
        }
        else if (strength == 1f)
        {
            dianliuyuedadiancitiecixingyueqiang_huixingzhen.f = 0.2f + (this.transform.position.x + 0.089f) / (0.173f) * strength - 0.95f;
        }
        else
        {
            dianliuyuedadiancitiecixingyueqiang_huixingzhen.f = 0f;
        }
    }

    public void buttonclick3()
    {
        // Reloading the active scene rebuilds its objects, so Awake and Start run again.
        SceneManager.LoadScene(SceneManager.GetActiveScene().name);
    }

    public void buttonclick()
    {
        // Moves the slider to its left limit, where f becomes 0.1 on the next frame if strength is
        // 1.
        this.transform.position = new Vector3(-0.089f, this.transform.position.y, this.transform.position.z);
    }

    public void buttonclick2()//重置按钮
    {
        foreach (GameObject i in listGmeHuiXingZhen)
        {
            Destroy(i.gameObject);
        }
        listGmeHuiXingZhen.Clear();

        // Seeding with the frame count gives a different layout for resets made on different
        // frames.
        Random.seed = Time.frameCount;

        GameObject tmpGmeHuiXingZhen;

        for (int i = 0; i < 10; i++)
        {
            // Integer Range excludes its maximum, so x lies in [-0.29, -0.28) and z in [0.01,
            // 0.02). Each needle sits 0.0005 higher than the one before, and maxf runs from 1.0
            // for the first needle down to 0.1 for the last.
            tmpGmeHuiXingZhen = Instantiate(prefab.gameObject, new Vector3(Random.Range(-2900, -2800) * 0.0001f, 0.001f * (i + 1) / 2, Random.Range(1000, 2000) * 0.00001f), Quaternion.Euler(-90, Random.Range(0, 360), 0));

            tmpGmeHuiXingZhen.GetComponent<dianliuyuedadiancitiecixingyueqiang_huixingzhen>().maxf = (10 - i) * (0.1f);

            listGmeHuiXingZhen.Add(tmpGmeHuiXingZhen);
        }
    }

    public void ShowTieDing()
    {
        // The label, the scale and the needle names follow the new visibility; the hidden mesh
        // uses a z scale of 8.2 instead of 10.
        gmeTieDing.enabled = !gmeTieDing.enabled;

        textShowTieDing.text = gmeTieDing.enabled ? strLanguage1 : strLanguage2;

        gmeTieDing.transform.localScale = gmeTieDing.enabled ? new Vector3(10f, 10f, 10f) : new Vector3(10f, 10f, 8.2f);

        int btnsum = 0;

        while (btnsum < listGmeHuiXingZhen.Count)
        {
            listGmeHuiXingZhen[btnsum].name = "gmeHuiXingZhen";
            btnsum++;
        }
    }

    public void ChangeLanguage()
    {
        // Needs currentSceneName, which Start sets before calling this; every key is read by
        // indexer without a check.
        Lab3D.LoadLanguages(Lab3D.currentSceneName);

        strLanguage1 = Lab3D.languagesDic["Show Magnet"];
        strLanguage2 = Lab3D.languagesDic["Hide Magnet"];

        textShowTieDing.text = strLanguage1;
        textChangeNum.text = Lab3D.languagesDic["Magnet Reverse"];

        textOpenOff.text = Lab3D.languagesDic["Power"];
        textBtnReset.text = Lab3D.languagesDic["Reset"];
    }

    IEnumerator ChangeViewPos()
    {
        yield return new WaitForSeconds(0.1f);
    }
}
