/*
 * Sets up this scene. It enables input on the event object, records the scene's name and title in
 * Lab3D, and removes any leftover Canvas_PY. It also sets a mid-grey background of 80/255, about
 * 0.31 per channel, and the initial camera placement and look-at point.
 */
using UnityEngine;

public class phy_velverio_000_S : MonoBehaviour {

    public GameObject _canvas_tongbu, _event;
    GameObject gmeCanvas;

    public Camera cam;
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    void Awake()
    {
        // Enabled in Awake, ahead of any Start method in the scene.
        _event.GetComponent<UnityEngine.EventSystems.StandaloneInputModule>().enabled = true;
    }
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	
    void Start()
    {
        // These static values are written on each entry to this scene, replacing any earlier
        // values.
        Lab3D.currentSceneName = "phy_velverio_000_S";
        Lab3D.currentSceneTitleName = "同步";
        Lab3D.titleNamePY = "";
        Lab3D.currentSceneNotesName = "";
        if(GameObject.Find("Canvas_PY") != null)
        {
            gmeCanvas = GameObject.Find("Canvas_PY");
            Destroy(gmeCanvas);
        }

        //背景色
        Lab3D.labScene.backGroundColor1 = new Color(80f / 255f, 80f / 255f, 80f / 255f);
        //初始摄像机位置
        Lab3D.labScene.initCameraPosition1 = new Vector3(0, 1.2f, -3f);
        //初始摄像机位置摄像机目标点
        Lab3D.labScene.initLookAtPosition1 = new Vector3(0, 0.1f, 0f); 
    }
}
