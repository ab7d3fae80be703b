/*
 * Shows the pause prompt and the stop image in response to playback events. Each frame it rewrites
 * the VRXPauseBase text: a headset prompt in VR mode, or a prompt to point the controller at the
 * button otherwise. On PlayFinished it shows the Stop child of GameRoot and sets the modal level
 * to 1. On TaskPreloadFinish it hides that child and sets the level back to 0.
 */
using Baidu.VR;
using Baidu.VR.LitJson;
using UnityEngine;

public class BaiDu_SellaViaListener : MonoBehaviour
{
    private GameObject StopImage;
    private VRXPauseBase vrxPause;
 
    private void Start()
    {
        // Needs a VRXPauseBase on the same GameObject; without one, Update throws on every frame.
        vrxPause = GetComponent<VRXPauseBase>();
    }

    private void Update()
    {
        if (CameraMain_S.IsVR)
        {
            vrxPause.Text = "请佩戴VR眼镜以视觉模式体验，或点击“视觉体验”按钮继续体验";
        }
        else
        {
            vrxPause.Text = "请将手柄指向“视觉体验”按钮继续体验";
        }
    }

    private void OnActionNotify(VRXNotify notify, uint taskid)
    {
        switch (notify)
        {
            case VRXNotify.PlayProcessing:
                if (Time.timeScale > 0)
                {
                    VRXExecParam PlayState = Singleton2<VRX>.Instance.ExecParam;
                }
                break;
            case VRXNotify.PlayFinished:
                StopImage = Lab3D.GetChildGameObjectByName(GameObject.Find("GameRoot"), "Stop");
                StopImage.SetActive(true);
                Lab3D.iShowModalLevel = 1;
                break;
            case VRXNotify.TaskPreloadFinish:
                StopImage = Lab3D.GetChildGameObjectByName(GameObject.Find("GameRoot"), "Stop");
                StopImage.SetActive(false);
                Lab3D.iShowModalLevel = 0;
                break;
        }
    }
}
