/*
 * Casts a ray along this object's forward axis against two layers and picks a path by the exact
 * name of the collider it hits: ZheSheLine, FanSheLine, or stretching the current beam segment to
 * the hit point, or to 1000 units when nothing is hit. RayDetection resets the shared counters,
 * does the first cast, then records each counter's highest value in its *End field and destroys
 * everything indexed above the counts reached this time. FatherChangedRay repeats the same name
 * dispatch on the shared ray, hit and Mask fields without resetting or cleaning up, so those
 * fields must already be set by RayDetection.
 */
using System;
using UnityEngine;

public partial class _GuangXian_S : MonoBehaviour
{
    /// <summary>
    /// Unlike the first cast, the refraction branch here starts ZheSheLine from Hit_Point rather
    /// than from this object's position, and no arrow or material colour is updated.
    /// </summary>
    protected void FatherChangedRay()
    {
        if (Physics.Raycast(ray, out hit, 1000, Mask))//射线能打到物体
        {
            string hitName = hit.collider.name;
            // Names are compared exactly and ordinally, so any collider whose name merely starts
            // with "Mis" also takes this branch.
            if (hitName == "XianXinFaShe"
                || hitName == "JinShiLianXiRay"
                || hitName == "XinXianRays"
                || hitName == "ShuJuXinXi"
                || hitName == "XiGouXinXi"
                || hitName == "CiTouRay"
                || hitName == "HuanJingJianCeRay"
                || hitName == "FanSheRay"
                || hitName == "ZheSheRay"
                || hitName.StartsWith("Mis", StringComparison.Ordinal))
            {
                ZheSheLine(Hit_Point);
            }
            else if (hitName == "MyRay"
                || hitName == "ZhuLiRay"
                || hitName == "FenZiXi")
            {
                FanSheLine();
            }
            else
            {
                // The segment's local z scale becomes its length, e.g. an origin at (0,0,0) and a
                // hit at (0,0,3) give localScale (scale, scale, 3).
                length = Vector3.Distance(JiGuangClone[JiGuangNumber].transform.position, hit.point);//当前射线长度
                JiGuangClone[JiGuangNumber].transform.localScale = new Vector3(scale, scale, length);
            }
        }
        else
        {
            // With no hit, the beam is drawn at the full 1000-unit cast distance.
            JiGuangClone[JiGuangNumber].transform.localScale = new Vector3(scale, scale, 1000);
        }
    }

