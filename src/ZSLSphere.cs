/*
 * Walks a ray through the "ShuiLi" layer hit by hit and tracks which objects it is inside. The
 * refractive index ZSL is the N of the first object still entered, or 1 when none is.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
///沿射线检测经过的透明物体，取得当前所在介质的折射率
/// </summary>
public class ZSLSphere : MonoBehaviour
{
    public List<GameObject> CollidObj;
    public float ZSL = 1;  
    private int nReflections;  
    private int CollidObjCountInt;
    private Vector3 RayStarPos;
    private Vector3 RayDirection;
    private Ray ray;
    private RaycastHit hit;
    private LayerMask mask;
    void Awake()
    {
        mask = 1 << LayerMask.NameToLayer("ShuiLi");    
    }
    public void HuanJinJianCe(Vector3 StarPos, Vector3 Direction)
    {
        RayStarPos = StarPos;
        RayDirection = Direction;
        CollidObj.Clear();
        // The loop bound grows by one for each matching hit, so casting goes on until a cast
        // misses or hits a collider whose name is not matched.
        nReflections = 1;
        CollidObjCountInt = 0;
        for (int i = 0; i < nReflections; i++)
        {
            ray = new Ray(RayStarPos, RayDirection);
            if (Physics.Raycast(ray, out hit, 1000, mask))
            {
                // Matching colliders are the listed names or any name beginning with "ZSL"; only
                // these advance the ray.
                if (hit.collider.name == "\0\0\0\0Glass_p" || hit.collider.name == "Glass_p" || hit.collider.name == "\0\0arafinate" || hit.collider.name == "stone"
                    || hit.collider.name == "ZheSheObj5" || hit.collider.name == "ZheSheObj6" || hit.collider.name == "ZheSheObj7" || hit.collider.name == "ZheSheObj8"
                    || hit.collider.name.Substring(0, 3) == "ZSL")
                {
                    int j;
                    GameObject gmerit=Lab3D.GetRootGameObjectFormChild(hit.collider.gameObject,1); 
                    if (CollidObj.Count == 0) {
                        CollidObj.Add(gmerit);
                        ZSL = gmerit.GetComponent<ZheSheLv_S>().N;
                    }
                    else
                    {
                        // Counts entries whose name differs from the hit root. For a list [A, B]
                        // and a hit on B the count is 1, not 2, so B counts as exited and is
                        // removed; a new name makes the count equal the list size and is added.
                        for (j = 0; j < CollidObj.Count; j++)
                        {
                            if (gmerit.name != CollidObj[j].name)
                            {
                                CollidObjCountInt++;
                            }
                        }
                        if (CollidObjCountInt != CollidObj.Count)   //新的父物体已在List里，说明射线离开该物体
                        {
                            CollidObj.Remove(gmerit);
                            CollidObjCountInt = 0;
                        }
                        else
                        {
                            CollidObjCountInt = 0;
                            CollidObj.Add(gmerit);
                        }
                        if (CollidObj.Count != 0)
                        {
                            ZSL = CollidObj[0].GetComponent<ZheSheLv_S>().N;
                        }
                        else
                        {
                            ZSL = 1;
                        }
                    }
                    // The next cast starts 0.001 past the hit point along the same direction, so
                    // it does not hit the same surface again.
                    RayStarPos = ray.GetPoint(Vector3.Distance(RayStarPos, hit.point) + 0.001f);
                    nReflections++;
                }
            }
        }
        // Gives 1 when the first cast misses or the ray has left every object it entered.
        if (CollidObj.Count == 0)
        {
            ZSL = 1;
        }
    }
}
