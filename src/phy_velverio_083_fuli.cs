/*
 * Treats this object's trigger volume as a water tank. Objects entering it are added to the shared
 * Lab3D.labObjs list, which Start clears. Each physics step then sets their drag and pushes them
 * up according to their mass and their depth below the surface that GetWaterPostion gives. After
 * that force pass, isUnderWater drops at most one listed object whose x has moved past zero.
 */
using System.Collections.Generic;
using System.Runtime;
using System.Runtime.CompilerServices;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Valve.VR;

public class phy_velverio_083_fuli : MonoBehaviour
{
    private bool isFirstChange;

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void Start()
    {
        Lab3D.labObjs.Clear();
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void FixedUpdate()
    {
        foreach (LabObject labObj in Lab3D.labObjs)
        {
            float mass = labObj.mass;
            float waterLevel = GetWaterPostion().y + 0.001f;
            // Negative when the object is below the surface; with water at 0.5 and the object at
            // 0.4 it is about -0.101.
            float depth = labObj.gmeObj.transform.position.y - waterLevel;
            Rigidbody body = labObj.gmeObj.GetComponent<Rigidbody>();
            if (body == null)
            {
                continue;
            }
            if (1f > mass)
            {
                // Light bodies get an upward impulse once deeper than mass/1000; with mass 0.5 and
                // depth -0.1 the push is 0.1 + 0.01 = 0.11, so deeper objects are pushed up
                // harder.
                if (mass / 1000f > depth)
                {
                    body.drag = 10f;
                    body.AddForceAtPosition(new Vector3(0.0f, -depth + labObj.mass / 50f, 0.0f), labObj.gmeObj.transform.position, ForceMode.Impulse);
                }
            }
            else if (1f == mass)
            {
                // A body of mass exactly 1 is lifted only when more than one collider height below
                // the surface, so it hovers in the water; otherwise strong drag slows it.
                if (-labObj.gmeObj.GetComponent<Collider>().bounds.size.y > depth)
                {
                    body.drag = 10f;
                    body.AddForceAtPosition(new Vector3(0f, 0.1f, 0f), labObj.gmeObj.transform.position, ForceMode.Impulse);
                }
                else
                {
                    body.drag = 30f;
                }
            }
            else
            {
                // Heavier bodies get drag but no lift, so they sink slowly.
                body.drag = 30f;
            }
        }
        isUnderWater();
        if (base.transform.localPosition.z >= 1.6f && isFirstChange)
        {
            isFirstChange = false;
            foreach (LabObject labObj in Lab3D.labObjs)
            {
                labObj.gmeObj.GetComponent<Rigidbody>().freezeRotation = true;
            }
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void OnTriggerEnter(Collider otherObject)
    {
        foreach (LabObject labObj in Lab3D.labObjs)
        {
            // Matching is by name, so another object with a registered name is ignored.
            if (labObj.name == otherObject.gameObject.name)
            {
                return;
            }
        }
        LabObject labObject = new LabObject();
        labObject.gmeObj = otherObject.gameObject;
        labObject.name = otherObject.gameObject.name;
        labObject.parentName = "";
        // Mass is read once, on entry; the entering collider needs a Rigidbody.
        labObject.mass = otherObject.GetComponent<Rigidbody>().mass;
        Lab3D.labObjs.Add(labObject);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private bool isUnderWater()
    {
        bool result = true;
        foreach (LabObject labObj in Lab3D.labObjs)
        {
            if (labObj.gmeObj.transform.position.x > 0f)
            {
                Lab3D.labObjs.Remove(labObj);
                result = false;
                // Leaving the loop right after Remove stops enumeration of a list that has
                // changed.
                break;
            }
        }
        return result;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public Vector3 GetWaterPostion()
    {
        return base.gameObject.transform.position;
    }
}
