/*
 * Moves this object to a target in one of two ways and can put it back. onStart lerps toward a
 * fixed world position, then parents the object under the Sichou of the first glass rod held by
 * phy_velverio_037_S. onStart2 follows a Transform and, on arrival, takes that transform's parent,
 * local position and scale. Both clear IsShow, and ResetState restores the parent and local
 * position saved in Start.
 */
using UnityEngine;

public partial class mocadianhe037 : MonoBehaviour
{
    public bool IsShow = true;

    //是否可以移动
    public bool IsMove = false;
    public bool IsMove2 = false;

    //初始父物体
    private Transform startParent;
    //目标物体
    private Transform targetTrans;
    private void Start()
    {
        startParent = transform.parent;
        startLocalPos = transform.localPosition;
    }
    // Update is called once per frame
    void Update()
    {
        if (IsMove)
        {
            // Lerping by 10*deltaTime closes a fixed fraction of the remaining gap each frame; at
            // 60 fps that is about one sixth of the distance.
            transform.position = Vector3.Lerp(transform.position, targetPos, 10f * Time.deltaTime);
            // Vector3 == in Unity compares approximately, which lets the shrinking exponential
            // approach count as arrived.
            if (transform.position == targetPos)
            {
                IsMove = false;
                //开启电荷调整
                transform.SetParent(phy_velverio_037_S.instance.scriptsBoLiBang1.Sichou.transform);
            }
        }
        if (IsMove2)
        {
            // At 3*deltaTime and 60 fps, about 5 percent of the gap closes per frame, so this
            // approach is slower than the one above.
            transform.position = Vector3.Lerp(transform.position, targetTrans.position, 3f * Time.deltaTime);
            // The target may move, so its position is read fresh each frame; 0.01 is the arrival
            // distance.
            if (Vector3.Distance(transform.position, targetTrans.position) <= 0.01f)
            {
                transform.SetParent(targetTrans.transform.parent);
                transform.localPosition = targetTrans.localPosition;
                transform.localScale = targetTrans.localScale;
                IsMove2 = false;
            }

        }

    }

    /// <summary>
    /// 手柄射线照射
    /// </summary>
    /// <param name="pos">目标位置</param>
    public void onStart(Vector3 pos)
    {
        // SetParent(null) keeps the world position, so the motion starts from where the object
        // currently is.
        transform.SetParent(null);
        IsShow = false;
        targetPos = pos;
        IsMove = true;
    }

    /// <summary>
    /// 电极正碰
    /// </summary>
    /// <param name="trans"></param>
    public void onStart2(Transform trans)
    {
        transform.SetParent(null);
        IsShow = false;
        IsMove2 = true;
        targetTrans = trans;
    }
    /// <summary>
    /// 重置状态
    /// </summary>
    public void ResetState()
    {

        transform.SetParent(startParent);
        transform.localPosition = startLocalPos;
        IsShow = true;

        IsMove = false;
    }

}
