/*
 * Copies the hand model's pose into ShowLine's shared static fields every frame and can also show
 * a frame-rate readout.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Pico : MonoBehaviour
{
	public GameObject HandModel;

	private GameObject ChoseSlider;

	public static Scene NowScene;

	private bool IsChangeRo;

	public bool IsShowFps;

	[SerializeField]
	private GameObject FpsText;

	private float m_lastupdatashowtime;

	private float m_updatashowdeltatime;

	private int m_frameupdata;

	private float m_fps;

	private void Start()
	{
		// Start sets ShowLine to mode 1 and hands it the hand object before any Update copies the
		// pose.
		ShowLine.ProModel = 1;
		ShowLine.VRcontroller_obj = HandModel;
	}

	private void Update()
	{
		PlayerInputTest();
		if (!IsShowFps)
		{
			return;
		}
		m_frameupdata++;
		// Frames are counted until the interval has passed, then averaged over it: 30 frames over
		// 0.5 s give 60, shown as 0060.0.
		if (Time.realtimeSinceStartup - m_lastupdatashowtime >= m_updatashowdeltatime)
		{
			m_fps = (float)m_frameupdata / (Time.realtimeSinceStartup - m_lastupdatashowtime);
			m_frameupdata = 0;
			m_lastupdatashowtime = Time.realtimeSinceStartup;
		}
		// FpsText is assigned in the inspector; the readout is skipped until it is set.
		if (FpsText != null)
		{
			FpsText.GetComponent<TextMesh>().text = m_fps.ToString("0000.0");
		}
	}

	private void PlayerInputTest()
	{
		ShowLine.VRcontroller_pos = HandModel.transform.position;
		ShowLine.VRcontroller_rot = HandModel.transform.rotation;
		ShowLine.VRcontroller_dir = HandModel.transform.forward;
	}
}
