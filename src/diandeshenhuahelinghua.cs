/*
 * Runs a heat-expansion demo for an object placed in hot or cold water. Trigger callbacks set two
 * flags from the names of the colliders touched. Update reads those flags each frame to shrink
 * gutidian and cross-fade the material alpha of shenghua and linghua. It also zeroes or restores
 * the rigidbody's gravity and velocity. Awake fills a LabObject with the starting transform, Start
 * sets up the shared Lab3D camera and scene names before loading text, and Again reloads the
 * scene.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using UnityEngine.SceneManagement;

public class diandeshenhuahelinghua : MonoBehaviour

{
    public GameObject shenghua;
    public GameObject linghua;
    public GameObject gutidian;
    bool isreshui;//在热水里面
    bool islenshui;//在冷水里面；
    /// <summary>
    /// Set the first time hot water is entered and kept until the scene reloads, so the fade back
    /// toward linghua runs only after a stay in hot water.
    /// </summary>
    bool isuse = false;
    /// <summary>
    /// Recomputed each frame from gutidian's current scale; once an axis reaches zero its field
    /// keeps its last value.
    /// </summary>
    float scalexz = 0.23f;
    float scaley = 0.5f;

    #region 全局变量
    GameObject gmeObjMain;
    LabObject labObj = null;
    public Text textBtnReset;

    public List<Text> listTag;
    List<string> listTagKey;
    #endregion

    // Awake is called when the script instance is being loaded.
    void Awake()
    {
        gmeObjMain = this.gameObject;
        labObj = new LabObject();

        labObj.gmeObj = gmeObjMain;
        labObj.name = gmeObjMain.name;
        labObj.prefabName = gmeObjMain.name;
        labObj.position0 = transform.position;
        labObj.eulerAngles0 = transform.eulerAngles;
        labObj.scale0 = transform.localScale;
        labObj.type = "Collider";
        labObj.parentName = "";
        labObj.isRigidbody = true;
        labObj.isKinematic = false;
        labObj.isUseGravity = false;
        labObj.isCastShadows = true;
    }

    // Start is called before the first frame update
    void Start()
    {
        // A render queue of 3500 places both materials in Unity's transparent range, so their
        // alpha fades draw after opaque geometry.
        shenghua.GetComponent<Renderer>().material.renderQueue = 3500;
        linghua.GetComponent<Renderer>().material.renderQueue = 3500;

        Lab3D.labScene.initCameraPosition1 = new Vector3(-0f, 0.45f, -0.8f);
        Lab3D.labScene.initLookAtPosition1 = new Vector3(-0f, 0.25f, 0f);
        Lab3D.labScene.initfieldOfView1 = Lab3D.labScene.initFieldOfView1Value;
        Lab3D.labScene.backGroundColor1 = new Color(80f / 255f, 80f / 255f, 80f / 255f);

        Lab3D.currentSceneName = "phy_velverio_036";
        Lab3D.currentSceneTitleName = "热胀冷缩实验";
        Lab3D.currentSceneNotesName = "phy_velverio_036";

        Lab3D.titleNamePY = "[Rézhàng lěngsuō shíyàn]";

        Lab3D.labScene.iniTCamrea(GameObject.Find("Main Camera").GetComponent<Camera>(), 1);
        // Must run after currentSceneName is set, because ChangeLanguage loads languages by that
        // name.
        ChangeLanguage();
    }

    // Update is called once per frame
    void Update()
    {
        if (isreshui == true)
        {
            isuse = true;
            if (gutidian.transform.localScale.x > 0f)
            {
                // The scale shrinks by rate times frame time. For example, an x scale of 0.23
                // reaches 0 after 11.5 s at 0.02 per second, and a y scale of 0.5 reaches 0 after
                // 10 s at 0.05 per second.
                scalexz = gutidian.transform.localScale.x - 0.02f * Time.deltaTime;
                if (scalexz <= 0f)
                {
                    scalexz = 0f;
                }
            }
            if (gutidian.transform.localScale.y > 0f)
            {
                scaley = gutidian.transform.localScale.y - 0.05f * Time.deltaTime;
                if (scaley <= 0f)
                {
                    scaley = 0f;
                }
            }
            // x and z share one value, so the horizontal shape stays uniform while the height
            // shrinks faster.
            gutidian.transform.localScale = new Vector3(scalexz, scaley, scalexz);

            // Hot water fades linghua out and shenghua in at 0.25 alpha per second, so a full swap
            // takes 4 s.
            if (linghua.GetComponent<Renderer>().material.color.a > 0f)
            {
                Color t = linghua.GetComponent<Renderer>().material.color;
                t.a -= 0.25f * Time.deltaTime;
                if (t.a < 0f)
                {
                    t.a = 0f;
                }
                linghua.GetComponent<Renderer>().material.color = t;
            }
            if (shenghua.GetComponent<Renderer>().material.color.a < 1f)
            {
                Color h = shenghua.GetComponent<Renderer>().material.color;
                h.a += 0.25f * Time.deltaTime;
                if (h.a >= 1f)
                {
                    h.a = 1f;
                }
                shenghua.GetComponent<Renderer>().material.color = h;
            }
        }
        else if (isuse == true)
        {
            // Out of hot water the fade reverses: 0.05 per second (20 s for a full swap) normally,
            // or 0.25 per second (4 s) in cold water. gutidian's scale is not restored.
            float speed = 0.05f;
            if (islenshui == true)
            {
                speed = 0.25f;
            }
            if (linghua.GetComponent<Renderer>().material.color.a < 1f)
            {
                Color t = linghua.GetComponent<Renderer>().material.color;
                t.a += speed * Time.deltaTime;
                if (t.a > 1f)
                {
                    t.a = 1f;
                }
                linghua.GetComponent<Renderer>().material.color = t;
            }
            if (shenghua.GetComponent<Renderer>().material.color.a > 0f)
            {
                Color h = shenghua.GetComponent<Renderer>().material.color;
                h.a -= speed * Time.deltaTime;
                if (h.a <= 0f)
                {
                    h.a = 0f;
                }
                shenghua.GetComponent<Renderer>().material.color = h;
            }
        }

        // On layer recoillayer5 with Lab3D.mouseState 1, gravity is off and all velocity is zeroed
        // so the object stays put. Otherwise gravity follows labObj.isUseGravity and only vertical
        // velocity is kept.
        if (gmeObjMain.layer == LayerMask.NameToLayer("recoillayer5") && Lab3D.mouseState == 1)
        {
            if (labObj.gmeObj.GetComponent<Rigidbody>() != null)
            {
                labObj.gmeObj.GetComponent<Rigidbody>().useGravity = false;
                labObj.gmeObj.GetComponent<Rigidbody>().velocity = new Vector3(0, 0, 0);
            }
        }
        else if (labObj.gmeObj.GetComponent<Rigidbody>() != null)
        {
            labObj.gmeObj.GetComponent<Rigidbody>().useGravity = labObj.isUseGravity;
            labObj.gmeObj.GetComponent<Rigidbody>().velocity = new Vector3(0, labObj.gmeObj.GetComponent<Rigidbody>().velocity.y, 0);
        }
    }

    void OnTriggerEnter(Collider other)
    {
        if (other.name == "recoillayer4")
        {
            isreshui = true;

        }
        if (other.name == "recoillayer3")
        {
            islenshui = true;
        }


    }
    /// <summary>
    /// Leaving any trigger clears both flags. If the object is still inside a water collider,
    /// OnTriggerStay sets the matching flag again on the next physics step.
    /// </summary>
    void OnTriggerExit(Collider other)
    {

        islenshui = false;
        isreshui = false;

    }
    void OnTriggerStay(Collider other)
    {
        if (other.name == "recoillayer4")
        {
            isreshui = true;

        }
        if (other.name == "recoillayer3")
        {
            islenshui = true;
        }


    }
    #region 全局函数：每个场景必须包含:Again(),ChangeLanguage()
    /// <summary>
    /// Resets both water flags, empties the shared Lab3D.labObjs list and reloads the active scene
    /// by name, restarting the demo.
    /// </summary>
    public void Again()
    {
        Scene scene = SceneManager.GetActiveScene();

        if (isreshui == true)
        {
            isreshui = false;
        }
        if (islenshui == true)
        {
            islenshui = false;

        }
        Lab3D.labObjs.Clear();
        SceneManager.LoadScene(scene.name);

    }

    /// <summary>
    /// Loads the current scene's language table, then translates the reset button and every tag.
    /// </summary>
    public void ChangeLanguage()
    {
        int i = 0;
        Lab3D.LoadLanguages(Lab3D.currentSceneName);
        textBtnReset.text = Lab3D.languagesDic["Reset"];
        if (listTagKey == null)
        {
            listTagKey = new List<string>();
            for (i = 0; i < listTag.Count; i++)
                listTagKey.Add(listTag[i].text);
        }
        for (i = 0; i < listTag.Count; i++)
        {
            // Each tag's original text, captured on the first call, is used as the dictionary key,
            // and a text missing from the dictionary throws.
            listTag[i].text = Lab3D.languagesDic[listTagKey[i]];
        }
    }
    #endregion
}
