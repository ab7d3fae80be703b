/*
 * Runs an interactive air-compression demo in which a piston pushed down fast enough ignites a
 * piece of cotton. Start sets up the camera, materials, speed slider and localized texts. Each
 * frame, Update derives the piston's downward speed from its position change against oldPos, and
 * uses that speed and the piston height to start StartFire or show a hint. The same speed also
 * drives the microscopic dots' speed and the red air's opacity. The buttonclick path runs
 * HuoSaiDrop instead, which compresses automatically and ignites regardless of speed; isFire is
 * the shared flag that keeps either ignition from starting twice.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using vJiGl01UUJfXfNWas3;

public partial class kongqiyasuoshileinengzhenda : MonoBehaviour
{
    public ParticleSystem fireParticleSystem;    
    public Material miaoHuaMater;
    public Transform huoSai;
    /// <summary>
    /// Seconds for one full stroke: both coroutines move the piston 0.65 units at 0.65 / time per
    /// second, so time = 2 gives 0.325 units per second.
    /// </summary>
    public float time;
    /// <summary>
    /// The coroutines move the piston by assigning huoSaiTc.localPosition but test arrival on
    /// huoSai.localPosition, so they end only when that position equals the target exactly.
    /// </summary>
    public TCControler huoSaiTc;    
    public Slider playerSpeedSlider;    
    public Text sliderText;    
    public Transform tiShi;

    //活塞下压速度
    public float moveSpeed;
    /// <summary>
    /// Last positive moveSpeed, eased toward 0 by Update at rate changeSpeedScale * deltaTime so
    /// dots and red air slow down gradually once the piston stops.
    /// </summary>
    public float changeSpeed;
    public float changeSpeedScale;
    //是否可以点燃
    public bool canFire;
    //是否已点燃
    public bool isFire;
    //是否到达指定高度
    public bool isHighEnough;
    //是否为微观
    public bool isWeiGuan;
    public Text weiGuanButtonText;
    //微观
    public Transform weiGuanShiYiTuTra;
    public WeiGuanDotMove dotMoveScript;
    public Material dotMater;
    public Material dotCutMater;
    public Material redKongQi;
    public Transform kongQiScale;
    /// <summary>
    /// Once set, by picking the piston or by an automatic press in micro view, it stays true until
    /// the scene reloads.
    /// </summary>
    public bool isCheck;
    public Text txtBtnPress;
    public Text txtBtnReset;
    string strLanguage1;
    string strLanguage2;
    string strPlaySpeed;


    //初始化
    private void Start()
    {
        //实验初始摄像机坐标
        Lab3D.labScene.initCameraPosition1 = new Vector3(-0.0f, 0.45f, -0.8f);            
        //实验初始观察点坐标
        Lab3D.labScene.initLookAtPosition1 = new Vector3(-0.0f, 0.35f, 0.0f);
        //实验初始视野范围
        Lab3D.labScene.initfieldOfView1 = Lab3D.labScene.initFieldOfView1Value;            
        // Background is a neutral grey, 80/255 on each channel.
        Lab3D.labScene.backGroundColor1 = new Color(80.0f / 255.0f, 80.0f / 255.0f, 80.0f / 255.0f, 1);            

        //设置好场景名字供提示语言文件查找
        Lab3D.currentSceneName = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(23452);
        //初始化场景标题名
        Lab3D.currentSceneTitleName = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(49394);
        Lab3D.currentSceneNotesName = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(49418);            
        Lab3D.titleNamePY = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(49504);

        //遍历获得视野范围内的主摄像机
        Lab3D.labScene.iniTCamrea(GameObject.Find(vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(570)).GetComponent<Camera>(), 1);

        //棉花初始颜色（白色）
        miaoHuaMater.color = new Color(1, 1, 1);
        //初始化微观视野
        dotMater.color = new Color(1, 1, 1, 80.0f / 255.0f);
        //速度条相关
        playerSpeedSlider.onValueChanged.AddListener(OnSliderValueChange);
        // Time.timeScale is global and survives a scene reload, so it is reset here in case a
        // previous run left the slider elsewhere.
        Time.timeScale = 1;
        //清空红色空气
        redKongQi.color = new Color(1, 0, 0, 0);

        // Must run before any use of strLanguage1, strLanguage2 or strPlaySpeed by the micro-view
        // button or the slider.
        ChangeLanguage();
    }

    //每帧更新
    private void Update()
    {
        //活塞被选中并按下鼠标时开始检测
        if (huoSai.gameObject.layer == 8 && Lab3D.mouseState == 1)
        {
            isCheck = true;
        }

        if (isCheck)
        {
            // Positive when the piston moves down, from last frame's oldPos; a drop of 0.01 in a
            // 0.02 s frame at timeScale 1 gives 0.5, below the 0.65 ignition threshold.
            moveSpeed = -(huoSai.position.y - oldPos.y) / Time.deltaTime * Time.timeScale;

            //活塞下压足够快时可点燃棉花
            if (huoSai.localPosition.y < 0.5f && moveSpeed > 0.65f)
            {
                canFire = true;
            }
            else
            {
                canFire = false;
            }

            // isHighEnough is refreshed only on slow frames, so during a fast stroke it keeps the
            // value from before the stroke, which records whether the stroke started above 0.4.
            if (moveSpeed <= 0.65f)
            {
                if (huoSai.localPosition.y > 0.4f)
                {
                    isHighEnough = true;
                }
                else
                {
                    isHighEnough = false;
                }
            }

            //活塞到达底部时点燃棉花
            if (huoSai.localPosition.y < 0.3f && isHighEnough && canFire && !isFire)
            {
                // StartFire sets isFire at once, so this starts at most one ignition coroutine.
                StartCoroutine(StartFire());
            }

            //下压不够快时显示提示语
            if (!(isHighEnough && canFire) && !tiShi.gameObject.activeSelf && huoSai.localPosition.y < 0.3f && !isFire)
            {
                // The activeSelf check stops a new CloseTiShi from starting each frame; if the
                // piston is still low and unfired after it hides the hint, the hint is shown
                // again.
                tiShi.gameObject.SetActive(true);
                StartCoroutine(CloseTiShi());
            }
        }
        else
        {
            canFire = false;

            // Before checking starts, the height threshold is 0.5 rather than 0.4.
            if (huoSai.localPosition.y > 0.5f)
            {
                isHighEnough = true;
            }
            else
            {
                isHighEnough = false;
            }
        }

        //微观粒子运动速度随活塞速度而变
        if (moveSpeed > 0)
        {
            // Speed scale is 1 + 4 * (speed / 0.65) * compression, where compression is 0 at
            // height 0.85 and 1 at 0.2; at speed 0.65 and height 0.2 this is 5, and y is tripled
            // to 15.
            dotMoveScript.xSpeedScale = 1 + 4 * (moveSpeed / 0.65f) * (1 - (huoSai.localPosition.y - 0.2f) / 0.65f);
            dotMoveScript.ySpeedScale = (1 + 4 * (moveSpeed / 0.65f) * (1 - (huoSai.localPosition.y - 0.2f) / 0.65f)) * 3;
            dotMoveScript.zSpeedScale = 1 + 4 * (moveSpeed / 0.65f) * (1 - (huoSai.localPosition.y - 0.2f) / 0.65f);
            changeSpeed = moveSpeed;
        }
        else
        {
            // Reached whenever the piston is still or rising, so the dots keep speed proportional
            // to the decaying changeSpeed and the current height.
            changeSpeed = Mathf.Lerp(changeSpeed, 0, changeSpeedScale * Time.deltaTime);
            dotMoveScript.xSpeedScale = 1 + 4 * (changeSpeed / 0.65f) * (1 - (huoSai.localPosition.y - 0.2f) / 0.65f);
            dotMoveScript.ySpeedScale = (1 + 4 * (changeSpeed / 0.65f) * (1 - (huoSai.localPosition.y - 0.2f) / 0.65f)) * 3;
            dotMoveScript.zSpeedScale = 1 + 4 * (changeSpeed / 0.65f) * (1 - (huoSai.localPosition.y - 0.2f) / 0.65f);
        }

        //更新红色空气范围
        kongQiScale.localScale = new Vector3(kongQiScale.localScale.x, kongQiScale.localScale.y, (huoSai.position.y - kongQiScale.position.y) * 5);

        //红色空气颜色随速度而变
        if (moveSpeed > 0)
        {
            // Alpha reaches 80/255 at speed 0.65 with timeScale 1, and is divided by timeScale so
            // slow motion does not dim it.
            redKongQi.color = new Color(1, 0, 0, 80 * moveSpeed / 0.65f / Time.timeScale / 255);
        }
        else
        {
            redKongQi.color = new Color(1, 0, 0, 80 * changeSpeed / 0.65f / Time.timeScale / 255);
        }

        // Must stay the last step so next frame's moveSpeed measures one frame of movement.
        oldPos = huoSai.position;
    }
    /// <summary>
    /// Acts only while the cotton is still unburnt white and not fired; HuoSaiDrop sets isFire, so
    /// repeated clicks are ignored, and layer 0 keeps the piston from being picked mid-stroke.
    /// </summary>
    public void buttonclick()
    {        
        //棉花未燃烧时，活塞自动下压
        if (miaoHuaMater.color.r == 1)
        {
            if (!isFire)
            {
                huoSai.gameObject.layer = 0;
                StartCoroutine(HuoSaiDrop());
                if (isWeiGuan)
                {
                    isCheck = true;
                    kongQiScale.gameObject.SetActive(true);
                }
            }
        }
    }
    /// <summary>
    /// Material colours changed on shared materials are not undone by the reload itself; Start
    /// resets them.
    /// </summary>
    public void buttonclick2()
    {
        //重新开始按钮：重新加载当前场景
        SceneManager.LoadScene(SceneManager.GetActiveScene().name);
    }
    /// <summary>
    /// Moves down to 0.2, fires, then rises to 0.85 while fading dots and darkening cotton, and
    /// ends after swapping the dot material.
    /// </summary>
    private IEnumerator HuoSaiDrop()
    {       
        bool isDown = true;
        isFire = true;

        while (true)
        {
            if (isDown)
            {
                //活塞下压到底部
                huoSaiTc.localPosition = Vector3.MoveTowards(huoSai.localPosition, new Vector3(0, 0.2f, 0.0f), 0.65f / time * Time.deltaTime);

                //到达底部时棉花燃烧
                if (huoSai.localPosition.y == 0.2f)
                {
                    // The exact float comparison works because MoveTowards lands on the target on
                    // the final step.
                    fireParticleSystem.Play();
                    isDown = false;
                }
            }
            else
            {
                kongQiScale.gameObject.SetActive(false);

                //活塞回到顶部
                huoSaiTc.localPosition = Vector3.MoveTowards(huoSai.localPosition, new Vector3(0, 0.85f, 0), 0.65f / time * Time.deltaTime);
                // Dot alpha falls from 80/255 to 0, and the cotton channels from 1 to 50/255, over
                // the same time seconds as the rise.
                dotMater.color = new Color(1, 1, 1, Mathf.MoveTowards(dotMater.color.a, 0, 80.0f / 255.0f / time * Time.deltaTime));
                //棉花颜色变暗
                miaoHuaMater.color = new Color(Mathf.MoveTowards(miaoHuaMater.color.r, 50.0f / 255.0f, (255 - 50.0f) / 255.0f / time * Time.deltaTime), Mathf.MoveTowards(miaoHuaMater.color.g, 50.0f / 255.0f, (255 - 50.0f) / 255.0f / time * Time.deltaTime), Mathf.MoveTowards(miaoHuaMater.color.b, 50.0f / 255.0f, (255 - 50.0f) / 255.0f / time * Time.deltaTime));

                if (huoSai.localPosition == new Vector3(0, 0.85f, 0))
                {
                    for (int i = 0; i < weiGuanShiYiTuTra.childCount; i++)
                    {
                        for (int j = 0; j < weiGuanShiYiTuTra.GetChild(i).childCount; j++)
                        {
                            weiGuanShiYiTuTra.GetChild(i).GetChild(j).GetComponent<MeshRenderer>().material = dotCutMater;
                        }
                    }
                    yield break;
                }
            }

            //等待一帧的时间
            yield return new WaitForEndOfFrame();
        }        
    }

    //点燃棉花
    private IEnumerator StartFire()
    {
        //开始燃烧
        isFire = true;
        //增加火焰效果
        fireParticleSystem.Play();

        while (true)
        {
            // Repeated every frame so the piston cannot be picked while it returns.
            huoSai.gameObject.layer = 0;
            ShowLine.IsResUse = true;

            //活塞回到顶部
            huoSaiTc.localPosition = Vector3.MoveTowards(huoSai.localPosition, new Vector3(0, 0.85f, 0), 0.65f / time * Time.deltaTime);
            dotMater.color = new Color(1, 1, 1, Mathf.MoveTowards(dotMater.color.a, 0, 80.0f / 255.0f / time * Time.deltaTime));
            kongQiScale.gameObject.SetActive(false);
            //棉花颜色变暗
            miaoHuaMater.color = new Color(Mathf.MoveTowards(miaoHuaMater.color.r, 50.0f / 255.0f, (255 - 50.0f) / 255.0f / time * Time.deltaTime), Mathf.MoveTowards(miaoHuaMater.color.g, 50.0f / 255.0f, (255 - 50.0f) / 255.0f / time * Time.deltaTime), Mathf.MoveTowards(miaoHuaMater.color.b, 50.0f / 255.0f, (255 - 50.0f) / 255.0f / time * Time.deltaTime));

            if (huoSai.localPosition == new Vector3(0, 0.85f, 0))
            {                
                // After the return the piston gets a new tag and the player control is refreshed
                // via Lab3D.
                huoSai.tag = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(34152);

                huoSai.gameObject.layer = 0;

                Lab3D.UpdatePlayerAndPlayerControl();

                for (int i = 0; i < weiGuanShiYiTuTra.childCount; i++)
                {
                    for (int j = 0; j < weiGuanShiYiTuTra.GetChild(i).childCount; j++)
                    {
                        weiGuanShiYiTuTra.GetChild(i).GetChild(j).GetComponent<MeshRenderer>().material = dotCutMater;
                    }
                }

                yield break;
            }

            yield return new WaitForEndOfFrame();
        }
    }
    
    public void OnClickWeiGuanButton()
    {
        // Toggles visibility of every grandchild renderer under weiGuanShiYiTuTra, two levels deep
        // only.
        isWeiGuan = !isWeiGuan;
        if (isWeiGuan)
        {
            weiGuanButtonText.text = strLanguage2;
            for (int i = 0; i < weiGuanShiYiTuTra.childCount; i++)
            {
                for (int j = 0; j < weiGuanShiYiTuTra.GetChild(i).childCount; j++)
                {
                    weiGuanShiYiTuTra.GetChild(i).GetChild(j).GetComponent<MeshRenderer>().enabled = true;
                }
            }
            // The red air is shown only before ignition, because both coroutines hide it once
            // fired.
            if (!isFire)
            {
                kongQiScale.gameObject.SetActive(true);
            }
        }
        else
        {
            weiGuanButtonText.text = strLanguage1;
            for (int i = 0; i < weiGuanShiYiTuTra.childCount; i++)
            {
                for (int j = 0; j < weiGuanShiYiTuTra.GetChild(i).childCount; j++)
                {
                    weiGuanShiYiTuTra.GetChild(i).GetChild(j).GetComponent<MeshRenderer>().enabled = false;
                }
            }
            kongQiScale.gameObject.SetActive(false);
        }
    }

    //退出时恢复时间原始流速
    private void OnDestroy()
    {
        // Leaves the global time scale at normal speed for whatever scene loads next.
        Time.timeScale = 1;
    }

    //滑动条改变时条件改变
    public void OnSliderValueChange(float f)
    {
        // The slider value becomes Time.timeScale directly, so 0.5 plays at half speed; the label
        // shows that value through strPlaySpeed plus a fetched format suffix.
        Lab3D.isMouseCtrlButton = true;
        sliderText.text = string.Format(strPlaySpeed + vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(46884), f);
        Time.timeScale = f;
    }

    //提示语显示５s后消失
    private IEnumerator CloseTiShi()
    {
        // WaitForSeconds uses scaled time, so at timeScale 0.5 the hint stays about 10 real
        // seconds.
        yield return new WaitForSeconds(5);
        tiShi.gameObject.SetActive(false);
    }

    public void ChangeLanguage()
    {
        // Loads the current scene's language table, then fills button texts and the cached strings
        // from Lab3D.languagesDic by fetched keys.
        Lab3D.LoadLanguages(Lab3D.currentSceneName);
        txtBtnPress.text = Lab3D.languagesDic[vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(49528)];
        txtBtnReset.text = Lab3D.languagesDic[vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(33746)];
        strLanguage1 = Lab3D.languagesDic[vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(48744)];
        strLanguage2 = Lab3D.languagesDic[vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(48758)];
        weiGuanButtonText.text = strLanguage1;
        strPlaySpeed = Lab3D.languagesDic[vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(46942)];
        // The speed label is written for the value 1, matching the timeScale set in Start.
        sliderText.text = string.Format(strPlaySpeed + vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(46884), 1);
    }
}
