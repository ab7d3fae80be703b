/*
 * Each frame places gmeText1 at the screen point of gmeWeizhi1, as seen by the main camera, with z
 * set to zero.
 */
using UnityEngine;

public class _flowGameObject : MonoBehaviour
{

    public GameObject gmeText1;
    public GameObject gmeWeizhi1;

    // Update is called once per frame
    void Update()
    {
        #region 跟随显示提示
        Vector3 pp = Camera.main.WorldToScreenPoint(gmeWeizhi1.transform.position);
        gmeText1.transform.position = new Vector3(pp.x, pp.y, 0);
        #endregion
    }
}
