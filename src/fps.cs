/*
 * Measures and shows the frame rate: Update counts frames and, once at least half a second of real
 * time has passed, divides the count by the elapsed time and starts a new window; OnGUI draws the
 * latest value at the top of the screen.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 프레임 속도를 보여주는 스크립트
/// </summary>
public class fps : MonoBehaviour {

    float m_lastupdatashowtime = 0.0f;
    float m_updatashowdeltatime = 0.5f;

    int m_frameupdata = 0;

    float m_fps = 0;

    private void Awake()
    {
        Application.targetFrameRate = -1;
    }

    void Start () {
        m_lastupdatashowtime = Time.realtimeSinceStartup;
	}
	
	void Update () {
        m_frameupdata++;

        if (Time.realtimeSinceStartup - m_lastupdatashowtime >= m_updatashowdeltatime)
        {
            // For example, 31 frames over 0.52 s gives about 59.6.
            m_fps = m_frameupdata / (Time.realtimeSinceStartup - m_lastupdatashowtime);
            m_frameupdata = 0;
            m_lastupdatashowtime = Time.realtimeSinceStartup;
        }

    }

    private void OnGUI()
    {
        GUIStyle bb = new GUIStyle();
        bb.normal.textColor = new Color(0.1f, 0.1f, 0.1f, 0.012f);
       
 
            GUI.Label(new Rect(Screen.width / 2, 0, 100, 100), "帧率" + m_fps.ToString("f2"));
        
       
       
       
    }
    
}
