/*
 * Lets a VR trigger drag this object by a separate follow cube while CameraMain_S.IsChange is
 * true, and hands this object's position to the cube's TCControler on mouse release otherwise.
 * Start finds the Title child and either creates the cube or puts it on the title. Update shows
 * the cube the first time it runs in that mode. It starts following when the trigger is pressed on
 * the cube and stops on release, snapping the cube back to the title. DeleY, written in Update and
 * RefreshPos, keeps the title rather than this object's pivot on the cube.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class TBVRMoveCtrl : MonoBehaviour
{
    public GameObject CubeFollow;//移动跟随Cube
    public Transform _PanelTitle;//物体TitlePanel

    private bool TBFollow = false;
    /// <summary>
    /// Height of the Title child above this object. Example: title y=2.5, object y=1.0 gives 1.5,
    /// so a cube at y=3 puts the object at 1.5.
    /// </summary>
    private float DeleY = 0;

    // Start is called before the first frame update
    void Start()
    {
        _PanelTitle = transform.Find("Title");
        if (CubeFollow == null)
        {
            // The early return skips placing a newly created cube on the title here.
            CubeFollow = CreateFollowCube();
            return;
        }
        CubeFollow.transform.position = _PanelTitle.position;  //赋值为_panelTitle的位置
    }

    // Update is called once per frame
    void Update()
    {
        if (CameraMain_S.IsChange)
        {
            DeleY = _PanelTitle.transform.position.y - transform.position.y; //记录下与title的差

            if (!CubeFollow.activeSelf)
            {
                CubeFollow.SetActive(true);
                Lab3D.UpdatePlayerAndPlayerControl();
                // This branch runs again only if the cube has been deactivated, since it is now
                // active.
                StartCoroutine("RefreshPos");
            }

            if (ShowLine.TriggerPressedThisFrame)
            {
                if (ShowLine.UseObj != null)
                {
                    if (ShowLine.UseObj.name == CubeFollow.name)
                    {
                        // The pressed object is matched to the cube by name only.
                        TBFollow = true;
                    }
                }
            }

            if (ShowLine.TriggerReleasedThisFrame)
            {
                TBFollow = false;
                // Putting the cube back on the title makes the next grab start from where the
                // title now is.
                CubeFollow.transform.position = _PanelTitle.position;
            }

            if (Lab3D.mouseState == 0)
            {
                CubeFollow.layer = 0;
            }
        }
        else
        {
            if (Input.GetMouseButtonUp(0))
            {
                CubeFollow.transform.GetComponent<TCControler>().localPosition = transform.position;
            }
        }

        if (TBFollow)
        {
            transform.position = CubeFollow.transform.position - new Vector3(0, DeleY, 0);
        }
    }

    /// <summary>
    /// 创建一个跟踪坐标点
    /// </summary>
    /// <returns></returns>
    GameObject CreateFollowCube()
    {
        GameObject t_cube = Instantiate(Resources.Load<GameObject>("CubeFollow"));
        // The cube is sized to the title's rect times 0.0035 and made nearly flat. For example, a
        // 200 by 50 rect gives 0.7 by 0.175.
        t_cube.transform.localScale = new Vector3(_PanelTitle.GetComponent<RectTransform>().rect.width * 0.0035f, _PanelTitle.GetComponent<RectTransform>().rect.height * 0.0035f, 0.0000001f);
        return t_cube;
    }

    IEnumerator RefreshPos()     //tb赋值调整
    {
        // The offset and cube position are taken 0.1 s after activation, not in the same frame.
        yield return new WaitForSeconds(0.1f);
        DeleY = _PanelTitle.transform.position.y - transform.position.y; //被控制的开始，记录下与title的差
        CubeFollow.transform.position = _PanelTitle.position; //抬起调整
    }


}
