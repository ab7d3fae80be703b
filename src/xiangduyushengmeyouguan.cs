/*
 * Plays a click-driven demo in which a slider sets the sound volume, the shake size and the force
 * that pushes a ball. A click on the collider "luoshuan110101", or on any child of
 * "jiaoliuchonjilue9", calls buttonclick1, which toggles between starting and stopping the effect.
 * While running, Update pushes the ball once on contact and glides the grandparent of yingcha to x
 * = -0.065. Once that grandparent is back there with a rotation z of zero, Update glides it to x =
 * 0.0407 and damps the ball until it stops.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public partial class xiangduyushengmeyouguan : MonoBehaviour
{
    public GameObject Hand;
    bool IsWen;
    #region variable
    public Text Dian;
    public Transform chuzi;             //初始位置
    public Transform yingcha;       //指针  
    public Transform pingpangqiu;
    public Transform dot;            //虚拟点
    public AudioClip theSound;      //声音片段
    public Slider sd;               //声音滑动条
    public AudioSource ads;             //声音源
    public float all;                    //计算动能转换
    /// <summary>
    /// Set only by valuechange as 1 - slider value and used as the punch duration, so a slider of
    /// 0.3 gives a 0.7 s punch. It stays 0 until valuechange runs.
    /// </summary>
    private float speed;                 //填充速度
    private float speed2;               //填充速度
    /// <summary>
    /// Set true on entering a collision with a collider named "1103" and false on leaving it.
    /// </summary>
    public bool isjiechu;               //接触，判断和冲头的接触情况
    public float force;                 //施加力的大小
    public float forceSpeed;            //力的变化速度
    public float forceTotalSpeed;

    /// <summary>
    /// One-shot permission set by each starting click and cleared in the first frame a push is
    /// applied during contact.
    /// </summary>
    public bool canTan;                 //可以谈动

    bool isMove;
    bool isReturn;

    Rigidbody rigidPingPangQiu;

    public Text textBtnForce;
    public Text textBtnKnock;
    public Text textBtnReset;

    string strLanguage1;
    string strLanguage2;
    #endregion

    // Use this for initialization
    void Start()
    {
        Lab3D.labScene.backGroundColor1 = new Color(80f / 255f, 80f / 255f, 80f / 255f, 1);
        chushi = pingpangqiu.transform.position;
        Lab3D.labScene.initCameraPosition1 = new Vector3(0, 0.45f, -0.8f);
        Lab3D.labScene.initLookAtPosition1 = new Vector3(-0, 0.35f, 0);

        Lab3D.labScene.initfieldOfView1 = Lab3D.labScene.initFieldOfView1Value;
        Lab3D.currentSceneName = "21_变压器原理_未知";
        Lab3D.currentSceneNotesName = "";
        Lab3D.currentSceneTitleName = "";
        Lab3D.titleNamePY = "";
        rigidPingPangQiu = pingpangqiu.GetComponent<Rigidbody>();
        //////////修改场景摄像机参数
        Lab3D.labScene.iniTCamrea(GameObject.Find("03CenterCamera").GetComponent<Camera>(), 1);
        // Runs after currentSceneName is assigned, because the language table is loaded by that
        // name.
        ChangeLanguage();
    }

    // Update is called once per frame
    void Update()
    {
        RaycastHit hit;

        if (Input.GetMouseButtonDown(0))
        {
            if (Physics.Raycast(Camera.main.ScreenPointToRay(Input.mousePosition), out hit))
            {
                if (hit.collider.name == "luoshuan110101")
                {
                    buttonclick1();
                }
                else
                {
                    if (hit.collider.transform.parent != null)
                    {
                        if (hit.collider.transform.parent.name == "jiaoliuchonjilue9")
                        {
                            buttonclick1();
                        }
                    }
                }
            }
        }
        // Keeps the dot on the ball every frame.
        dot.position = pingpangqiu.transform.position;
        // Applies -force * 0.5 along x once. A slider of 0.5 gives force 2 and a push of -1.
        if (isjiechu && canTan)
        {
            if (CameraMain_S.IsChange == false)
            {
                pingpangqiu.GetComponent<Rigidbody>().AddForce(new Vector3(-force * 0.5f, 0, 0));
            }
            else
            {
                pingpangqiu.gameObject.GetComponent<Rigidbody>().AddForce(new Vector3(-force * 0.5f, 0, 0));
            }
            canTan = false;
        }

        // Restores the idle label whenever the sound is not playing, including when the clip ends
        // on its own.
        if (ads.isPlaying == false)
        {
            Dian.text = strLanguage1;
        }

        if (isMove)
        {
            // Moves 3% of the remaining distance each frame, so the speed depends on frame rate.
            // The move ends within 0.001 of the target.
            yingcha.transform.parent.parent.position = Vector3.Lerp(yingcha.transform.parent.parent.position, new Vector3(-0.065f, yingcha.transform.parent.parent.position.y, yingcha.transform.parent.parent.position.z), 0.03f);
            if (Mathf.Abs(yingcha.transform.parent.parent.position.x + 0.065f) <= 0.001)
            {
                isMove = false;
            }
        }

        // Reads the quaternion's z component, not an Euler angle. later2 zeroes that rotation.
        if (yingcha.gameObject.transform.rotation.z == 0)
        {
            if (Mathf.Abs(yingcha.transform.parent.parent.position.x + 0.065f) <= 0.001f)
            {
                isReturn = true;
                // Drag 1 slows the ball while the return runs. The ball's drag goes back to 0 once
                // its velocity compares equal to zero.
                rigidPingPangQiu.drag = 1;
            }
        }

        if (isReturn)
        {
            yingcha.transform.parent.parent.position = Vector3.Lerp(yingcha.transform.parent.parent.position, new Vector3(0.0407f, yingcha.transform.parent.parent.position.y, yingcha.transform.parent.parent.position.z), 0.03f);
            if (Mathf.Abs(yingcha.transform.parent.parent.position.x - 0.0407f) <= 0.001)
            {
                isReturn = false;
            }
        }

        if (rigidPingPangQiu.drag == 1)
        {
            if (rigidPingPangQiu.velocity == Vector3.zero)
            {
                rigidPingPangQiu.drag = 0;
                pingpangqiu.transform.localEulerAngles = Vector3.zero;
            }
        }
    }
    public void buttonclick1()
    {
        // A click while the sound plays stops everything instead of restarting it.
        if (ads.isPlaying == true)
        {
            ads.Stop();
            // With no arguments, iTween.Stop halts every running tween.
            iTween.Stop();
            // Zeroes the yingcha rotation after 0.3 s and then hides Hand.
            StartCoroutine(later2());
            Dian.text = strLanguage1;
            IsWen = true;
            Hand.SetActive(true);
            pingpangqiu.GetComponent<Rigidbody>().drag = 0;
            return;
        }
        Dian.text = strLanguage2;
        IsWen = false;
        iTween.PunchRotation(chuzi.gameObject, new Vector3(0, 0, 25), speed);   //冲头的移动
        // Shakes by 2 × slider degrees about z for 4 s.
        iTween.ShakeRotation(yingcha.gameObject, new Vector3(0, 0, 1 * sd.value * 2), 4f);
        // A slider of 0.2 gives a volume of 0.6. Values above about 0.33 give volume 3 × value
        // above 1, which an AudioSource caps at full.
        ads.volume = sd.value * 3;
        force = 4 * sd.value;
        forceSpeed = forceTotalSpeed * sd.value;
        ads.clip = theSound;                                      //附上声音
        ads.Play();
        ads.pitch = 0.7f;
        canTan = true;
        // The glide toward -0.065 starts 0.3 s after the click.
        StartCoroutine(later());
        // Cancels any return glide still running, so the two glides do not pull against each
        // other.
        isReturn = false;
    }
    IEnumerator later()
    {
        yield return new WaitForSeconds(0.3f);
        isMove = true;
    }


    #region method
    //改变速度的函数
    public void valuechange()
    {
        speed = 1 - sd.value;
    }//changevalue

    IEnumerator later2()
    {
        yield return new WaitForSeconds(0.3f);   //延时显示其他物体，作过度效果
        yingcha.gameObject.transform.rotation = Quaternion.Euler(0, 0, 0);
        Hand.SetActive(false);
    }
    void OnCollisionEnter(Collision other)
    {
        if (other.collider.name == "1103")
        {
            isjiechu = true;
        }
    }
    void OnCollisionExit(Collision other)
    {
        if (other.collider.name == "1103")
        {
            isjiechu = false;
        }
    }
    public void Again()
    {
        iTween.Stop();
        // Clears the shared object list before reloading the scene.
        Lab3D.labObjs.Clear();
        Scene thisScene = SceneManager.GetActiveScene();
        SceneManager.LoadScene(thisScene.name);
    }

    public void ChangeLanguage()
    {
        Lab3D.LoadLanguages(Lab3D.currentSceneName);
        textBtnForce.text = Lab3D.languagesDic["menu_force"];
        textBtnReset.text = Lab3D.languagesDic["menu_reset"];
        strLanguage1 = Lab3D.languagesDic["L_0_26_10"];
        strLanguage2 = Lab3D.languagesDic["L_0_26_18"];
        // The knock button shows the same text as the idle label.
        textBtnKnock.text = strLanguage1;
    }
    #endregion
}
