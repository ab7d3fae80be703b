/*
 * Toggles one shared marker image, BiaoImage, onto this object. The static fields are shared by
 * every instance. A second click while the marker is shown at this spot hides it and sets clearInt
 * to -1. Otherwise the marker moves here, clearInt becomes the parent's row index, and the marker
 * appears at the end of the frame.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class phy_velverio_090_ShadowImage : MonoBehaviour
{
    /// <summary>
    /// Reset on each show and made true 0.3 s later by SetActive.
    /// </summary>
    public static bool canSetFalse = false;
    public static Transform biaoImageTra;//标记物图片

    // Start is called before the first frame update
    void Start()
    {
        canSetFalse = false;
        if (GameObject.Find("BiaoImage") != null)
        {
            biaoImageTra = GameObject.Find("BiaoImage").transform;
        }
    }

    // Update is called once per frame
    void Update()
    {
        if(biaoImageTra==null)
            biaoImageTra = GameObject.Find("BiaoImage").transform;
    }

    #region 显示三画幅图形
    public void BiaoShowImage()
    {
        // The same-position test tells a repeat click on this item apart from a click on another
        // one.
        if (biaoImageTra.gameObject.activeSelf && biaoImageTra.position == this.transform.position)
        {
            biaoImageTra.gameObject.SetActive(false);
            phy_velverio_090.instance.clearInt = -1;//显示3d模型
        }
        else
        {
            canSetFalse = false;
            StartCoroutine("SetActive");
            biaoImageTra.position = this.transform.position;
            phy_velverio_090.instance.clearInt = int.Parse(transform.parent.name);
        }
    }
    IEnumerator SetActive()
    {
        // The marker is shown only after the current frame ends, once the move has taken effect.
        yield return new WaitForEndOfFrame();
        biaoImageTra.gameObject.SetActive(true);
        yield return new WaitForSeconds(0.3f);
        canSetFalse = true;
    }
    #endregion
}
