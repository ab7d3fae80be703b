/*
 * Generates spheres around this object's origin from the inspector's context menu, replacing any
 * it made before.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 微缩仿真实验室的小球生成
/// 作用：在大球半径外随机排列小球，前RedCount个为红色，其余为蓝色
/// </summary>
public class MiniText : MonoBehaviour
{
    public GameObject gmeSphere;
    public List<GameObject> ListSphere;
    public float count;
    public float BigR;
    public float SmallR;
    public Material matRed;
    public Material matBlue;
    public float RedCount;
    public float scale;

    void Start()
    {
    }

    /// <summary>
    /// 编辑器下生成小球
    /// </summary>
    [ContextMenu("CreateSphere")]
    public void CreateSphere()
    {
        for (int i = 0; i < ListSphere.Count; i++)
        {
            // Destroys the earlier spheres immediately, so regenerating in the editor leaves no
            // duplicates.
            DestroyImmediate(ListSphere[i].gameObject);
        }
        ListSphere.Clear();

        for (int i = 0; i < count; i++)
        {
            GameObject gmeNew = Instantiate(gmeSphere);
            gmeNew.transform.parent = transform;
            Vector3 vecRandom = Random.insideUnitSphere * BigR;
            // Pushes each random point outward by SmallR, so its distance from the center falls
            // between SmallR and SmallR + BigR; with SmallR 1, BigR 2 and a random point at length
            // 0.5, the sphere lands at 1.5.
            gmeNew.transform.localPosition = vecRandom.normalized * (SmallR + vecRandom.magnitude);
            gmeNew.transform.localScale = Vector3.one * scale;
            ListSphere.Add(gmeNew);

            if (i < RedCount)
            {
                gmeNew.GetComponent<MeshRenderer>().material = matRed;
            }
            else
            {
                gmeNew.GetComponent<MeshRenderer>().material = matBlue;
            }
        }
    }
}
