using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;
using System.Linq;

public class VR_Hight : MonoBehaviour
{
    /// <summary>
    /// 0 highlights while ShowLine.ObjInSelecting is this object, 1 while ShowLine.NormalTr is this
    /// object, and 2 while anything is selected or IsVRUI is set. Any other value highlights when
    /// IsVRUI is set, when ShotObj is named "Renbi", or when a UseObj is set and either has a
    /// VRGameObject or lacks a TCControler.
    /// </summary>
    public int StateObj;
    public Color LightColor;
    private Material highlightMat;

    /// <summary>
    /// Starts at 0, so the first CloseHight does nothing and the first OpenHight adds the
    /// material.
    /// </summary>
    private int AddOrRemove = 0;  //Add=1,Remove=0;
    void Start()
    {
        highlightMat = Resources.Load("zdgj", typeof(Material)) as Material;
    }
    void Update()
    {
        if (StateObj == 0)
        {
            if (ShowLine.ObjInSelecting == this.gameObject)
            {
                OpenHight();
                return;
            }
            else
            {
                CloseHight();
                return;
            }
        }
        else if (StateObj == 1)
        {
            if (ShowLine.NormalTr != this.gameObject)
            {
                CloseHight();
            }
            else
            {
                OpenHight();
            }
        }
        else if (StateObj == 2)
        {
            if (ShowLine.ObjInSelecting != null)
            {
                OpenHight();
            }
            else if (ShowLine.IsVRUI)
            {
                OpenHight();
            }
            else
            {
                CloseHight();
            }
        }
        else
        {
            if (ShowLine.IsVRUI)
            {
                OpenHight();
            }
            else if (ShowLine.ShotObj != null && ShowLine.ShotObj.name == "Renbi")
            {
                OpenHight();
            }
            else if (ShowLine.UseObj != null)
            {
                // A VRGameObject is checked first, so it turns the highlight on even if the object
                // also has a TCControler.
                if (ShowLine.UseObj.GetComponent<VRGameObject>() != null)
                {
                    OpenHight();
                }
                else if (ShowLine.UseObj.GetComponent<TCControler>() == null)
                {
                    OpenHight();
                }
                else
                {
                    CloseHight();
                }
            }
            else
            {
                CloseHight();
            }
        }
    }
    /// <summary>
    /// Appends the highlight material to the material array of this object's renderers and its
    /// active children's renderers, and removes it again. Update uses StateObj to choose which
    /// ShowLine state turns the highlight on. AddOrRemove means only the first call of each kind
    /// changes anything, so calling either method every frame adds or removes the material at most
    /// once.
    /// </summary>
    public void OpenHight()
    {
        if (AddOrRemove != 0)
        {
            return;
        }
        AddOrRemove = 1;
        // With no argument, GetComponentsInChildren includes renderers on this object but skips
        // inactive children.
        Renderer[] renders = GetComponentsInChildren<Renderer>();
        for (int i = 0; i < renders.Length; i++)
        {
            Renderer render = renders[i];
            if (!render)
            {
                continue;
            }
            // Using sharedMaterials adds the same highlight asset to each renderer without
            // creating a separate material copy for each one.
            List<Material> mats = new List<Material>(render.sharedMaterials);
            mats.Add(highlightMat);
            render.sharedMaterials = mats.ToArray();
        }
    }
    public void CloseHight()
    {
        if (AddOrRemove != 1)
        {
            return;
        }
        AddOrRemove = 0;
        Renderer[] renders = GetComponentsInChildren<Renderer>();
        for (int i = 0; i < renders.Length; i++)
        {
            Renderer render = renders[i];
            if (!render)
            {
                continue;
            }
            List<Material> mats = new List<Material>(render.sharedMaterials);
            // The last slot is taken to be the highlight that OpenHight added, so [A, highlight]
            // becomes [A]. A renderer with only one material is left as it is, so its base
            // material is never stripped.
            if (mats.Count > 1)
            {
                mats.RemoveAt(mats.Count - 1);
            }
            else
            {
                continue;
            }
            render.sharedMaterials = mats.ToArray();
        }
    }
}
