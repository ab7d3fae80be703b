/*
 * Drives Unity EventSystem UI interaction from a VR controller ray using static state on ShowLine.
 * Process, when called, skips everything while UseObj or Droping is set, finds the "VRUI" hit
 * marker if needed, raycasts UI, passes the reused PointerEventData and hit list to each watcher,
 * then updates IsVRUI, UIPoint, UIHitObj and the marker's visibility.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;

/// <summary>
/// 给场景中的UI添加VR的交互
/// </summary>
public class VRPointer : MonoBehaviour
{

    PointerEventData m_pointerData = null;        //Pointer数据

    /// <summary>
    /// 获取事件系统
    /// </summary>
    EventSystem m_eventSystem
    {
        // Looks the component up on every access, so the EventSystem must sit on this same
        // GameObject.
        [MethodImpl(MethodImplOptions.NoInlining)]
        get { return GetComponent<EventSystem>(); }
    }

    /// <summary>
    /// 处理
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void Process()
    {
        // Both early exits leave IsVRUI, UIPoint and the marker exactly as the previous call set
        // them.
        if (ShowLine.UseObj)
            return;
        if (ShowLine.Droping)
            return;
        //开启射线在UI接触点的标记
        if (ShowLine.IsShowUIPoint && ShowLine.UIHit_Sign == null)
        {
            //获取场景中的游戏对象
            GameObject[] objs = SceneManager.GetActiveScene().GetRootGameObjects();
            //遍历对象
            for (int i = 0; i < objs.Length; i++)
            {
                //获取UI
                Transform[] trans = objs[i].GetComponentsInChildren<Transform>(true);
                //遍历UI
                for (int j = 0; j < trans.Length; j++)
                {
                    // The search includes inactive objects and repeats on every call until a match
                    // is found; if several objects share the name, the last one visited is kept.
                    if (trans[j].name == "VRUI")
                        ShowLine.UIHit_Sign = trans[j].gameObject;
                }
            }
        }
        // Created once and reused, so state the watchers store on it carries over between calls.
        if (m_pointerData == null)
            m_pointerData = new PointerEventData(m_eventSystem);
        var list = RaycastAll(ref m_pointerData);
        var watchers = m_watchers;
        //遍历监听的事件
        for (int l = 0; l < watchers.Length; l++)
        {
            // Watchers run in array order and also get empty hit lists, before the early return
            // below.
            watchers[l].Process(m_pointerData, list);
        }
        // 无射线接触UI
        if (list.Count == 0)
        {
            if (!ShowLine.UseObj)
                ShowLine.IsVRUI = false;
            //隐藏标注点
            if (ShowLine.UIHit_Sign != null)
                ShowLine.UIHit_Sign.SetActive(false);
            return;
        }
        //判断射线是否打到RectTransform组件
        if (!ShowLine.UseObj)
            ShowLine.IsVRUI = true;
        // 更新目标标记点
        ShowLine.UIPoint = m_pointerData.pointerCurrentRaycast.worldPosition;
        ShowLine.UIHitObj = m_pointerData.pointerCurrentRaycast.gameObject;
        if (ShowLine.IsShowUIPoint)
        {
            if (ShowLine.UIHit_Sign == null)
                return;
            // A NaN position means no usable point, so the marker is hidden instead of moved.
            if (float.IsNaN(ShowLine.UIPoint.x))
            {
                ShowLine.UIHit_Sign.SetActive(false);
                return;
            }
            ShowLine.UIHit_Sign.SetActive(true);
            ShowLine.UIHit_Sign.transform.position = ShowLine.UIPoint;
        }
        else if (ShowLine.UIHit_Sign != null && ShowLine.UIHit_Sign.activeSelf)
        {
            ShowLine.UIHit_Sign.SetActive(false);
        }
    }

    /// <summary>
    /// Raycast出射针
    /// </summary>
    /// <param name="pointData"></param>
    /// <returns></returns>
    [MethodImpl(MethodImplOptions.NoInlining)]
    List<RaycastResult> RaycastAll(ref PointerEventData pointData)
    {

        // Replaces the previous result, handing the raycasters the controller's origin and
        // direction in worldPosition and worldNormal.
        pointData.pointerCurrentRaycast = new RaycastResult
        {
            worldPosition = ShowLine.RayOrigin.transform.position,
            worldNormal = ShowLine.VRcontroller_dir
        };

        // A new list per call; EventSystem.RaycastAll fills it from every raycaster and sorts it.
        List<RaycastResult> raycastResults = new List<RaycastResult>();
        m_eventSystem.RaycastAll(pointData, raycastResults);
        return raycastResults;
    }

    /// <summary>
    /// 获取当前选中的GameObject
    /// </summary>
    /// <returns></returns>
    [MethodImpl(MethodImplOptions.NoInlining)]
    GameObject GetSelectedObject()
    {
        return m_eventSystem.currentSelectedGameObject;
    }

    /// <summary>
    /// 设置选中其他的GameObject
    /// </summary>
    /// <param name="obj"></param>
    [MethodImpl(MethodImplOptions.NoInlining)]
    void NewObjectSelected(GameObject obj)
    {
        m_eventSystem.SetSelectedGameObject(obj);
    }

    /// <summary>
    /// 监听事件
    /// </summary>
    IWatcher[] m_watchers
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get
        {
            // The watcher set is built lazily once; the selection watcher gets the two delegates
            // so it reads and changes selection through this object's EventSystem.
            if (__watchers == null)
            {
                //将事件保存到一个数组中，来监听这些事件
                __watchers = new IWatcher[]
                {
                    new UI_EnterExit(),//触发进入和离开的事件
                                            //激活失活事件
                    new UI_SelectDeslect(GetSelectedObject, NewObjectSelected),
                    new UI_DownUpClick(),
                    new UI_Drag(),
                    new UI_Scroll()
                };
            }
            return __watchers;
        }
    }
    private IWatcher[] __watchers;

    ///交互事件接口
    /// <summary>
    /// VR的事件系统
    /// </summary>
    public interface IWatcher
    {
        /// <summary>
        /// 该方法用来触发事件
        /// </summary>
        /// <param name="pointData">射线点的信息</param>
        /// <param name="raycastResults">射线方向</param>
        void Process(PointerEventData pointData, List<RaycastResult> raycastResults);
    }
}
