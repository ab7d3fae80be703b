/*
 * Scene-level UI setup. Awake finds the HeadCamera's CameraMain_S, stores it in a static field and
 * makes sure that object has a _JDUIHighLightMgr_S. Start lays a mask prefab over the Canvas and
 * adds a _JDUIButtonDown to every button in the active scene. Update hides the mask once both
 * camera flags are false, and in the Cabin scene it also hides the Canvas.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using HighlightingSystem;

public class _JDUIMgr_S : MonoBehaviour
{
    private GameObject gmeCanvas;
    private GameObject gmeCanvasPanelMask;

    /// <summary>
    /// Public and static, so any class can read it once Awake has run.
    /// </summary>
    public static CameraMain_S cameraMain_S;

    private void Awake()
    {
        // Throws if no object is named HeadCamera or if that object has no CameraMain_S.
        cameraMain_S = GameObject.Find("HeadCamera").GetComponent<CameraMain_S>();

        if (!cameraMain_S.GetComponent<_JDUIHighLightMgr_S>())
        {
            cameraMain_S.gameObject.AddComponent<_JDUIHighLightMgr_S>();
        }
    }

    private void Start()
    {
        gmeCanvas = GameObject.Find("Canvas");

        if (gmeCanvas != null)
        {
            gmeCanvasPanelMask = Instantiate(Resources.Load<GameObject>("Prefab/UIPrefab/ImgCanvasMask"), gmeCanvas.transform);
            gmeCanvasPanelMask.transform.parent = gmeCanvas.transform;
            gmeCanvasPanelMask.transform.localScale = Vector3.one;
            // Giving the mask the Canvas's size makes it cover the whole Canvas.
            gmeCanvasPanelMask.GetComponent<RectTransform>().sizeDelta = gmeCanvas.GetComponent<RectTransform>().sizeDelta;
        }

        Scene curScene = SceneManager.GetActiveScene();
        GameObject[] rootGameObjects = curScene.GetRootGameObjects();

        for (int i = 0; i < rootGameObjects.Length; i++)
        {
            // Passing true includes inactive objects, so buttons in hidden panels also get the
            // handler.
            Button[] buttons = rootGameObjects[i].GetComponentsInChildren<Button>(true);

            Highlighter[] gmeHighlighters = rootGameObjects[i].GetComponentsInChildren<Highlighter>(true);

            for (int j = 0; j < buttons.Length; j++)
            {
                buttons[j].gameObject.AddComponent<_JDUIButtonDown>();
            }
        }
    }

    private void Update()
    {
        // While either camera flag is set, the mask stays visible.
        if (cameraMain_S.isMengTaiQiing)
            return;

        if (cameraMain_S.isFirstUpdate)
            return;

        if (gmeCanvas == null)
            return;

        // This runs every frame after the flags clear, so the mask stays hidden from then on.
        gmeCanvasPanelMask.SetActive(false);

        if (UnityEngine.SceneManagement.SceneManager.GetActiveScene().name != "Project_1_2_5 Cabin")
            return;

        gmeCanvas.SetActive(false);
    }
}
