/*
 * Static helpers that move the main camera, its look-at point on Lab3D.labScene, and arbitrary
 * transforms toward targets. Most of them loop inside a single call rather than across frames, so
 * Time.deltaTime keeps one value throughout that loop. The camera overloads also write
 * Lab3D.isMouseCtrlButton and leave it false when they return. Each movement helper takes an
 * optional MoveEnd callback that runs once the target is reached. The ref time and ref stepNum
 * arguments carry progress back to the caller, while the three-point GoMove keeps its progress in
 * the shared static t and advances one step per call.
 */
using UnityEngine;
using DG.Tweening;
using System.Runtime.CompilerServices;
public class JD_Tools
{
   /// <summary>
   /// Eases the camera position by repeated Lerp with factor posSpeed*deltaTime until it is within
   /// 0.001 of endPos, then eases the look-at point the same way using rotSpeed; a factor of 1 or
   /// more reaches the target in one Lerp, and a zero deltaTime snaps at once.
   /// </summary>
   [MethodImpl(MethodImplOptions.NoInlining)] public static void CameraMove(Vector3 endPos , Vector3 lookAtEndPos, MoveEnd endFun = null , float posSpeed=5 , float rotSpeed =5 ){
		while (true)
        {
            if ((Camera.main.transform.position - endPos).magnitude < 0.001f || Time.deltaTime <= 0f)
            {
               Camera.main.transform.position = endPos;
               break;
            }
		Camera.main.transform.position = Vector3.Lerp(Camera.main.transform.position ,endPos ,posSpeed * Time.deltaTime);
          
        }
		while(true)
        {
			if((Lab3D.labScene.lookAtPositionNow1 - lookAtEndPos).magnitude < 0.001f || Time.deltaTime <= 0f)
			{
				Lab3D.labScene.lookAtPositionNow1 = lookAtEndPos;
				// endFun runs while isMouseCtrlButton is true; the lines after the loop set it
				// back to false before returning.
				Lab3D.isMouseCtrlButton = true;
				if (endFun != null)
				{
					endFun();
				}
				break;
			}
			Lab3D.labScene.lookAtPositionNow1 = Vector3.Lerp(Lab3D.labScene.lookAtPositionNow1 ,lookAtEndPos , rotSpeed * Time.deltaTime);
		}
			
		
			Lab3D.labScene.lookAtPositionNow1 = lookAtEndPos;
			
			Lab3D.isMouseCtrlButton = false;
		
	}
	
	/// <summary>
	/// Callback type taken by the movement helpers, invoked with no arguments when a move ends.
	/// </summary>
	public delegate void MoveEnd();

    /// <summary>
    /// 线性运镜
    /// </summary>
    /// <param name="startPos">Start position.</param>
    /// <param name="endPos">End position.</param>
    /// <param name="lookAtStartPos">Look at start position.</param>
    /// <param name="lookAtEndPos">Look at end position.</param>
    /// <param name="time">Time.</param>
    /// <param name="endTime">End time.</param>
    /// <param name="endFun">End fun.</param>
    [MethodImpl(MethodImplOptions.NoInlining)] public static void CameraMove( Vector3 startPos ,Vector3 endPos , Vector3 lookAtStartPos, Vector3 lookAtEndPos , ref float time  , float endTime , MoveEnd endFun = null)
    {
		while(true)
		{
			// time/endTime runs from 0 toward 1; e.g. endTime 2 and deltaTime 0.5 give fractions
			// 0, 0.25, 0.5 and 0.75, then time reaches 2 and the loop snaps to the end. An endTime
			// of 0 or less snaps straight away.
			if(time < endTime && Time.deltaTime > 0f)
			{
				Lab3D.labScene.lookAtPositionNow1 = Vector3.Lerp(lookAtStartPos, lookAtEndPos, time/endTime);
				Camera.main.transform.position = Vector3.Lerp(startPos, endPos, time / endTime);
				time += Time.deltaTime;
			}
			else
			{
				Camera.main.transform.position = endPos;
				// Because time is passed by ref, the caller sees it raised to endTime when
				// deltaTime was zero; otherwise it keeps the first value that passed endTime.
				if (time < endTime) time = endTime;
				break;
			}
		}

		Camera.main.transform.position = endPos;
		
		Lab3D.labScene.lookAtPositionNow1 = lookAtEndPos;
		Lab3D.isMouseCtrlButton = false;
		if(endFun!=null)
			endFun();

	}

	

    /// <summary>
    /// 物体匀速移动
    /// </summary>
    /// <param name="tra">Tra.</param>
    /// <param name="endPos">End position.</param>
    /// <param name="endFun">End fun.</param>
    [MethodImpl(MethodImplOptions.NoInlining)] public static void GoMove(Transform tra , Vector3 endPos, MoveEnd endFun = null , float moveSpeed = 5f )
	{

		while(true)
		{	
			// Same easing as the first CameraMove, with a 0.005 tolerance, a snap to endPos, then
			// the callback.
			if((tra.position - endPos).magnitude > 0.005f && Time.deltaTime > 0f)
			{
				tra.position = Vector3.Lerp(tra.position , endPos , moveSpeed * Time.deltaTime);
				
			}
			else
			{
				 tra.position = endPos;
				 if(endFun!=null)
					 endFun();
				break;
			}
		}
	 
	}

