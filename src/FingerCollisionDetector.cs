/*
 * Tracks which non-kinematic rigidbodies a finger part's trigger is touching, reports each new
 * contact to ThisHandPart, and clears its touched state once it is not bending and nothing remains
 * in contact.
 */
using System.Collections.Generic;
using UnityEngine;

public class FingerCollisionDetector : MonoBehaviour
{
    public HandPart ThisHandPart;

    private void OnTriggerEnter(Collider col)
    {
        //If it is only controller trigger or system hand trigger, no action is taken.
        if (col.gameObject.GetComponent<Rigidbody>() != null )
        {
            // Kinematic bodies are ignored, so only physics-driven objects count as touches.
            if (!col.gameObject.GetComponent<Rigidbody>().isKinematic)
            {
                ThisHandPart.TouchObject(col.gameObject);

                ThisHandPart.CollidedObjects.Add(col.gameObject);
            }
        }                 
    }

    private void OnTriggerExit(Collider col)
    {
        // Removal runs for every exiting collider, including ones that were never added.
        ThisHandPart.CollidedObjects.Remove(col.gameObject);
    }

    void Update()
    {
        if (!ThisHandPart.IsBending)
        {
            if ( ThisHandPart.CollidedObjects.Count == 0)
            {
                ThisHandPart.IsTouchedObject = false;

                if (ThisHandPart.PrevFingerBone.IsRoot)
                {
                    ThisHandPart.PrevFingerBone.IsTouchedObject = false;
                }
            }
        }
    }
}