    public void RayDetection()
    {
        ray = new Ray(gameObject.transform.position, gameObject.transform.forward);
        // Only colliders on these two layers can stop the ray; everything else is passed through.
        Mask = (1 << LayerMask.NameToLayer("MisGX")) | (1 << LayerMask.NameToLayer("FZX"));
        // Counters restart at zero so the beam chain is rebuilt from segment 0 on every call.
        JiGuangNumber = 0;
        YCXNumber = 0;
        FZXNumber = 0;
        HJPointNum = 0;
        FSJiGuangNum = 0;
        GuangXianTMD = 1;

        //光线在这里发射
        if (Physics.Raycast(ray, out hit, 1000, Mask))//射线能打到物体
        {
            string hitName = hit.collider.name;
            if (hitName == "XianXinFaShe"
                || hitName == "JinShiLianXiRay"
                || hitName == "XinXianRays"
                || hitName == "ShuJuXinXi"
                || hitName == "XiGouXinXi"
                || hitName == "CiTouRay"
                || hitName == "HuanJingJianCeRay"
                || hitName == "FanSheRay"
                || hitName == "ZheSheRay"
                || hitName.StartsWith("Mis", StringComparison.Ordinal))
            {
                // N_Pie is read from the current environment point's ZSLSphere after HuanJinJianCe
                // runs, so it holds its value before ZheSheLine uses it.
                HuanJingPoint[HJPointNum].GetComponent<ZSLSphere>().HuanJinJianCe(HuanJingPoint[HJPointNum].transform.position, HuanJingPoint[HJPointNum].transform.right);
                N_Pie = HuanJingPoint[HJPointNum].GetComponent<ZSLSphere>().ZSL;
                if (IsAnHe)
                {
                    gameObject.GetComponent<MeshRenderer>().material.color = new Color(0, 0, 0, 1);
                }
                ZheSheLine(gameObject.transform.position);
            }
            else if (hitName == "MyRay"
                || hitName == "ZhuLiRay"
                || hitName == "FenZiXi")
            {
                if (IsAnHe)
                {
                    gameObject.GetComponent<MeshRenderer>().material.color = new Color(0, 0, 0, 1);
                }
                FanSheLine();
            }
            else
            {
                length = Vector3.Distance(JiGuangClone[JiGuangNumber].transform.position, hit.point);//当前射线长度
                JiGuangClone[JiGuangNumber].transform.localScale = new Vector3(scale, scale, length);
                if (JTBool)
                {
                    if (!JianTou[JiGuangNumber].activeSelf)
                    {
                        JianTou[JiGuangNumber].SetActive(true);
                    }
                    // Short beams get the arrow a quarter of the way along; longer ones place it
                    // 0.1 before the hit, e.g. length 2 puts it at 1.9 and length 0.08 puts it at
                    // 0.02.
                    if (length < 0.1f)
                    {
                        JianTou[JiGuangNumber].transform.position = ray.GetPoint(length / 4);
                    }
                    else
                    {
                        JianTou[JiGuangNumber].transform.position = ray.GetPoint(length - 0.1f);
                    }
                    // Arrow size scales with length but is clamped: length 0.25 gives 0.01, length
                    // 1 gives 0.04 clamped to 0.016, and length 0.1 gives 0.004 raised to 0.006.
                    float arrowSize = Mathf.Clamp(length / 25, 0.006f, 0.016f);
                    JianTou[JiGuangNumber].transform.localScale = new Vector3(arrowSize, arrowSize, arrowSize);
                    JianTou[JiGuangNumber].transform.LookAt(hit.point);
                    JianTou[JiGuangNumber].GetComponent<MeshRenderer>().material.SetColor("_Color", JTColor);
                }
                if (IsAnHe)
                {
                    gameObject.GetComponent<MeshRenderer>().material.color = new Color(0, 0, 0, 0);
                }
            }
        }
        else
        {
            JianTou[0].SetActive(false);
            JiGuangClone[JiGuangNumber].transform.localScale = new Vector3(scale, scale, 1000);
            if (IsAnHe)
            {
                gameObject.GetComponent<MeshRenderer>().material.color = new Color(0, 0, 0, 0);
            }
        }

        // The *End fields keep the largest count seen across calls, so the loops below can destroy
        // objects created by an earlier, longer beam.
        if (JiGuangNumberEnd < JiGuangNumber)
        {
            JiGuangNumberEnd = JiGuangNumber;
        }
        if (YCXNumberEnd < YCXNumber)
        {
            YCXNumberEnd = YCXNumber;
        }
        if (FZXNumberEnd < FZXNumber)
        {
            FZXNumberEnd = FZXNumber;
        }
        if (HJPointNumEnd < HJPointNum)
        {
            HJPointNumEnd = HJPointNum;
        }
        if (FSJiGuangend < FSJiGuangNum)
        {
            FSJiGuangend = FSJiGuangNum;
        }

        // Index 0 through JiGuangNumber survive; with End 5 and Number 2, indices 5, 4 and 3 are
        // destroyed.
        for (int x = JiGuangNumberEnd; x > JiGuangNumber; x--)
        {
            Destroy(JiGuangClone[x]);//连带脚本一起删除
        }
        if (JTBool)
        {
            for (int x = JiGuangNumberEnd; x > JiGuangNumber; x--)
            {
                Destroy(JianTou[x]);
            }
        }
        else
        {
            // With arrows turned off, the first arrow is only hidden and every higher one is
            // destroyed.
            JianTou[0].SetActive(false);
            for (int x = JiGuangNumberEnd; x > 0; x--)
            {
                Destroy(JianTou[x]);
            }
        }

        if (YCXInt != -1)
        {
            for (int x = YCXNumberEnd; x > 0; x--)
            {
                // Once YCXNumber reaches YCXInt, the entry at index YCXInt is kept; with YCXInt 2,
                // YCXNumber 3 and End 4, indices 4, 3 and 1 are destroyed.
                if (YCXNumber < YCXInt || x != YCXInt)
                {
                    Destroy(JiGuangFanXiang[x]);//连带脚本一起删除
                }
            }
            if (!LaZhu_Bool)
            {
                // Clears every recorded hit name from index End-1 down to 0.
                for (int x = JiGuangNumberEnd - 1; x > -1; x--)
                {
                    print(2);
                    LaZhu_HitName[x] = "";
                }
            }
        }
        else
        {
            for (int x = YCXNumberEnd; x > YCXNumber; x--)
            {
                Destroy(JiGuangFanXiang[x]);//连带脚本一起删除
            }
            if (LaZhu_Bool)
            {
                // Only names at or above the current segment count are cleared, keeping those of
                // segments still in use.
                for (int x = JiGuangNumberEnd - 1; x > JiGuangNumber - 1; x--)
                {
                    LaZhu_HitName[x] = "";
                }
            }
        }

        if (FZXBool)
        {
            // With FZXBool set, normal lines up to FZXNumber stay; otherwise every line above
            // index 0 is destroyed.
            for (int x = FZXNumberEnd; x > FZXNumber; x--)
            {
                Destroy(NormalLine[x]);//连带脚本一起删除
            }
        }
        else
        {
            for (int x = FZXNumberEnd; x > 0; x--)
            {
                Destroy(NormalLine[x]);//连带脚本一起删除
            }
        }

        // The two angle lines and two text labels follow the same rule as the normal lines, using
        // the same FZX counters.
        if (AngBool)
        {
            for (int x = FZXNumberEnd; x > FZXNumber; x--)
            {
                Destroy(AngleLine_R[x]);
            }
            for (int x = FZXNumberEnd; x > FZXNumber; x--)
            {
                Destroy(AngleLine_F[x]);
            }
            for (int x = FZXNumberEnd; x > FZXNumber; x--)
            {
                Destroy(R_Text[x]);
            }
            for (int x = FZXNumberEnd; x > FZXNumber; x--)
            {
                Destroy(F_Text[x]);
            }
        }
        else
        {
            for (int x = FZXNumberEnd; x > 0; x--)
            {
                Destroy(AngleLine_R[x]);
            }
            for (int x = FZXNumberEnd; x > 0; x--)
            {
                Destroy(AngleLine_F[x]);
            }
            for (int x = FZXNumberEnd; x > 0; x--)
            {
                Destroy(R_Text[x]);
            }
            for (int x = FZXNumberEnd; x > 0; x--)
            {
                Destroy(F_Text[x]);
            }
        }

        for (int x = HJPointNumEnd; x > HJPointNum; x--)
        {
            Destroy(HuanJingPoint[x]);//连带脚本一起删除
        }
        // FanSheObj and NewObj share one counter, so their entries are destroyed in pairs by
        // index.
        for (int x = FSJiGuangend; x > FSJiGuangNum; x--)
        {
            Destroy(FanSheObj[x]);//连带脚本一起删除
            Destroy(NewObj[x]);
        }
    }
}