    /// <summary>
    /// 物体从一个位置移动到另一个位置
    /// </summary>
    /// <param name="tra">Tra.</param>
    /// <param name="startPos">Start position.</param>
    /// <param name="endPos">End position.</param>
    /// <param name="time">Time.</param>
    /// <param name="endFun">End fun.</param>
    [MethodImpl(MethodImplOptions.NoInlining)] public static void GoMove(Transform tra ,Vector3 startPos , Vector3 endPos , float time , MoveEnd endFun = null)
	{
	
		while(true)
		{	
			
			 // Step length is the whole start-to-end distance divided by time, times deltaTime;
			 // e.g. distance 10, time 2 and deltaTime 0.02 give 0.1 per iteration. MoveTowards
			 // lands exactly on endPos once within one step, which ends the loop.
			 tra.position = Vector3.MoveTowards(tra.position , endPos , Time.deltaTime *  (startPos-endPos).magnitude/time);
				if(tra.position == endPos){
				 if(endFun!=null)
				 endFun();
				break;
			}
		}
	
	}

    /// <summary>
    /// 物体因时间匀速移动多个点
    /// </summary>
    /// <param name="tra">Tra.</param>
    /// <param name="startPos">Start position.</param>
    /// <param name="endPos">End position.</param>
    /// <param name="time">Time.</param>
    /// <param name="stepNum">Step number.</param>
    /// <param name="endFun">End fun.</param>
     [MethodImpl(MethodImplOptions.NoInlining)] public static void GoMove(Transform tra , Vector3 startPos , Vector3[] endPos , float[] time , ref int stepNum , MoveEnd endFun = null){
	
		while(true)
		{	
			// Segment 0 starts at startPos and each later segment at the previous waypoint, and
			// each segment is covered at its length divided by time[stepNum] per second.
			if(stepNum < endPos.Length)
			{
				if(stepNum == 0)
				{
					tra.position = Vector3.MoveTowards(tra.position , endPos[stepNum] , Time.deltaTime *  (startPos-endPos[stepNum]).magnitude/time[stepNum]);
				}
				else
				{
					tra.position = Vector3.MoveTowards(tra.position , endPos[stepNum] , Time.deltaTime *  (endPos[stepNum-1]-endPos[stepNum]).magnitude/time[stepNum]);
				}
					if(tra.position == endPos[stepNum]){
						// Only one waypoint is completed per call; stepNum goes back through the
						// ref argument so the next call continues with the following segment.
						stepNum ++;
						break;
					}
			}
			else{
				break;
			}
			
		}
		
				// The callback fires only while the object sits on the last waypoint, and fires
				// again on every later call made while it stays there.
				if(tra.position == endPos[endPos.Length - 1]){
					if(endFun!=null)
						endFun();
				}
	}


    /// <summary>
    /// 三点匀速移动
    /// </summary>
    /// <param name="tra">Tra.</param>
    /// <param name="startPos">Start position.</param>
    /// <param name="midPos">Middle position.</param>
    /// <param name="endPos">End position.</param>
    /// <param name="endFun">End fun.</param>
    /// <param name="moveSpeed">Move speed.</param>
	 [MethodImpl(MethodImplOptions.NoInlining)] public static void GoMove( Transform tra , Vector3 startPos , Vector3 midPos , Vector3 endPos , MoveEnd endFun = null , float moveSpeed = 1.0f )
	{
		// Progress lives in the static t shared by all callers, and standing on startPos restarts
		// it. Each call advances t once by deltaTime*moveSpeed, so moveSpeed 1 at deltaTime 0.02
		// takes 50 calls to go from 0 to 1.
		if(tra.position == startPos) t = 0;

		if(t < 0) t = 0;
		else if(t >= 1) t = 1;
		else t = t + Time.deltaTime * moveSpeed;

		// 到达目标点时执行回调函数
		if(tra.position == endPos)
		{
			if(endFun!=null)
				endFun();
			return;
		}

		// The move comes after the arrival check, so endFun fires on the call after the one that
		// lands on endPos.
		tra.position = CalculateCubicBezierPoint(t, startPos, midPos, endPos);
	}

      /// <summary>
      /// Evaluates u²·p0 + 2ut·p1 + t²·p2 with u = 1 - t, passing p0 at t=0 and p2 at t=1 and
      /// pulled toward p1 in between; at t=0.5 the weights are 0.25, 0.5 and 0.25.
      /// </summary>
      [MethodImpl(MethodImplOptions.NoInlining)] public static Vector3 CalculateCubicBezierPoint(float t,Vector3 p0,Vector3 p1,Vector3 p2)
	{
		float u = 1 - t;
		float tt = t * t;

		return u * u * p0 + 2 * u * t * p1 + tt * p2;
	}




#region 


    /// <summary>
    /// Shared progress value for the three-point GoMove.
    /// </summary>
    public static float t = 0;
    public static float[] speed = new float[100];
    [MethodImpl(MethodImplOptions.NoInlining)] public static void ChildLocalRotate(Transform tra,Vector3  startlocalEuler,Vector3 targetlocalEuler ,float targetTime,MoveEnd endFun = null)
    {
     
		while(true)
        {

            // localEulerAngles reads back in 0 to 360 degrees, so the rotations are compared
            // instead.
            var wheelLastEulerAngle = Quaternion.Angle(tra.localRotation, Quaternion.Euler(targetlocalEuler));

            if (wheelLastEulerAngle < 0.1f || Time.deltaTime <= 0f)
            {
                if (endFun != null)
                    endFun();  
                break;
            }
            // Turns at a constant angular speed, the total start-to-target angle divided by
            // targetTime; 90 degrees over 3 s at deltaTime 0.02 rotates 0.6 degrees per iteration.
            tra.localRotation = Quaternion.RotateTowards(tra.localRotation, Quaternion.Euler(targetlocalEuler), Time.deltaTime * Quaternion.Angle(Quaternion.Euler(startlocalEuler), Quaternion.Euler(targetlocalEuler)) / targetTime);
        }
		 // endFun has already run here, so it sees the rotation within 0.1 degree of the target
		 // but not yet set exactly to targetlocalEuler.
		 tra.localEulerAngles = targetlocalEuler;
    }

#endregion
}
