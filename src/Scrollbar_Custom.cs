/*
 * Moves a scrollbar by one step for each Left or Right arrow press, clamped to 0..1. The step and
 * the current value are static, so all instances share them.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 滚动条自定义
/// </summary>
public class Scrollbar_Custom : MonoBehaviour {

    /// <summary>
    /// 改变速度
    /// </summary>
    public static float changeSpeed;
    /// <summary>
    /// 滚动条值
    /// </summary>
    public static float sbVal;

    /// <summary>
    /// 滚动条
    /// </summary>
    Scrollbar scb;
    /// <summary>
    /// 孩子数量
    /// </summary>
    float childCounts;
    /// <summary>
    /// 开始主体
    /// </summary>
    void Start()
    {
        childCounts = transform.parent.GetChild(0).GetChild(0).childCount;
        // The step is 8 divided by the number of items under the parent's first grandchild. For
        // example, 16 items give a step of 0.5.
        changeSpeed = 8.0f / childCounts;
        scb = transform.GetComponent<Scrollbar>();
        // sbVal is read only here, so after a mouse drag the next key press continues from the
        // stored value.
        sbVal = scb.value;
    }

    /// <summary>
    /// 更新主体
    /// </summary>
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.LeftArrow))
        {
            sbVal -= changeSpeed;
            if (sbVal < 0)
            {
                sbVal = 0;
            }
            scb.value = sbVal;
        }
        else if(Input.GetKeyDown(KeyCode.RightArrow))
        {
            sbVal += changeSpeed;
            if(sbVal>1)
            {
                sbVal = 1;
            }
            scb.value = sbVal;
        }
    }
}
