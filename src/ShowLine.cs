/*
 * Holds shared static state for a VR controller's ray and hand, and the helpers that act on it.
 * The hand trigger callbacks resolve a touched collider to an owning object through CheckParent,
 * and they stamp the time of each qualifying contact. PassChose marks an object as grabbed by the
 * ray and parents the HitPos marker to it. CtrOBJ then pushes, pulls or spins UseObj using HitPos
 * and VRcontroller_pos. HitPos must exist before PassChose runs, and UseObj must be set before
 * CtrOBJ runs. CheckChild sets layers across a hierarchy by tag, and Angle and Plane_Line_Point
 * are geometry helpers.
 */
using UnityEngine;
using UnityEngine.UI;
public partial class ShowLine : MonoBehaviour{
  public static int ProModel;
  public static int HandState;
  public static int MoveState;
  public static int QJXState;

  public static bool isFirstMove = true;
  public static bool isTriggerPressed;
  public static bool isAxisPressed;
  public static bool isAxisTouch = false;
  public static bool isApplication = false;

  public static bool TriggerPressedThisFrame;
  public static bool TriggerReleasedThisFrame;
  public static bool AxisPressedThisFrame;
  public static bool AxisReleasedThisFrame;
  public static bool Btn2Pressed;
  public static bool Btn2PressThisFrame;
  public static bool Btn2ReleaseThisFrame;
  public static bool Btn3Pressed;
  public static bool Btn3PressThisFrame;
  public static bool Btn3ReleaseThisFrame;

  public static GameObject NormalTr;
  public static GameObject ObjInHandforTrigger;
  public static GameObject ObjInHandforRay;
  public static GameObject ShotObj;
  public static GameObject lastUseObj;
  public static GameObject UseObj;
  public static GameObject ObjInSelecting;
  public static GameObject HandRay;
  public static GameObject HitPos;
  public static GameObject HitParnet;
  public static int ChildIndex;
  public static int TriggerByVR;
  public static int SoftState = 0;
  public static GameObject VRKeyBoard;
  public static Transform KeyBoardTra;
  public static Quaternion VRcontroller_rot;
  public static GameObject RayOrigin;
  public static GameObject VRcontroller_obj;
  public static string VRcontroller_name;
  public static GameObject Obj_trigger;
  public static GameObject Obj_trackpad;
  public static GameObject Obj_button;
  public static GameObject VR_Head;
  public static bool IsRocker;
  public static Vector2 TouchPos;
  public static int TouchInt;
  public static float Touch_angel;
  public static float Touch_dif_angel;
  public static int Sliding_Dir;
  public static int Move_State;
  public static float Move_Angle;
  /// <summary>
  /// Time.time of the latest hand enter, stay or exit on a collider that is not on the
  /// NextPosition, BlockCheck or Ignore Raycast layers and is not named "Music".
  /// </summary>
  public static float fTimeTriggleExit;
  /// <summary>
  /// Owner found on hand enter, kept so the stay callback can restore it without walking the
  /// hierarchy again.
  /// </summary>
  public static GameObject TriggerObjStay;
  public static bool UsedByRay = false;
  public static bool UsedByTrigger = false;
  public static bool IsResUse = false;
  public static bool IsTriggerStay = false;
  public static bool IsTriggerEnter = false;
  public static bool IsTriggerExit = false;
  public static int CtrModel;
  public static Quaternion viewRot;
  public static int ViewScale = 1;
  public static bool IsVRUI;
  public static bool IsShowUIPoint = false;
  public static bool IsShowUILine = true;
  public static bool IsCreating;
  public static GameObject isCreatingObj;
  public static GameObject UIHit_Sign;
  public static GameObject UIHitObj;
  public static bool Droping;
  public static bool DeBugging = false;
  /// <summary>
  /// Result of the latest CheckParent call, shared because the recursion writes it at each level.
  /// </summary>
  public static GameObject JL;
  /// <summary>
  /// World-space distance from the controller beyond which CtrOBJ stops pushing the object away.
  /// </summary>
  static float ObjMaxDis = 2.5f;
  public static InputField InstanceInputField;
  public static bool PassCheckUsing=false;
  //Check Parent Obj
  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
  public static GameObject CheckParent(Transform obj){
    // A SelfObj tag ends the walk at once, even on the collider itself, so an untagged parent
    // chain never reaches past it.
    if (obj.tag == "SelfObj"){
      JL = obj.gameObject;
    }else if (obj.parent!=null){//父级还有下一层
      JL = obj.parent.gameObject;
      // The recursive call always reassigns JL, so the returned value comes from the ancestor
      // where the walk stops. For child A (Interactable) under untagged P under untagged root R,
      // the result is null, because only a root tagged Interactable is returned.
      CheckParent(obj.parent);
    }else if (obj.tag == "Interactable"){
      JL = obj.gameObject;
    }else{
      JL = null;
    }
    return JL;
  }

