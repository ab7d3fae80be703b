/*
 * Times a rising Rigidbody in a Unity scene as it passes a column of 3D text markers. Start sets
 * up the shared Lab3D camera and scene settings and the interface language. buttonclick1 rotates
 * this object by ±90 degrees with iTween and clears the previous run. When the rotation completes,
 * fun starts timing, and FixedUpdate records each marker crossing until the body nears the top.
 * ShowDiffer then turns the recorded times into intervals.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using System.Collections.Generic;


public partial class yanjiuqipaodeyundongguilv : MonoBehaviour {
    // Use this for initialization   
    bool b;
    float tmpt=0,dlty;
    /// <summary>
    /// Its sign flips on every click, so the rotation target alternates between +90 and -90 degrees
    /// about x.
    /// </summary>
    private int flg = 1;
    /// <summary>
    /// True while a rotation tween runs, which blocks further clicks until fun clears it.
    /// </summary>
    private bool isDaoZhuan;
   public  Rigidbody qipao;

    public Text txtTimeValue;
    void Start () {
        initQiPaoPosition = qipao.transform.position;
        initRotation = transform.rotation;
        Lab3D.labScene.initCameraPosition1 = new Vector3(0f, 0.617f, -0.930f);
        Lab3D.labScene.initLookAtPosition1 = new Vector3(0, 0.500f, 0);
        Lab3D.labScene.initfieldOfView1 = Lab3D.labScene.initFieldOfView1Value;
        Lab3D.labScene.backGroundColor1 = new Color(50 / 255f, 50 / 255f, 50 / 255f, 1f);
        Lab3D.currentSceneName = "yanjiuqipaodeyundongguilv";
        Lab3D.currentSceneTitleName = "相对熵与交叉熵2";
        Lab3D.currentSceneNotesName = "相对熵与交叉熵2";
        Lab3D.titleNamePY = "xiangduishangyujiaochashang2";
        Lab3D.labScene.iniTCamrea(GameObject.Find("GmeCamera").GetComponent<Camera>(), 1);
        ChangeLanguage();
    }
    private Quaternion initRotation;
    public TextMesh[] Text3DMesh;
    private int Frequncey;
    private bool isClear;
    /// <summary>
    /// 物体运动
    /// </summary>
    private void FixedUpdate()
    {
        // Only fun sets b, after the rotation finishes, and reaching the top clears it.
        if (b)
        {
            time += Time.deltaTime;
            txtTimeValue.text = time.ToString("f2") + "s";
            // Frequncey indexes the next marker not yet passed, and at most one marker is stamped
            // per physics step.
            if (Frequncey < Text3DMesh.Length && qipao.transform.position.y >= Text3DMesh[Frequncey].transform.position.y)
            {
                Text3DMesh[Frequncey].GetComponent<TextMesh>().text=txtTimeValue.text;
                listFloatTime.Add(time);
                Frequncey++;
            }
            if (qipao.transform.position.y < 0.1462f)
            {
                // A small upward push is applied only while the body is below this height.
                qipao.AddForce(new Vector3(0, 2.5e-5f, 0));
                dlty = qipao.transform.position.y;
            }
            // At this height the motion is stopped, the button for showing intervals appears, and
            // timing ends.
            if (qipao.transform.position.y >= 0.965f)
            {
                qipao.velocity = Vector3.zero;
                gmeBtnShow.SetActive(true);
                b = false;
            }
        }
    }
    private float time = 0;
    public void buttonclick1()
    {
        if (b)
        {
            return;
        }
        if (isDaoZhuan)
        {
            return;
        }
        isDaoZhuan = true;
        flg = -flg;
        // On completion iTween calls fun on this object by name.
        iTween.RotateTo(this.gameObject, iTween.Hash("rotation", new Vector3(flg * 90f, 0, 0), "speed", 1, "union", "parent", "easeType", iTween.EaseType.linear, "oncomplete", "fun"));

        txtTimeValue.text = "";
        tmpt = 0;
        Frequncey = 0;
        time = 0;
        gmeBtnShow.SetActive(false);
        listFloatTime.Clear();
        for (int i = 0; i < Text3DMesh.Length; i++)
        {
            Text3DMesh[i].text= "";
          
        }
        for (int i = 0; i < listMesh.Count; i++)
        {
            listMesh[i].text = "";
        }
    }
    void fun()
    {
        isDaoZhuan = false;
        b = true;
        txtTimeValue.gameObject.SetActive(true);
    }
   public void buttonclick3()
    {         
        SceneManager.LoadScene(SceneManager.GetActiveScene().name);  //重载当前场景 

    }


    private List<float> listFloatTime=new List<float>();
    public List<TextMesh> listMesh;
    private GameObject gmeLabRoom, gmeBlackBlord, gmeTable;
    public GameObject gmeBtnShow;//显示 隐藏时间棋子的标记
    /// <summary>
    /// 计算小球的运动时间在一定间隔的平均间隔的时间
    /// </summary>
    public void ShowDiffer()
    {
        for (int i = 0; i < listMesh.Count; i++)
        {
            // Interval i is crossing i+1 minus crossing i, so crossings at 1.20 and 1.85 show
            // 0.65s.
            float tmp = listFloatTime[i+1] - listFloatTime[i];
            listMesh[i].text = tmp.ToString("f2") + "s";
        }
    }
    /// <summary>
    /// 切换中英文
    /// </summary>
    public void ChangeLanguage()
    {
        // Start sets currentSceneName before it calls this method, so the dictionary loaded here
        // holds the keys read below.
        Lab3D.LoadLanguages(Lab3D.currentSceneName);
        txtShowTime.text = Lab3D.languagesDic["txtshowtime"];
        txtRotato.text = Lab3D.languagesDic["txtrotato"];
        txtTime.text=Lab3D.languagesDic["txttime"];
        txtBtnReset.text = Lab3D.languagesDic["txtbtnreset"];
    }
    public Text txtShowTime, txtRotato, txtBtnReset, txtTime;
}
