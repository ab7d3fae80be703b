/*
 * Shows a frame-rate readout. Start takes a real-time reference, and Update counts frames and
 * writes the rate to textFPS and textFPS_EN once more than updateInterval seconds have passed.
 */
using UnityEngine;
using UnityEngine.UI;

public class _About_S : MonoBehaviour {



    public Text textWWW;
    public Text textUnderLine;
    public Text textFPS;
    public Text textFPS_EN;
    public Text support;
    public Text assit;
    public Text framerate;
    public Text about;
    public Text company;
    public Image guanYuWoMen;

    // 计算fps用到的变量
    public float updateInterval = 0.5f;
    private double lastInterval;
    private int frames = 0;
    private float fps;

    public Transform CN;
    public Transform EN;
    

    // Use this for initialization
    void Start()
    {
        lastInterval = Time.realtimeSinceStartup;
        frames = 0;
    }

    // Update is called once per frame
    void Update()
    {
        frames++;
        float timeNow = Time.realtimeSinceStartup;
        if (timeNow > lastInterval + updateInterval)
        {
            // For example, 31 frames over 0.52 s gives 59.62; realtimeSinceStartup keeps the
            // reading independent of Time.timeScale.
            fps = (float)(frames / (timeNow - lastInterval));
            frames = 0;
            lastInterval = timeNow;
            textFPS.text = fps.ToString("f2");
            textFPS_EN.text = fps.ToString("f2");
        }
    }
    
    public void OnWWWEnter()
    {
    }
    
    public void OnWWWExit() { }

    public void OnWWWClick()
    {
       
    }
}
