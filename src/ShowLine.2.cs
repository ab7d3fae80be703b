using UnityEngine;

public partial class ShowLine : MonoBehaviour{
  //VR手柄
  public static Vector3 VRcontroller_pos;
  public static Vector3 VRcontroller_dir;
  public static Vector3 VRcontroller_Lastpos;
  public static Vector3 Move_Dir;
  //射线与拖动
  public static Vector3 UIPoint;
  public static Vector3 RayCastPoint;
  public static Vector3 relativeVector3;
  public static Vector3 oldPositionUsedByMove;
  public static Vector3 Drop_point;
  //视点
  public static Vector3 viewpos;
  public static Vector3 viewrot;
  public static Vector3 initCameraPos_Space;
}
