/*
 * Slides two panels sideways to switch between an introduction page and a page that shows text
 * taken from a loaded asset. The text is then sized to fit the second panel. A third panel, found
 * in Start, gives the reference position, width and scale. The two moving panels are always placed
 * one scaled width apart. ShiYanMuDi starts a leftward slide and BackToIntroduce starts a
 * rightward one. Update runs the active slide until it has covered a full width, then snaps both
 * panels into place and records the resting panel in iState.
 */
using DG.Tweening;
using System;
using UnityEngine;
using UnityEngine.UI;

public class SceneIntroduce : MonoBehaviour
{
    //Canvase
    GameObject gmeCanvas0;
    GameObject gmeCanvas1;
    GameObject gmeCanvas2;
    RectTransform rectTransform0;
    RectTransform rectTransform1;
    RectTransform rectTransform2;
    private float width0;
    private float height0;
    GameObject gmeTextSYMD;
    RectTransform rectTransformTextSYMD;
    
    private float speed;
    //out Text status
    bool out0;
    bool in0;

    /// <summary>
    /// Tells which panel rests at the reference position: 0 for the first, 1 for the second. While
    /// a slide is running it is -1, so Update does not pin either panel.
    /// </summary>
    int iState;
    void Start()
    {
        gmeCanvas0 = GameObject.Find("Canvase0_0");
        rectTransform0 = gmeCanvas0.GetComponent<RectTransform>();
        gmeCanvas1 = GameObject.Find("Canvase1_0");
        rectTransform1 = gmeCanvas1.GetComponent<RectTransform>(); 
        gmeCanvas2 = GameObject.Find("Canvase2_0");
        rectTransform2 = gmeCanvas2.GetComponent<RectTransform>();
        width0 = rectTransform0.rect.width;
        height0 = rectTransform0.rect.height;
        scale0 = rectTransform0.localScale; 
        gmeTextSYMD = GameObject.Find("TextSYMD0");
        rectTransformTextSYMD = gmeTextSYMD.GetComponent<RectTransform>();
        initPosition0 = rectTransform0.position;
        Debug.Log("initPosition0 " + initPosition0);
    }



    private Vector3 scale0;
    private Vector3 initPosition0;
    // Update is called once per frame
    void Update()
    {
        // These are read again every frame, so the panel spacing follows any change in the
        // reference panel's size, scale or position.
        width0 = rectTransform0.rect.width;
        height0 = rectTransform0.rect.height;
        scale0 = rectTransform0.localScale;
        initPosition0 = rectTransform0.position;

        //Text
        if (out0)
        {
            // The panel speeds up going left until the first panel has moved half a scaled width,
            // then slows down. For example, with width 800 and scale 1, the turn comes 400 units
            // left of the reference.
            if (rectTransform1.position.x - initPosition0.x > -width0 * scale0.x / 2)
            {
                speed -= Time.deltaTime * 500;
            }
            else
            {

                speed += Time.deltaTime * 500;
            }
            // This keeps at least 30 units of leftward movement per frame, so slowing down never
            // stalls the slide or turns it back.
            if (speed > -30)
            {
                speed = -30;
            }
            
            // Speed is applied per frame, not per second, along the panel's local x axis. The
            // second panel then follows one scaled width to the right.
            rectTransform1.Translate(speed, 0, 0); 
            rectTransform2.position = rectTransform1.position + new Vector3(width0 * scale0.x, 0, 0);
            if (rectTransform1.position.x - initPosition0.x < -width0 * scale0.x)
            {
                out0 = false;
                // Once a full width is covered, the panels snap to exact positions so no overshoot
                // remains.
                rectTransform2.position = initPosition0;
                rectTransform1.position = rectTransform2.position - new Vector3(width0 * scale0.x, 0, 0);
                Debug.Log("image switch finished");
                iState = 1;
            }
        }
        else if (in0)
        {
            // 图片进场动画
            if (rectTransform2.position.x - initPosition0.x < width0 * scale0.x / 2)
            {
                // This mirrors the leftward slide: the second panel speeds up going right until it
                // has moved half a scaled width, then slows down, never dropping below 30 per
                // frame.
                speed += Time.deltaTime * 500;
            }
            else
            {
                speed -= Time.deltaTime * 500;
            }
            if (speed < 30)
            {
                speed = 30;
            }
            rectTransform2.Translate(speed, 0, 0);
            rectTransform1.position = rectTransform2.position - new Vector3(width0 * scale0.x, 0, 0);
            if (rectTransform2.position.x - initPosition0.x > width0 * scale0.x)
            {
                in0 = false;
                rectTransform1.position = initPosition0;
                rectTransform2.position = rectTransform1.position + new Vector3(width0 * scale0.x, 0, 0);
                Debug.Log("image switch finished");
                iState = 0;
            }
        }
        //状态切换
        else if (iState == 0)
        {
            rectTransform1.position = initPosition0;
            rectTransform2.position = rectTransform1.position + new Vector3(width0 * scale0.x, 0, 0);
        }
        else if (iState == 1)
        {
            rectTransform2.position = initPosition0;
            rectTransform1.position = rectTransform2.position - new Vector3(width0 * scale0.x, 0, 0);
        }

        //实验目的输出
        if (rectTransform2.rect.width < 1000)
        {
            // While the second panel is under 1000 wide, the text is 200 narrower than it; for
            // example, 900 gives 700. Wider panels give a fixed width of 800. The height is always
            // 30.
            rectTransformTextSYMD.sizeDelta = new Vector2(rectTransform2.rect.width - 200, 30);
        }
        else
        {
            rectTransformTextSYMD.sizeDelta = new Vector2(800, 30);
        }
    }
    public void ShiYanMuDi()
    {
        out0 = true;
        // Speed is reset so each slide starts from rest.
        speed = 0;
        iState = -1;
        if (Lab3D.astPhy_Velverio_Notes == null)
        {
            Debug.LogError("load_NotesManager error");
            return; 
        }
        string mgoText = Lab3D.astPhy_Velverio_Notes.LoadAsset("Velverio_Notes").ToString();

        int indexA = mgoText.IndexOf("实验目的");
        int indexB = mgoText.IndexOf("注意");

        // Takes the text between the first marker, starting 13 characters past the marker's start,
        // and the second marker, then puts the second marker in front of it.
        string words = "注意" + mgoText.Substring(indexA + 13, indexB - indexA - 13);

        gmeTextSYMD.GetComponent<Text>().text = words;
    }


    public void BackToIntroduce()
    {
        speed = 0;
        // out0 is not cleared here. If it is still set, Update runs the leftward slide first.
        in0 = true;
        iState = -1; 
    }

    //加载导航主场景
    public void Load3DScene()
    {
        // Loads the scene named by Lab3D.currentSceneName.
        Application.LoadLevel(Lab3D.currentSceneName);
    }
}
