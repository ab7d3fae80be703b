/*
 * Keeps a Lab3D.TranslateControl entry in step with this object's settings and pins tagged parts
 * in place. Awake registers a new entry in Lab3D.tranCtrls, Refresh rewrites the entry found for
 * this gameObject, and RemoveTC drops it.
 */
using UnityEngine;
using System.Collections.Generic;

public partial class TCControler : MonoBehaviour
{
    public int tcType = 0;
    public bool isLocal = false;
    public bool isCheckMinMax = false;

    void Awake()
    {
        Lab3D.TranslateControl tc = new Lab3D.TranslateControl();
        tc.lineBegin = lineBegin;
        tc.lineEnd = lineEnd;
        tc.max = new Vector3(max.x, max.y, max.z);
        tc.isCheckMinMax = isCheckMinMax;
        tc.min = new Vector3(min.x, min.y, min.z);
        tc.rotate = tcRotate;
        tc.type = tcType;
        tc.isLocal = isLocal;
        tc.position = tcPosition;
        tc.gameObject = gameObject;
        Lab3D.tranCtrls.Add(tc);
    }

    public Vector3 localPosition;
    void Start()
    {
        localPosition = gameObject.transform.localPosition;
    }

    void Update()
    {
        if (gameObject.tag != "PartOfJBOperater")
        {
            return;
        }

        // On the Zujian_3D layer the position is recorded; on any other layer the last recorded
        // one is restored, so a PartOfJBOperater part only moves while on that layer.
        if (gameObject.layer == LayerMask.NameToLayer("Zujian_3D"))
        {
            localPosition = gameObject.transform.localPosition;
        }
        else
        {
            gameObject.transform.localPosition = localPosition;
        }
    }

    public void Refresh()
    {
        Lab3D.TranslateControl tc = Lab3D.FindTCByGameObject(gameObject);
        // If no entry exists for this object, nothing is updated.
        if (tc != null)
        {
            tc.lineBegin = lineBegin;
            tc.lineEnd = lineEnd;
            tc.isCheckMinMax = isCheckMinMax;
            tc.min = new Vector3(min.x, min.y, min.z);
            tc.max = new Vector3(max.x, max.y, max.z);
            tc.rotate = tcRotate;
            tc.type = tcType;
            tc.isLocal = isLocal;
            tc.position = tcPosition;
        }
    }

    public void RemoveTC()
    {
        int i = 0;
        for (; i < Lab3D.tranCtrls.Count; i++)
        {
            // Entries are matched by object name, so the first entry whose object has this name is
            // removed; with no match i ends equal to Count and nothing is removed.
            if (Lab3D.tranCtrls[i].gameObject.name == gameObject.name)
                break;
        }
        if (i < Lab3D.tranCtrls.Count)
            Lab3D.tranCtrls.Remove(Lab3D.tranCtrls[i]);
    }

}