  //Chose Obj
  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
  public static void PassChose(GameObject useobj,Vector3 hitpos){
    UseObj = useobj;
    // Parenting comes first so the marker moves with the object, and the world position set below
    // still lands exactly on the hit point.
    HitPos.transform.parent = useobj.transform;
    PassCheckUsing = true;
    UsedByRay = true;
    HitPos.transform.position = hitpos;
    IsVRUI = false;
  }

  //Check Child
  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
  public static void CheckChild(GameObject obj,int i=1){
    // Mode 1 moves Interactable objects to HandFilter and SelfObj objects to SelfObj. Any other
    // mode moves Interactable objects to SelfObj. In both modes an untagged child's whole subtree
    // is skipped.
    if (i==1){
      if (obj.tag == "Interactable"){
        obj.layer = LayerMask.NameToLayer("HandFilter");
      }
      if (obj.tag == "SelfObj"){
        obj.layer = LayerMask.NameToLayer("SelfObj");
      }
      foreach (Transform child in obj.transform){//第一层
        if (child.gameObject.tag == "Interactable"){
          child.gameObject.layer = LayerMask.NameToLayer("HandFilter");
          CheckChild(child.gameObject,1);
        }else if(child.gameObject.tag=="SelfObj"){
          child.gameObject.layer = LayerMask.NameToLayer("SelfObj");
          CheckChild(child.gameObject,1);
        }
      }
    }
    else{
      if (obj.tag == "Interactable"){
        obj.layer = LayerMask.NameToLayer("SelfObj");
      }
      // Mode 2 descends only through Interactable children, so SelfObj-tagged children and
      // everything under them keep their layers.
      foreach (Transform child in obj.transform){//第二层
        if (child.tag == "Interactable"){
          child.gameObject.layer = LayerMask.NameToLayer("SelfObj");
          CheckChild(child.gameObject,2);
        }
      }
    }
  }
   //Angle
  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
  public static float Angle(Vector2 a, Vector2 b)
  {
      // The Vector2 arguments widen to Vector3 with z of 0, so only the z of the cross product is
      // nonzero, and its sign gives the turning direction.
      Vector3 cross = Vector3.Cross(a, b);//相乘
      float angle = Vector2.Angle(a, b);//求角度
      // Vector2.Angle gives 0 to 180. For a=(1,0), b=(0,1), cross.z is 1, so the result is 90. For
      // b=(0,-1), cross.z is -1, so the result is 360-90=270.
      return cross.z > 0 ? angle : (360 - angle == 0 ? 0 : 360 - angle);//返回0~360度（顺时针）
  }
  //Control Obj I
  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
  public static void CtrOBJ(){
    // While the axis is touched, TouchInt drives the motion and Move_State is left unread and not
    // cleared.
    if (isAxisTouch == true){
      if (TouchInt == 1){
        if (Vector3.Distance(UseObj.transform.position, VRcontroller_pos) <= ObjMaxDis){
          // The step is the controller-to-marker vector times 2 per second. With HitPos 1 m ahead
          // and deltaTime 0.02, the object moves 0.04 m. When PassChose has parented HitPos to
          // UseObj, the marker travels along, so pushing continues until the 2.5 distance check
          // fails.
          UseObj.transform.position += (HitPos.transform.position - VRcontroller_pos) * Time.deltaTime * 2;
        }
      }
      else if (TouchInt == 2){
        UseObj.transform.position += (VRcontroller_pos - HitPos.transform.position) * Time.deltaTime * 2;
      }
      else if (TouchInt == 3){
        // Turns a fixed 2 degrees per call about world up through the object's own position, with
        // no deltaTime scaling.
        UseObj.transform.RotateAround(UseObj.transform.position, Vector3.up, 2);
      }else if (TouchInt == 4){
        UseObj.transform.RotateAround(UseObj.transform.position, Vector3.up, -2);
      }
      return;
    }
    if (Move_State == 2){
      // Uses the same vectors as the touch push, at 5 per second.
      UseObj.transform.position += (HitPos.transform.position - VRcontroller_pos) * Time.deltaTime * 5;
    }
    else if (Move_State == 1){
      UseObj.transform.position += (VRcontroller_pos - HitPos.transform.position) * Time.deltaTime * 5;
    }
    // Move_State is a one-shot request, cleared after each call, so it must be set again before
    // the next one.
    Move_State = 0;
  }
  //Line and Plane
  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
  public static Vector3 Plane_Line_Point(Vector3 planeVector, Vector3 planePoint , Vector3 lineVector , Vector3 linePoint){
       float vpt;  
       float[] k = new float[3];  
       float kx = linePoint.x;  
       float ky = linePoint.y;  
       float kz = linePoint.z;  
        
       float dx = lineVector.x;  
       float dy = lineVector.y;  
       float dz = lineVector.z;  
        
       float da = planeVector.x;  
       float db = planeVector.y;  
       float dc = planeVector.z;  
        
       float ex = planePoint.x;  
       float ey = planePoint.y;  
       float ez = planePoint.z;  
        
       // Dot product of line direction and plane normal. Zero means the line is parallel, and
       // Vector3.zero is returned, which looks the same as a real hit at the origin.
       vpt = dx*da+dy*db+dz*dc;  
       if(vpt==0){  
           return Vector3.zero;  
       }else{  
           // Solves t = ((E-L)·n)/(d·n). For plane normal (0,1,0) through the origin and a line
           // from (0,2,0) along (0,-1,0), t = -2/-1 = 2, giving (0,0,0). A negative t, behind
           // linePoint, is also returned.
           vpt = ((ex-kx)*da+(ey-ky)*db+(ez-kz)*dc)/vpt;
           k[0] = kx + dx*vpt;  
           k[1] = ky + dy*vpt;  
           k[2] = kz + dz*vpt;  
       }  
       return new Vector3(k[0],k[1],k[2]);  
  }  

