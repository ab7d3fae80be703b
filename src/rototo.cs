/*
 * Turns drags of three handle objects into rotation of gmeRot. While Lab3D.mouseState is 1, each
 * handle on layer 8 has its movement since the previous frame added to one local Euler axis of
 * gmeRot. When mouseState is 0, every handle snaps back to its local origin and the next press
 * takes a new baseline.
 */
using UnityEngine;

public class rototo : MonoBehaviour
{
	public GameObject gmeRot;
	public GameObject gmeRotX;
	public GameObject gmeRotY;
	public GameObject gmeRotZ;
	public GameObject gmeOldParent, gmeRotParent;
	float downPosY;
	bool isFirstFrameDown;

	void Start () {
		
	}

	// Update is called once per frame
	void Update()
	{
        // downPosY holds the handle's coordinate from the previous frame; the first pressed frame
        // seeds it so the first delta is zero rather than the whole offset from the origin.
        if (Lab3D.mouseState == 1) 
        {
            if (gmeRotX.layer == 8) {
                if (isFirstFrameDown)
                {
                    isFirstFrameDown = false;
                    downPosY = gmeRotX.transform.localPosition.y;
                }
                RotX();
            }
            if (gmeRotY.layer == 8)
            {
                if (isFirstFrameDown)
                {
                    isFirstFrameDown = false;
                    downPosY = gmeRotY.transform.localPosition.x;
                }
                RotY();
            }
            if (gmeRotZ.layer == 8)
            {
                if (isFirstFrameDown)
                {
                    isFirstFrameDown = false;
                    downPosY = gmeRotZ.transform.localPosition.y;
                }
                RotZ();
            }
        }
        else if (Lab3D.mouseState == 0)
        {
            // Snapping the handles to Vector3.zero makes each press start from the same local
            // origin.
            isFirstFrameDown = true;
            gmeRotX.transform.localPosition = Vector3.zero;
            gmeRotY.transform.localPosition = Vector3.zero;
            gmeRotZ.transform.localPosition = Vector3.zero;
        }
	}

	void RotX()
	{
        // Example: handle y 0.10 last frame and 0.13 now adds 0.03 degrees to the X angle; storing
        // the new y afterwards keeps each frame's delta incremental.
        float par = gmeRotX.transform.localPosition.y - downPosY;
        gmeRot.transform.localEulerAngles += new Vector3(par, 0, 0);
        downPosY = gmeRotX.transform.localPosition.y;
	}
	void RotY()
	{
        // Y rotation follows the handle's local x, matching the x baseline seeded in Update.
        float par = gmeRotY.transform.localPosition.x - downPosY;
        gmeRot.transform.localEulerAngles += new Vector3(0, par, 0);
        downPosY = gmeRotY.transform.localPosition.x;
	}
	void RotZ()
	{
        float par = gmeRotZ.transform.localPosition.y - downPosY;
        gmeRot.transform.localEulerAngles += new Vector3(0, 0, par);
        downPosY = gmeRotZ.transform.localPosition.y;
	}
}
