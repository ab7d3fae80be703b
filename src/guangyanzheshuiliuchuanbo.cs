/*
 * Runs a one-shot water sequence once the start button is pressed. Update first turns the MegaBend
 * angle down to -360 at 200 degrees per second. It then enables and plays the water particles and
 * flags the collision script. After that it lowers the particle start speed until it falls below
 * 0.3, then stops the water and hides the light spot. The reset button reloads the scene, so every
 * instance field returns to its initial value.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class guangyanzheshuiliuchuanbo : MonoBehaviour
{

    private MegaBend bend;//弯曲变形
    private float speed = 200;

    private bool isStart;
    private bool isReady;

    public ParticleSystem psWater;//水流粒子
    private ParticleSystem.MainModule waterModule;//主模块

    private float psWaterSpeed = 1.0f;

    public waterShowerCollision scripts;//获取水流碰撞脚本
    // Use this for initialization
    void Start()
    {
        bend = GetComponent<MegaBend>();

        Lab3D.titleNamePY = "水流穿过饱和光路的实验 【Builton in Light工作坊】";
        Lab3D.labScene.iniTCamrea(GameObject.Find("Main Camera").GetComponent<Camera>(), 1);
        // MainModule is a struct, but its setters act on the live particle system, so writes
        // through this copy still change psWater.
        waterModule = psWater.main;//复制主模块
    

        Lab3D.currentSceneName = "BuiltInLight_ElectromagneticWhirl_waterwheelsteam";
        Lab3D.labScene.initCameraPosition1 = new Vector3(-0.01458f, 0.57f, -0.77f);
        Lab3D.labScene.initLookAtPosition1 = new Vector3(-0.01458f, 0.36f, 0.0f);
        Lab3D.labScene.initfieldOfView1 = Lab3D.labScene.initFieldOfView1Value;
        Lab3D.labScene.backGroundColor1 = new Color(30.0f / 255.0f, 30.0f / 255.0f, 30.0f / 255.0f, 1.0f);
        Lab3D.currentSceneNotesName = "BuiltInLight_ElectromagneticWhirl_waterwheelsteam";
        Lab3D.currentSceneTitleName = "BuiltInLight_ElectromagneticWhirl_waterwheelsteam";

        ChangeLanguage();
        
    }

    // Update is called once per frame
    void Update()
    {
        if (isStart)
        {
            if (isReady)
            {
                // The speed drops by 0.1 per second from 1.0, so the water runs for about 7 s; the
                // last value written is at least 0.3.
                if (psWaterSpeed >= 0.3f)
                {
                    waterModule.startSpeed = psWaterSpeed;//水流流速
                    psWaterSpeed -= Time.deltaTime / 10;
                }
                else
                {
                    psWater.Stop();
                    scripts.isStartMove = false;
                    scripts.LightSpot.gameObject.SetActive(false);
                }
            }
            else
            {
                float angle = bend.angle;
                if (angle > -360)
                {
                    bend.angle = angle - Time.deltaTime * speed;
                }
                else
                {
                    // Clamping to exactly -360 removes the overshoot of the last frame's step.
                    // isReady makes this branch run only once.
                    bend.angle = -360;
                    isReady = true;
                    psWater.gameObject.SetActive(true);
                    psWater.Play();
                    scripts.isStartMove = true;
                }
            }
        }
    }
    public void buttonclick()
    {
        // A second press has no effect, because nothing clears isStart except a scene reload.
        isStart = true;
    }
    //复位还原
    public Text txtBtnStart;
    public Text txtBtnReset;
    public void buttonclick2()
    {
        Scene scene = SceneManager.GetActiveScene();
        //重启后变量还原
        Lab3D.labObjs.Clear();
        // The static labObjs list outlives the reload, so it is cleared first.
        SceneManager.LoadScene(scene.name);
    }
    public void ChangeLanguage()
    {
        Lab3D.LoadLanguages(Lab3D.currentSceneName);
        txtBtnStart.text = Lab3D.languagesDic["Start"];
        txtBtnReset.text = Lab3D.languagesDic["Reset"];
    }
}
