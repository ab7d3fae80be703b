/*
 * Each frame this script clears the drag layer from the dragged object once the mouse is idle, and
 * syncs that object with a control panel while CameraMain_S reports a VR switch. On the first VR
 * frame the object jumps to the panel and is activated. After that the panel follows the object,
 * and the panel's active state decides whether the object is shown. Leaving VR hides the object
 * and clears isVR, so the next VR entry repeats the placement. Mouse down and up set the
 * panel-control flags in Lab3D.
 */
using UnityEngine;
using UnityEngine.EventSystems;


public class imageDrag : MonoBehaviour{
    public GameObject CubeFollow;   //被拖动的物体
    public GameObject gmeImage;     //在VR中控制面板的拖动物体
    private bool isVR=false; //是否已经开启了VR

    private void Update()
    {
        //鼠标松开时，拖动物体的layer恢复为Default
        if (Lab3D.mouseState == (int)Lab3D.MOUSE_STATE.IDLE && CubeFollow.layer == (int)Lab3D.LAYER_OBJ.DragCube)
        {
            CubeFollow.layer = (int)Lab3D.LAYER_OBJ.Default;
        }

        if (CameraMain_S.IsChange && CameraMain_S.IsVR)
        {
            //第一次切为VR场景，物体移到面板位置并激活
            if (!isVR)
            {
                // The object is moved to the panel only on this first frame; on every later frame
                // the panel is moved to the object instead.
                CubeFollow.transform.position = gmeImage.transform.position;
                CubeFollow.SetActive(true);
                Lab3D.UpdatePlayerAndPlayerControl();
                isVR = true;
            }

            //面板位置随着物体位置发生改变
            gmeImage.transform.position = CubeFollow.transform.position;

            if (gmeImage.activeSelf)
            {
                if (!CubeFollow.activeSelf)
                {
                    CubeFollow.SetActive(true);
                    // Each time the dragged object is re-enabled, Lab3D is asked to refresh its
                    // player and control references.
                    Lab3D.UpdatePlayerAndPlayerControl();
                }
            }
            else
            {
                CubeFollow.SetActive(false);
            }
        }
        else
        {//非VR界面
            isVR = false;
            if (CubeFollow.activeSelf) CubeFollow.SetActive(false);
        }
    }

    //拖动物体
    public void OnMouseDown()
    {
        Lab3D.gmePanelControlDown = gmeImage;
        Lab3D.isPanelControlDown = true;
        // OnMouseUp clears only isPanelControlDown, so gmePanelControlDown and isMouseCtrlButton
        // keep the values set here.
        Lab3D.isMouseCtrlButton = true;
    
    }

    public void OnMouseUp()
    {
        Lab3D.isPanelControlDown = false;
    }
}
