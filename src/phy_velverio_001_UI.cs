/*
 * Runs a lid-drop sequence on gmeDengGai. ximie starts it, either when called directly or when a
 * collider named "外焰" enters this object's trigger: it clears two static flags on
 * phy_velverio_001_b1, turns off this object's BoxCollider and tweens the lid to a first point.
 * Update then moves iXiMieing from 1 through 4. Each step waits until the lid is within 0.0001 of
 * the last tween target before starting the next tween. The particles stop at step 1, and
 * iXiMieing returns to idle 0 after a down, up, down bounce.
 */
using UnityEngine;

public class phy_velverio_001_UI : MonoBehaviour
{
    public GameObject gmeDengGai;
    public ParticleSystem huomiao;
    /// <summary>
    /// Sequence stage: 0 means idle, and 1 to 4 each wait for the lid to reach the target of the
    /// tween started just before.
    /// </summary>
    int iXiMieing;
    private void Update()
    {
        if (iXiMieing == 1)
        {
            if (Vector3.Distance(new Vector3(-0.246f, 0.1562f, 0), gmeDengGai.transform.position) < 0.0001f)
            {
                iXiMieing = 2;
                huomiao.Clear();
                huomiao.Stop();
                iTween.MoveTo(gmeDengGai, new Vector3(-0.247f, 0.1145f, 0), 0.5f);
            }
        }
        else if (iXiMieing == 2)
        {
            if (Vector3.Distance(new Vector3(-0.247f, 0.1145f, 0), gmeDengGai.transform.position) < 0.0001f)
            {
                iXiMieing = 3;
                // Lifts the lid 0.03 back up from its resting height, so together with the next
                // step it makes a short bounce.
                iTween.MoveTo(gmeDengGai, new Vector3(-0.247f, 0.1445f, 0), 0.3f);
            }
        }
        else if (iXiMieing == 3)
        {
            if (Vector3.Distance(new Vector3(-0.247f, 0.1445f, 0), gmeDengGai.transform.position) < 0.0001f)
            {
                iXiMieing = 4;
                iTween.MoveTo(gmeDengGai, new Vector3(-0.247f, 0.1145f, 0), 0.3f);
            }
        }
        else if (iXiMieing == 4)
        {
            if (Vector3.Distance(new Vector3(-0.247f, 0.1145f, 0), gmeDengGai.transform.position) < 0.0001f)
            {
                iXiMieing = 0;
            }
        }
    }
    public void ximie()
    {
        phy_velverio_001_b1.IsFire = false;
        phy_velverio_001_b1.ishot = false;//熄灭
        iXiMieing = 1;
        iTween.MoveTo(gmeDengGai, new Vector3(-0.246f, 0.1562f, 0), 0.5f);
        // With the collider off, the trigger cannot call ximie again while the sequence is
        // running.
        base.gameObject.GetComponent<BoxCollider>().enabled = false;
    }
    private void OnTriggerEnter(Collider other)
    {
        if (other.name == "外焰")
        {
            base.gameObject.tag = "Untagged";
            // Clears the selected lab objects and resets the mouse state before the sequence
            // starts.
            Lab3D.labObjs.Clear();
            Lab3D.mouseState = 0;
            ximie();
        }
    }
}
