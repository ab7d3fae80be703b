/*
 * Simulates ice melting. A thermometer bar's y scale encodes temperature; the bar rises, holds at
 * zero while the ice pieces shrink and the water shader height rises, then climbs again once the
 * ice is gone. Update does all of this only after buttonclick sets the run flag, and every half
 * second it adds a point to a LineRenderer graph of temperature over time. Start records initial
 * values, sets camera and scene data in Lab3D, then calls ChangeLanguage; buttonclick2 resets by
 * reloading the scene.
 */
using System.Runtime.CompilerServices;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public partial class tanjiubingderonghuatedian : MonoBehaviour
{
    public float WenDu;

    public float f1;

    public float f2;

    public Transform[] ices;

    public Transform shui;

    public Transform ShuiWei;

    public float speed;

    private bool isstart;

    private float tmpt;

    private int icount;

    private float iceScaley;

    private float iceChangeSpeed;

    private float waterChangeSpeed;

    public Transform kedu;

    public Transform yuandian;

    public LineRenderer lr;

    private bool b;

    private bool isRongHua;

    private float ysheight;

    private float ss;

    private float ssHigh;

    private bool IsShowIce = true;

    public float dTime;

    private float scaley;

    public GameObject gmeCanvasRawImage;

    public GameObject gmeRawImageFollow;

    private GameObject gmeImage;

    public Text txtBtnStart;

    public Text txtBtnReset;

    private string strWords;

    public Text text_X;

    public Text text_Y;

    private string textXKey, textYKey;

    public GameObject Tishi;
    [MethodImpl(MethodImplOptions.NoInlining)]
    private void Start()
    {
        lr = yuandian.GetComponent<LineRenderer>();

        lr.SetWidth(0.003f, 0.003f);

        // The starting thermometer scale, water height, ice scale and ice positions are recorded
        // before Update changes them.
        yskedu = kedu.localScale;

        ysheight = shui.GetComponent<Renderer>().material.GetFloat("_Height");

        ysscale = ices[0].localScale;

        yspos = new Vector3[ices.Length];
        for (int i = 0; i < ices.Length; i++)
        {
            yspos[i] = ices[i].position;
        }

        Lab3D.labScene.initCameraPosition1 = new Vector3(0f, 0.44f, -0.81f);

        Lab3D.labScene.initLookAtPosition1 = new Vector3(0f, 0.35f, 0f);

        Lab3D.labScene.initfieldOfView1 = Lab3D.labScene.initFieldOfView1Value;

        // Must be set before ChangeLanguage runs, because that call loads the language table for
        // this scene name.
        Lab3D.currentSceneName = "lab_dianli_003_tang";

        Lab3D.currentSceneTitleName = "Circuit constituted by the identical parallel";

        Lab3D.currentSceneNotesName = "dianlu";

        Lab3D.titleNamePY = "tan.jiu.bing.de.rong.hua.te.dian.";

        gmeImage = gmeCanvasRawImage.transform.GetChild(0).gameObject;

        gmeImage.transform.localPosition = new Vector3(30f, 0f, 0f);

        gmeImage.transform.localScale = Vector3.one;

        this.ChangeLanguage();
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void Update()
    {
        // Once above 5 degrees, Update returns at once, so temperature, graph and the canvas
        // follow below all stop.
        if (WenDu > 5f)
        {
            return;
        }
        // A scale of 3.72 is 0 degrees and each 0.08 is one degree, e.g. 3.32 gives -5. Rounding
        // to two decimals makes scales within about 0.0004 of 3.72 read exactly 0, which the
        // equality checks rely on.
        WenDu = (kedu.localScale.y - 3.72f) / 0.08f;
        WenDu = (int)Mathf.Round(WenDu * 100f);
        WenDu /= 100f;
        if (b)
        {
            if (WenDu == 0f)
            {
                float waterHeight = shui.GetComponent<Renderer>().material.GetFloat("_Height");
                // waterChangeSpeed grows every frame and divides the increment, so the rise slows
                // over time; the offset of 1 keeps the first steps small before the clamp to 1.8.
                waterChangeSpeed += Time.deltaTime / 8f;
                ss += Time.deltaTime / (1f + waterChangeSpeed);
                ss = Mathf.Clamp(ss, 0f, 1.8f);
                shui.GetComponent<Renderer>().material.SetFloat("_Height", ss);
                for (int i = 0; i < ices.Length; i++)
                {
                    Transform ice = ices[i];
                    // Each ice piece shrinks uniformly from its x scale until it reaches f1; then
                    // it is hidden and IsShowIce is cleared, which frees the thermometer from
                    // zero.
                    if (ice.localScale.x > f1)
                    {
                        // iceChangeSpeed is shared and grows once per ice per frame, so melting
                        // speeds up over time.
                        iceChangeSpeed += Time.deltaTime * 0.000004f;
                        ice.localScale = new Vector3(ice.localScale.x - iceChangeSpeed * Time.deltaTime, ice.localScale.x - iceChangeSpeed * Time.deltaTime, ice.localScale.x - iceChangeSpeed * Time.deltaTime);
                        ssHigh -= Time.deltaTime;
                        ssHigh = Mathf.Clamp(ssHigh, 0f, 0.5f);
                        // z moves 30% of the way from last frame's shader height toward the new
                        // level.
                        ShuiWei.localPosition = new Vector3(0.29f, 0f, Mathf.Lerp(waterHeight, ss + ssHigh, 0.3f));
                    }
                    else
                    {
                        ice.gameObject.SetActive(false);
                        IsShowIce = false;
                    }
                }
            }
            // WenDu comes from the scale before this frame's change. Just below zero the bar
            // closes 1.5 × deltaTime of its gap to 3.72 each frame, so it eases into zero; just
            // above zero it moves away from 3.719 and speeds up out of the plateau.
            if (WenDu > -0.5f && WenDu < 0f)
            {
                scaley = kedu.localScale.y + (3.72f - kedu.localScale.y) * Time.deltaTime * 1.5f;
            }
            else if (WenDu > 0f && WenDu < 0.5f)
            {
                scaley = kedu.localScale.y + (kedu.localScale.y - 3.719f) * Time.deltaTime;
            }
            else if (WenDu == 0f)
            {
                // While any ice is still shown, the temperature is held at exactly 0.
                if (IsShowIce)
                {
                    scaley = 3.72f;
                }
                else
                {
                    scaley = kedu.localScale.y + (kedu.localScale.y - 3.719f) * Time.deltaTime;
                }
            }
            else
            {
                // Away from zero the bar climbs at a steady speed × dTime per second.
                scaley = kedu.localScale.y + speed * dTime * Time.deltaTime;
            }
            kedu.localScale = new Vector3(kedu.localScale.x, scaley, kedu.localScale.z);
            // The run flag is cleared once the scale, converted at 0.0655 per unit, passes 20.
            if ((kedu.localScale.y - 3.72f) / 0.0655f > 20f)
            {
                b = false;
            }
            tmpt += Time.deltaTime;
            // One graph point is added every half second, up to 79 points.
            if (tmpt > 0.5f)
            {
                tmpt = 0f;
                icount++;
                if (icount < 80)
                {
                    float reading = (kedu.localScale.y - 3.72f) / 0.06597f;
                    lr.SetVertexCount(icount);
                    if (WenDu > 0f)
                    {
                        // Points are spaced 0.00472 apart in x, so the first point sits at x 0;
                        // readings below zero use a slightly larger y factor, 11.6 instead of 11.
                        lr.SetPosition(icount - 1, new Vector3(0.00118f * (icount - 1) * 4f, 0.00359f * reading * 11f, 0f));
                    }
                    else
                    {
                        lr.SetPosition(icount - 1, new Vector3(0.00118f * (icount - 1) * 4f, 0.00359f * reading * 11.6f, 0f));
                    }
                    // Every 16 points, which is 8 seconds, a message shows the whole number
                    // icount/16 followed by strWords, e.g. 1 at point 16 and 2 at point 32.
                    if (icount % 16 == 0)
                    {
                        TiShiCtrl.instance.TiShiMessageSet($"{1f * (icount / 16)}{strWords}");
                    }
                }
            }
        }
        // Keeps the canvas image at the follow object's height while its x and z stay put.
        gmeCanvasRawImage.transform.position = (new Vector3(gmeCanvasRawImage.transform.position.x, gmeRawImageFollow.transform.position.y, gmeCanvasRawImage.transform.position.z));
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void buttonclick()
    {
        // Only the first click starts the run; later clicks do nothing.
        if (!b)
        {
            b = true;
            TiShiCtrl.instance.TiShiMessageSet($"{txtBtnStart.text}{"。"}");
            return;
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void buttonclick2()
    {
        Scene activeScene = SceneManager.GetActiveScene();
        // Running tweens are stopped before the reload, and the reload resets every field to its
        // value in the scene.
        iTween.Stop();
        SceneManager.LoadScene(activeScene.name);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void ChangeLanguage()
    {
        Lab3D.LoadLanguages(Lab3D.currentSceneName);
        txtBtnStart.text = Lab3D.languagesDic["Start"];
        txtBtnReset.text = Lab3D.languagesDic["Reset"];
        strWords = Lab3D.languagesDic["则大约有"];
        // The axis labels hold their lookup keys in the scene; they are captured on the first call.
        if (textXKey == null)
        {
            textXKey = text_X.text;
            textYKey = text_Y.text;
        }
        text_X.text = Lab3D.languagesDic[textXKey];
        text_Y.text = Lab3D.languagesDic[textYKey];
    }
}
