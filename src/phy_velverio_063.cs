/*
 * Runs a small physics demo in which a button sets the striker's zhu flag, the striker spins about
 * Y, and on touching a tagged piece it stops and pushes that piece with a force scaled by the
 * slider. The piece script reads the same flag through its field a and clamps the piece's sideways
 * drift each frame. Slider changes swap the friction of a shared physics material.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class phy_velverio_063 : MonoBehaviour	
{
	public shangmiandeqizihuizhenyangyundong a;//检测运动的脚本

	private bool Ischange;//运动转向

	public bool IsDeb = false;//运动转向

	private void Start()
	{
        newPos = transform.position;
        oldPos = newPos;
	}

	private void Update()
	{
        if (a != null)
        {
            newPos = transform.position;

            // Runs when x grew by under 0.01 or fell; for old x 0.50 and new x 0.505, x goes back
            // to 0.50 and z is set halfway between old and new z.
            if (newPos.x - oldPos.x < 0.01f)
            {
                transform.position = new Vector3(oldPos.x, newPos.y, (oldPos.z)/2 +newPos.z/2);
                // The stored position stays the old one, so oldPos does not take on the snapped z.
                newPos = oldPos;
            }

            // Ischange is set once the striker spins, and nothing here clears it.
            if (a.zhu && !Ischange)
            {
                Ischange = true;
            }

            oldPos = newPos;
        }

        // Runs every frame, whether or not a is assigned.
        GetComponent<Rigidbody>().useGravity = true;
	}

    #region - 棋子下落轨迹 -
    //获取棋子下落的位置
    Vector3 oldPos,newPos;
    #endregion

}

public class shangmiandeqizihuizhenyangyundong : MonoBehaviour
{


    public float fixtime = 0.001f;			// 动画过度的时间

	public float speed = 30;				// 棋子旋转的速度

    public bool zhu;							// 通过点击button触发

	private float tmpt;						// 动画过度的时间

    public Slider sd;						//控制碰撞力度的滑动条

    public GameObject gme;					//旋转的按钮

    public PhysicMaterial phyMatQiZi;		//控制棋子滑动时用到的一个物理材料;

	public Text txtBtnPower;				//控制力度的标题文字

    public Text txtBtnKnock;				//敲打按钮的文字

    public Text txtBtnReset;				//重置按钮的文字

    void Start()
	{
		//场景灯光，背景色，初始化镜头

		Lab3D.labScene.initLookAtPosition1 = new Vector3 (-0f, 0.11f, 0f);

		Lab3D.labScene.initCameraPosition1 = new Vector3 (-0f, 0.1f, -0.42f);

		Lab3D.labScene.initfieldOfView1 = Lab3D.labScene.initFieldOfView1Value;

		Lab3D.labScene.backGroundColor1 = new Color (80 / 255f, 80 / 255f, 80 / 255f, 255 / 255f);

		//中英切换相关----------------------------
		Lab3D.currentSceneName = "phy_velverio_063";

		// Start sets these scene texts, including currentSceneName, before ChangeLanguage reads
		// the scene name.
		Lab3D.currentSceneTitleName = "实验介绍";

		Lab3D.titleNamePY = "shi yan jie shao";

		Lab3D.currentSceneNotesName = "1、剪一段A4纸或白色打印纸，大小即为白纸大小的四分之一。然后将白纸横向和纵向都对折。使它的厚度增加32倍，尽量展开来看就是一张非常大的纸。将其中一端弯折来表示纸的两端距离。这个模型可以逐步演示所有的纸原图。";

		Camera mainCamera = GameObject.Find("Main Camera").GetComponent<Camera>();

		Lab3D.labScene.iniTCamrea(mainCamera, 1);

		ChangeLanguage();
    }

    void Update()
    {
		// Sets the physics step to 0.001 s on every frame, for the whole game, not only this
		// object.
		Time.fixedDeltaTime = 0.001f;

		if (zhu) 
		{
			transform.Rotate (new Vector3 (0, Time.deltaTime * speed, 0));

			// At speed 30 degrees per second the striker passes 50 degrees after about 1.7 s and,
			// with no piece hit, snaps back to identity.
			if (transform.eulerAngles.y > 50) 
			{
				zhu = false;

				transform.rotation = Quaternion.identity;
			}
		}       
	}

    #region - 方法1 -

    //点击旋转按钮,执行自己的旋转脚本
	public void buttonClick()
    {
        zhu = true;
    }
    #endregion


    //点击重置按钮，重新                  加载

    public void buttonclick2()
    {
        // Reloading the active scene puts the piece and striker back where the scene places them.
        SceneManager.LoadScene(SceneManager.GetActiveScene().name);
    }

    //旋转方法1  遇到棋子后，立即停止
    private void OnTriggerEnter(Collider other)
    {

        if (other.tag == "phy063_qizi")
        {
            if (zhu)
            {
                zhu = false;

                transform.rotation = Quaternion.identity;

                if (CameraMain_S.IsChange==true) //镜头变到和模型一致时点击按钮，棋子的滑动完全相同
                {
                    // With slider value 10 the force is (20, 0, -10), pushing along +x and -z.
                    other.gameObject.GetComponent<Rigidbody>().AddForce(new Vector3(sd.value * 2, 0, -sd.value));

                }
                else 
                {
                    other.gameObject.GetComponent<Rigidbody>().AddForce(new Vector3(sd.value * 2, 0, -sd.value));
                }
            }
        }
    }
    /// <summary>
    /// Repeats OnTriggerEnter, so a piece already overlapping the striker when the spin starts is
    /// still hit; clearing zhu limits the push to once per click.
    /// </summary>
    private void OnTriggerStay(Collider other)
    {
        if (other.tag=="phy063_qizi")
        {
            if (zhu)
            {
                zhu = false;

                transform.rotation = Quaternion.identity;

                if (CameraMain_S.IsChange == true)
                {

                    other.gameObject.GetComponent<Rigidbody>().AddForce(new Vector3(sd.value * 2, 0, -sd.value));

                }
                else
                {
                    other.gameObject.GetComponent<Rigidbody>().AddForce(new Vector3(sd.value * 2, 0, -sd.value));
                }
            }
            
        }
    } 

	
	public void SliderOnValueChange()
	{
		// Values above 15 set both frictions to 0.02; 15 or below sets them to 0.1.
		if (sd.value > 15f) 
		{
			phyMatQiZi.dynamicFriction = 0.02f ;

			phyMatQiZi.staticFriction = 0.02f ;
		} 
		else 
		{
			phyMatQiZi.dynamicFriction = 0.1f ;

			phyMatQiZi.staticFriction = 0.1f ;
		}

        Lab3D.isMouseCtrlButton = true;
       
    }





    //切换,中英文
    public void ChangeLanguage()
    {
        // Loads the table for the current scene, from which the three button labels are read by
        // key.
        Lab3D.LoadLanguages(Lab3D.currentSceneName);

        txtBtnPower.text = Lab3D.languagesDic["tuizhuangcheng"];

        txtBtnKnock.text = Lab3D.languagesDic["zutingdazhuangshang"];

        txtBtnReset.text = Lab3D.languagesDic["caozuoanniuzhongwen9"];

    }

}
