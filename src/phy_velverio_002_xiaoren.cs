/*
 * Sets up the scene's camera and language keys, then each frame zeroes the velocity of objects on
 * layer 8, starts or stops the audio from the scrollbar, and scales YXMian vertically in
 * proportion to the slider while sound is on. Its collision callbacks set the static
 * getsound.xiaoren_box flag, which getsound reads before it moves xiaoren.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using DG.Tweening;
using UnityEngine.UI;

public class phy_velverio_002_xiaoren : MonoBehaviour
{
    public GameObject box;
    public Transform box_top;
    public Scrollbar scrbar;
    public AudioSource ads;
    public GameObject YXMian;
    public Slider sd;
    float Scaly;
    bool IsKai;

    Rigidbody rigidSelf;
    Rigidbody rigidBox;
    public Text textBtnOff;
    public Text textBtnVolunce;
    public Text textBtnReset;

    void Start()
    {
        Lab3D.labScene.initCameraPosition1 = new Vector3(-0f, 0.45f, -0.8f);
        Lab3D.labScene.initLookAtPosition1 = new Vector3(-0.0f, 0.25f, 0f);
        Lab3D.labScene.initfieldOfView1 = Lab3D.labScene.initFieldOfView1Value;

        Lab3D.currentSceneName = "phy-velverio-002-xiaoren-cn";
        Lab3D.currentSceneTitleName = "phy-velverio-002-xiaoren-title-cn";
        Lab3D.currentSceneNotesName = "phy-velverio-002-xiaoren-notes";
        Lab3D.titleNamePY = "phy-velverio-002-xiaoren-title-py";

        rigidSelf = transform.GetComponent<Rigidbody>();

        rigidBox = box.transform.GetComponent<Rigidbody>();

        ChangeLanguage();
    }

    void Update()
    {
        
        // When mouseState is 0, both objects go back to the default layer, so the layer 8 velocity
        // freezes below stop applying.
        if (Lab3D.mouseState == 0)
        {
            gameObject.layer = 0;
            box.layer = 0;
        }

        if (gameObject.layer == 8)
        {
            rigidSelf.velocity = Vector3.zero;
        }

        if (box.layer == 8)
        {
            rigidBox.velocity = Vector3.zero;
        }


        // Only the two extreme scrollbar values act; anything in between keeps the current play
        // state and IsKai.
        if (scrbar.value == 0)
        {
            if (ads.isPlaying == true)
            {
                ads.Stop();
                IsKai = false;
            }
        }
        else if (scrbar.value == 1)
        {
            if (ads.isPlaying == false)
            {

                ads.Play();
                IsKai = true;

            }
        }


        if (IsKai == false)
        {
            Scaly = 1f;
        }
        else
        {
            // For example, a slider value of 0.8 gives a random height between 1.1 and 1.2 each
            // frame, which makes it flicker; when the sound is off the height stays at 1.
            Scaly = UnityEngine.Random.Range(1f + sd.value / 8f, 1f + sd.value / 4f);
        }
        YXMian.transform.localScale = new Vector3(1.215921f, Scaly, 1.215921f);

    }
    void OnCollisionStay(Collision collision)
    {




        // Contact with either the audio object or the box raises the flag, and leaving either one
        // clears it, even if the other is still being touched.
        if (collision.transform == ads.transform || collision.gameObject == box)
        {
            getsound.xiaoren_box = true;

        }
    }


    void OnCollisionExit(Collision collision)
    {

        if (collision.gameObject == box || collision.gameObject == ads.gameObject)
        {
            getsound.xiaoren_box = false;

        }
    }

    /// <summary>
    /// 转换语言
    /// </summary>
    public void ChangeLanguage()
    {
        Lab3D.LoadLanguages(Lab3D.currentSceneName);

        textBtnOff.text = Lab3D.languagesDic["phy-velverio-002-xiaoren-31"];
        
        textBtnVolunce.text = Lab3D.languagesDic["phy-velverio-002-xiaoren-32"];

        textBtnReset.text = Lab3D.languagesDic["phy-velverio-002-xiaoren-27"];
    }
}
