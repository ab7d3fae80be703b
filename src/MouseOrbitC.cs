/*
 * Orbits this transform around target at the fixed distance measured in Start, turning only about
 * the vertical axis. Holding the right mouse button, or a second finger on a touch screen, drags
 * the yaw angle x. LateUpdate rebuilds rotation and position from x every frame, and restart sets
 * x back to zero. x and y are static, so every instance shares the same angles.
 */
using UnityEngine;
using System.Runtime.CompilerServices;
//鼠标围绕物体旋转

public class MouseOrbitC : MonoBehaviour
{
	
	public Transform target;
	private float distance = 0.0f;
	float xSpeed = 250.0f;
	float ySpeed = 250.0f;
	
	float yMinLimit = -360;
	float yMaxLimit = 360;
	
	static float x = 0.0f;
	static float y = 0.0f;
	bool rotating = false;
	bool istouch = false;

	[MethodImpl(MethodImplOptions.NoInlining)] void Start () 
	{
		var angles = transform.eulerAngles;
		x = angles.y;
		y = angles.x;
		distance = Vector3.Distance(target.position, transform.position);

	}

	[MethodImpl(MethodImplOptions.NoInlining)] void LateUpdate () 
	{
		// A right-button press or a second finger beginning turns rotating on; the mouse-up check
		// is reached only when there is no press this frame and the touch count is not 2.
		if (Input.GetMouseButtonDown(1))
			rotating = true;
		else if( Input.touchCount == 2&& Input.GetTouch(1).phase == TouchPhase.Began)
			rotating = true;
		else if(Input.touchCount == 2)
		{
			if(Input.GetTouch(1).phase == TouchPhase.Ended)
				rotating = false;
		}
		else if (Input.GetMouseButtonUp(1))
			rotating = false;
		
		
		if(target)
		{
			if(Input.touchCount > 0 && Input.GetTouch(0).phase == TouchPhase.Began) 
				istouch = true;
			if (istouch)
			{
				if(rotating && Input.touchCount == 2)
				{
					// The second finger's pixel delta is scaled by speed*0.02, so at 60 each pixel
					// turns 1.2 degrees.
					x += Input.GetTouch(1).deltaPosition.x * xSpeed * 0.02f;
					y -= Input.GetTouch(1).deltaPosition.y * ySpeed * 0.02f;
				}
				if(Input.touchCount > 0 && Input.GetTouch(0).phase == TouchPhase.Ended) 
				{
					// Touch mode ends when the first finger lifts, unless the second finger lifts
					// in the same frame.
					if( Input.touchCount < 2 || Input.GetTouch(1).phase != TouchPhase.Ended)
					{
						istouch = false;
					}
				}
				xSpeed = 60;
				ySpeed = 60;
			}
			else
			{
				xSpeed = 125;
				ySpeed = 120;
				if(rotating)
				{
					// At 125*0.02 each unit of the mouse axis turns the view 2.5 degrees.
					x += Input.GetAxis ("Mouse X") * xSpeed * 0.02f;
					y -= Input.GetAxis ("Mouse Y") * ySpeed * 0.02f; 
				}
			}
			
			
			y = ClampAngle(y , yMinLimit, yMaxLimit);
			
			// Pitch stays 0, so the camera stays level, distance units behind target along the
			// rotated -z axis.
			var rotation = Quaternion.Euler(0, x, 0);
			var position = rotation * new Vector3 (0.0f, 0.0f, -distance)+ target.position;
			transform.rotation = rotation;
			

			transform.position = position;
		}
	}
	
	/// <summary>
	/// Wraps the angle into -360..360 by whole turns, then clamps it to min..max; e.g. 725 becomes
	/// 365, then 5.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)] static float ClampAngle( float angle ,float min , float max)
	{
		while(true)
		{
			if (angle < -360)
				angle += 360;
			else if (angle > 360)
				angle -= 360;
			else
				break;
		}
		
		return Mathf.Clamp (angle, min, max);
	}


[MethodImpl(MethodImplOptions.NoInlining)] public void restart()
	{
		x = 0;
		y=0;
		var rotation = Quaternion.Euler(0, x, 0);
		var position = rotation * new Vector3 (0.0f, 0.0f, -distance)+ target.position;
		transform.rotation = rotation;
		transform.position = position;
	}
}