  //Hand Enter Object
  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
  public static void HandEnterObj(Collider other){
    if (other.tag == "Interactable" || other.tag == "SelfObj"){
      // Can be null when CheckParent finds no SelfObj ancestor and the root is not Interactable.
      ObjInHandforTrigger = CheckParent(other.gameObject.transform);
      TriggerObjStay = ObjInHandforTrigger;
    }
    // The timestamp depends only on layer and name, not tag, so untagged colliders also refresh
    // it.
    if (other.transform.gameObject.layer != LayerMask.NameToLayer("NextPosition")
      && other.transform.gameObject.layer != LayerMask.NameToLayer("BlockCheck")
      && other.transform.gameObject.layer != LayerMask.NameToLayer("Ignore Raycast")){
      if (other.transform.gameObject.name != "Music"){
        fTimeTriggleExit = Time.time;
      }
    }
  }

  //Hand Stay Object
  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
  public static void HandStayObj(Collider other){
    if (other.tag == "Interactable"){
      // Restores the cached owner, so after another collider's exit clears the hand object,
      // overlapping tagged colliders bring it back on the next stay call.
      ObjInHandforTrigger = TriggerObjStay;
    }
    else if(other.tag=="SelfObj"){
      ObjInHandforTrigger = TriggerObjStay;
    }
    if (other.transform.gameObject.layer != LayerMask.NameToLayer("NextPosition")
      && other.transform.gameObject.layer != LayerMask.NameToLayer("BlockCheck")
      && other.transform.gameObject.layer != LayerMask.NameToLayer("Ignore Raycast")){
      if (other.transform.gameObject.name != "Music"){
        fTimeTriggleExit = Time.time;
      }
    }
  }
  
  //Hand Exit Object
  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
  public static void HandExitObj(Collider other){
    if (other.tag == "Interactable"){
      // Cleared on leaving any tagged collider, even while another is still overlapped, until a
      // later enter or stay sets it again.
      ObjInHandforTrigger = null;
    }
    else if (other.tag == "SelfObj"){
      ObjInHandforTrigger = null;
    }
    if (other.transform.gameObject.layer != LayerMask.NameToLayer("NextPosition")
      && other.transform.gameObject.layer != LayerMask.NameToLayer("BlockCheck")
      && other.transform.gameObject.layer != LayerMask.NameToLayer("Ignore Raycast")){
      if (other.transform.gameObject.name != "Music"){
        fTimeTriggleExit = Time.time;
      }
    }
  }
}
