using UnityEngine;

// The VR pointer state that ShowLine.cs reads and the controller scripts (JD_VR_Ctr, Pico, VRPointer) write.
public partial class ShowLine : MonoBehaviour{
  public static Vector3 VRcontroller_pos;
  public static Vector3 VRcontroller_dir;
  public static Vector3 VRcontroller_Lastpos;
  public static Vector3 UIPoint;
  public static Vector3 RayCastPoint;
  public static Vector3 relativeVector3;
  public static Vector3 oldPositionUsedByMove;
  public static Vector3 Move_Dir;
  public static Vector3 Drop_point;
  public static Vector3 initCameraPos_Space;
  public static Vector3 viewpos;
  public static Vector3 viewrot;
}
