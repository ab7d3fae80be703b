using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using DG.Tweening;

public class ChangeLanguage : MonoBehaviour
{
    public Text textBtnReset;
    // Use this for initialization
    void Start()
    {
        // Runs in Start, so languagesDic must already be loaded by then.
        textBtnReset.text = Lab3D.languagesDic["yuantu_reset"];
    }
    // Update is called once per frame
    void Update()
    {

    }
}
