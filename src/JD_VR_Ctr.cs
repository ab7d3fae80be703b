/*
 * Runs a SteamVR hand controller in Unity. Each frame it reads the controller's buttons and
 * trackpad into static ShowLine fields, then handles one mode: the info panel, debug height
 * adjustment, object creation, teleport or glide movement, UI pointing, or picking and moving
 * scene objects. Awake and Start must first set up the shared controller object, the pointer
 * LineRenderer and the pool of arc segments. Grabbing passes through ChooseUse, then CtrUse each
 * frame, then ReleasedUse, while MoveGameObjectByVROperator limits moves using Lab3D translate
 * controls or linked boxes. Teleporting samples a gravity arc through DrawArc, GetHitTime and
 * GetTimePosition, and stores the landing point in ShowLine.Drop_point.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Text;
using UnityEngine;
using UnityEngine.SceneManagement;
using Valve.VR;

public partial class JD_VR_Ctr : MonoBehaviour
{
   
    #region 变量成员

    //公共的
    public GameObject TCControlPlane;//控制平面物体
    /// <summary>
    /// Set by ChooseUse when the picked object's LabObject has a link of type "TCBoxA". CtrUse then
    /// counts the object as moved by a controller.
    /// </summary>
    public bool isHasTCBoxA;//选中物体是否有控制器
    public GameObject VRCanvasPos;//UI位置
    public GameObject VRCanvas;//UI
    public GameObject HandModel;//控制手柄
      //射线
    private Color colorExit = Color.white;//手柄射线颜色
    /// <summary>
    /// Both ray colours start as white, so moving between hover and no hover shows no change unless
    /// they are set to other values.
    /// </summary>
    private Color colorStay = Color.white;//手的射线颜色
    public GameObject RayOrigin;//射线的原点
    public GameObject BiaoDian;//射线UI选择的位置标识点
    private RaycastHit hit;//射线碰撞信息
    /// <summary>
    /// A two-point pointer line. Point 0 is put at the ray origin every frame. Setting point 1 to
    /// that same origin hides the line without turning it off.
    /// </summary>
    private LineRenderer _stylusLine;//射线
    /// <summary>
    /// One material instance shared by the pointer and every arc segment, so the colour set in
    /// RayCastObj or GetHitTime tints all of them at once.
    /// </summary>
    private Material handMater;//手柄材质
    public GameObject MessageText;//介绍界面
    public Transform maskVR;
    /// <summary>
    /// Glide speed per frame for trackpad movement. PlayerMove raises it and clamps it at 0.01.
    /// </summary>
    private float fTranslateSpeed = 0.01f;//移动速率基准值
    /// <summary>
    /// The speed kept once the trackpad is let go. Update multiplies it by 0.9 each frame to make
    /// the inertial coast.
    /// </summary>
    private float fTranslateSpeedOld;//移动速率
    /// <summary>
    /// The last trackpad direction code (1 forward, 2 back, 3 left, 4 right) that the coast keeps
    /// moving in.
    /// </summary>
    private int iTouChIntOld = 0;//存储的位置类型
    //曲线
    public GameObject Line_Parent;
    /// <summary>
    /// The layers the arc's Linecast can land on in GetHitTime.
    /// </summary>
    public LayerMask HitLayer = Physics.DefaultRaycastLayers;//碰撞的地面层号
    [Range(0f, 1f)]
    private float segmentBreak = 0.5f;
    [Range(0f, 10f)]
    private float startVelocity = 4f;
    private float currentTime = 0.0f;//当前曲线时间
    /// <summary>
    /// How far the dashes have scrolled along the arc. It wraps back to zero in DrawArc.
    /// </summary>
    private float currentTimeOffset = 0.0f;//当前曲线偏移时间
    private float hitTime;//射线碰撞点的时间
    /// <summary>
    /// Total simulated time that GetHitTime checks. If it is 0, every segment has zero length.
    /// </summary>
    public float arcDuration;//模拟抛物轨迹时的周期时间
    /// <summary>
    /// The Time.time when the dash scroll last wrapped around.
    /// </summary>
    private float arcTimeOffset = 0;//模拟抛物轨迹时的偏移时间
    private bool IsUseGravity = true;
    /// <summary>
    /// Fixed when CreateArc builds the pool. DrawArc, GetHitTime and HideLine index
    /// LineRendererList up to this count.
    /// </summary>
    private int segmentCount = 20;//线段数量
    private List<LineRenderer> LineRendererList;//线段链表
    private RaycastHit hitInfo;//碰撞点
    /// <summary>
    /// Set by GetHitTime. A teleport only happens while the current arc has a landing point.
    /// </summary>
    private bool _canMove;//是否可以移动
    public float LMD;


     //操作手柄属性
    public SteamVR_Action_Boolean hapticAction;
    /// <summary>
    /// Read as the trigger. It drives TriggerPressedThisFrame, isTriggerPressed and
    /// Lab3D.mouseState.
    /// </summary>
    public SteamVR_Action_Boolean uiInteractAction;
    /// <summary>
    /// The trackpad position. It is only read while the pad is being touched.
    /// </summary>
    public SteamVR_Action_Vector2 touchPos;
    /// <summary>
    /// Pad touch state. Lifting the finger also resets the stored angles.
    /// </summary>
    public SteamVR_Action_Boolean touch;
    /// <summary>
    /// The menu button. It moves the canvas children back into place, and two presses close
    /// together toggle debug mode.
    /// </summary>
    public SteamVR_Action_Boolean menu;
    /// <summary>
    /// The hand whose actions are read, for every action above.
    /// </summary>
    public SteamVR_Input_Sources handType;
    /// <summary>
    /// The pad angle from the previous frame. Touch_dif_angel is measured from it to tell which way
    /// the finger is sliding.
    /// </summary>
    private float LastFrameAngle = 0;//上一帧角度值
    private float _moveAngle = 0;//当前玩家移动时的方向
    /// <summary>
    /// Set from OpenVR.System in VRStart. GetStringProperty reads device properties through it.
    /// </summary>
    public Valve.VR.CVRSystem hmd;// SteamVR设备指针

 // 根据地面高度计算头部高度
    public float Ground_Height;//高度值
    /// <summary>
    /// Head height above Ground_Height in metres. Debug mode shows and adjusts it.
    /// </summary>
    private float view_h;//设备视野高

    public GameObject HeadCamer;//玩家头部相机
    /// <summary>
    /// Child 0 must be the bar whose Y scale shows the height, and child 1 must carry a TextMesh.
    /// VRStart fetches both.
    /// </summary>
    public GameObject Tips;//VR向导提示物体
    private TextMesh _tip_text;//提示文字
    private Transform _tip_view;//提示文字缩放的物体
    /// <summary>
    /// Time of the last menu press, compared with the next press to detect a double press within
    /// 0.4 s.
    /// </summary>
    private double _decisionInDebugTime;//存储按键按下时间
    #endregion

    #region API
    /// <summary>
    /// Awake runs before any Start, so the shared controller object and ray origin already exist in
    /// ShowLine when other scripts start. It also clears the static trigger and UI flags, which
    /// would otherwise carry over from a previous scene.
    /// </summary>
    [MethodImplAttribute(MethodImplOptions.NoInlining)]
    void Awake()
    {
        ShowLine.TriggerPressedThisFrame = false;
        ShowLine.IsVRUI = false;
        if (HandModel != null)
        {
            ShowLine.VRcontroller_obj = HandModel; //obj代表手柄体
            HandModel.name = ShowLine.VRcontroller_name;
        }
        else
        {
            // With no hand model, an empty object with the shared name fills the slot. VRStart
            // still reads HandModel directly, so a hand model must be assigned for the controller
            // to work.
            ShowLine.VRcontroller_obj = new GameObject(ShowLine.VRcontroller_name);

        }
        // With no separate ray origin, rays start from the controller object itself.
        if (RayOrigin == null)
        {
            RayOrigin = ShowLine.VRcontroller_obj;
        }
        ShowLine.RayOrigin = RayOrigin;
    }
    

    // Use this for initialization
    [MethodImplAttribute(MethodImplOptions.NoInlining)]
    void Start()
    {
        // Replaces any VRCanvas set in the inspector with the object named "VRPos". It is null if
        // no such object exists. The pointer material is instantiated, so colour changes affect
        // only this copy and not the loaded asset.
        VRCanvas = GameObject.Find("VRPos");
        if (BiaoDian != null)
        {
            BiaoDian.SetActive(false);
        }
        _stylusLine = gameObject.AddComponent<LineRenderer>();
        _stylusLine.startWidth = 0.003f;
        _stylusLine.endWidth = 0.001f;
        // 设置材质
        _stylusLine.material = handMater = (Material)Instantiate(Resources.Load("Miterial/haishuilan"));

        if (VRCanvasPos)
        {
            // Gives ShowLine the transform where the virtual keyboard should be placed.
            ShowLine.KeyBoardTra = VRCanvasPos.transform;

        }
        // CreateArc has to run after handMater is assigned, because every segment takes that
        // material. VRStart then sets up the headset values.
        CreateArc();
        VRStart();
    }

    // Update is called once per frame
    [MethodImplAttribute(MethodImplOptions.NoInlining)]
    void Update()
    {
        // Looks up the control plane by two possible names each frame until one is found.
        // MoveGameObjectByVROperator needs it for constrained moves.
        if (TCControlPlane == null)
        {
            TCControlPlane = GameObject.Find("ControlPlane");
            if (TCControlPlane == null)
            {
                TCControlPlane = GameObject.Find("TCControlPlane");
            }
        }
        // HitPos is created once. It marks the ray hit point and becomes a child of a ray-grabbed
        // object to anchor the pointer's end.
        if (ShowLine.HitPos == null)
        {
            ShowLine.HitPos = new GameObject("HitPos");
        }
        if (MessageText != null)
        {
            // The parent of the info panel serves as the VR mask, unless one is already assigned.
            if (!maskVR)
            {
                maskVR = MessageText.transform.parent;
            }
            // While SoftState is 1 or 2, the info panel stays up, the pointer is collapsed, and
            // the early return skips input reading and all interaction for the frame.
            if (ShowLine.SoftState == 1 || ShowLine.SoftState == 2)
            {
                if (!MessageText.activeSelf)
                {
                    MessageText.SetActive(true);
                }
                _stylusLine.SetPosition(0, ShowLine.RayOrigin.transform.position);
                _stylusLine.SetPosition(1, ShowLine.RayOrigin.transform.position);
                return;
            }
            if (ShowLine.SoftState == 0 && MessageText.activeSelf)
            {
                MessageText.SetActive(false);
            }
        }

        // Must run first. It refreshes the controller pose and the this-frame button flags that
        // every later step reads.
        PlayerInputTest();
        _stylusLine.SetPosition(0, ShowLine.RayOrigin.transform.position);

        // Debug mode hides the pointer and does nothing more. The height adjustment has already
        // run inside PlayerInputTest.
        if (ShowLine.DeBugging)
        {
            _stylusLine.SetPosition(1, ShowLine.RayOrigin.transform.position);
            return;
        }
        // Placing a new object does not end the frame. The release and grab handling below still
        // runs.
        if (ShowLine.IsCreating)
        {
            VRCreatOBJ(ShowLine.QJXState);
        }
        // A release happens on trigger up, or when another script sets IsResUse.
        if (ShowLine.TriggerReleasedThisFrame || ShowLine.IsResUse)
        {
            ReleasedUse();
        }
        // Movement takes the whole frame: the pointer is hidden and no selecting happens.
        if (ShowLine.Droping)
        {
            _stylusLine.SetPosition(1, ShowLine.RayOrigin.transform.position);
            PlayerMove(ShowLine.MoveState);
            return;
        }
        // While pointing at UI, any hovered or selecting object is cleared and the hit marker is
        // hidden, so scene objects cannot be picked through the UI.
        if (ShowLine.IsVRUI)
        {
            if (ShowLine.IsShowUILine)
            {
                _stylusLine.SetPosition(1, ShowLine.UIPoint);
            }
            else
            {
                _stylusLine.SetPosition(1, ShowLine.RayOrigin.transform.position);
            }
            handMater.color = colorStay;
            ShowLine.ShotObj = null;
            ShowLine.ObjInSelecting = null;
            if (ShowLine.HitPos.activeSelf)
            {
                ShowLine.HitPos.SetActive(false);
            }
            return;
        }

        // Brings back the last used object from the name Lab3D kept, for example after the
        // reference was lost.
        if (ShowLine.lastUseObj == null && Lab3D.lastSelectedGmeObjName != "")
        {
            ShowLine.lastUseObj = GameObject.Find(Lab3D.lastSelectedGmeObjName);
        }
        // A held object is steered by CtrUse. Otherwise ChooseUse checks for a new grab, and
        // movement starts either from a touched pad direction (rocker mode) or from a pad press.
        if (ShowLine.UseObj != null)
        {
            CtrUse();
        }
        else
        {
            ChooseUse();
            if (ShowLine.IsRocker)
            {
                if (ShowLine.MoveState != -1 && ShowLine.TouchInt != 0)
                {
                    ShowLine.Droping = true;
                }
            }
            else if (ShowLine.MoveState != -1 && ShowLine.isAxisPressed)
            {
                ShowLine.Droping = true;
            }
        }
        // Turns the hit marker back on after UI mode hid it.
        if (!ShowLine.HitPos.activeSelf)
        {
            ShowLine.HitPos.SetActive(true);
        }
        // Saved at the end of the frame. On the next frame PlayerInputTest refreshes
        // VRcontroller_pos first, so the two values differ by exactly one frame of hand motion.
        ShowLine.VRcontroller_Lastpos = ShowLine.VRcontroller_pos;

        //松开后按惯性继续移动
        if (!ShowLine.isAxisPressed && fTranslateSpeedOld != 0f && iTouChIntOld != 0)
        {
            // Coasting after the pad is released: the speed decays by 0.9 each frame. Starting
            // from 0.01, it falls below 0.0003 after 34 frames (0.01 × 0.9^34 ≈ 0.00028) and is
            // then set to zero. Translate uses the root's local space, so the world direction is
            // applied relative to the root's rotation.
            fTranslateSpeedOld *= 0.9f;
            if (iTouChIntOld == 1)
            {
                base.transform.root.Translate(ShowLine.VRcontroller_dir * fTranslateSpeedOld);
            }
            else if (iTouChIntOld == 2)
            {
                base.transform.root.Translate(-ShowLine.VRcontroller_dir * fTranslateSpeedOld);
            }
            else if (iTouChIntOld == 3)
            {
                base.transform.root.Translate(-ShowLine.VRcontroller_obj.transform.right * fTranslateSpeedOld);
            }
            else if (iTouChIntOld == 4)
            {
                base.transform.root.Translate(ShowLine.VRcontroller_obj.transform.right * fTranslateSpeedOld);
            }
            if (fTranslateSpeedOld < 0.0003f)
            {
                fTranslateSpeedOld = 0f;
            }
        }
    }

   /// <summary>
   /// Runs after every Update, so the held object ends each frame on the ShotableObject layer,
   /// whatever layer other scripts gave it during Update.
   /// </summary>
   [MethodImplAttribute(MethodImplOptions.NoInlining)]
    void LateUpdate()
    {
        if (ShowLine.UseObj != null)
        { 
          ShowLine.UseObj.layer = LayerMask.NameToLayer("ShotableObject");
        }
    }
    #endregion

    #region 逻辑方法

    /// <summary>
    /// 创建物体的方式
    /// </summary>
    /// <param name="i"></param>
    [MethodImplAttribute(MethodImplOptions.NoInlining)]
    private void VRCreatOBJ(int i)
    {
        // Moves the object being created along with the pointer. Mode i = 2 follows a fixed plane,
        // and mode i = 1 follows Device-layer surfaces. Releasing the trigger or pad ends
        // creation.
        Vector3 newpos;
        Ray ray;
        RaycastHit hit;
        int layerMask;
        LabObject labObject;
        // The new object's rotation is reset every frame, so it always stays axis-aligned while it
        // is placed.
        if (ShowLine.isCreatingObj != null)
        {
            ShowLine.isCreatingObj.transform.rotation = Quaternion.identity;
        }
        if (i == 2)
        {
            // Plane_Line_Point is given normal (0,0,1) through the world origin, plus the
            // controller's direction and position. The result becomes the object's position.
            newpos = ShowLine.Plane_Line_Point(new Vector3(0, 0, 1), Vector3.zero, ShowLine.VRcontroller_dir, ShowLine.VRcontroller_pos);
            ShowLine.isCreatingObj.transform.position = newpos;

            // When the trigger or pad is released, the VRGameObject component is removed, creation
            // stops, HitPos is detached, and ReleasedUse drops the object.
            if (ShowLine.TriggerReleasedThisFrame || ShowLine.AxisReleasedThisFrame)
            {
                Destroy(ShowLine.isCreatingObj.GetComponent<VRGameObject>());
                ShowLine.IsCreating = false;
                ShowLine.HitPos.transform.SetParent(null);
                ReleasedUse();
            }
        }
        else if (i == 1)
        {
            // Only the Device layer within 10 m counts here. If the ray misses, the object stays
            // where it was last put.
            ray = new Ray(ShowLine.RayOrigin.transform.position, ShowLine.VRcontroller_dir);
            layerMask = 1 << LayerMask.NameToLayer("Device");
            if (Physics.Raycast(ray, out hit, 10, layerMask))
            {
                ShowLine.isCreatingObj.transform.position = hit.point;
            }

            if (ShowLine.TriggerReleasedThisFrame || ShowLine.AxisReleasedThisFrame)
            {
                ShowLine.IsCreating = false;
                ShowLine.HitPos.transform.SetParent(null);
                // On release the ray is cast again. A hit places the object for good. A miss
                // deletes the last selected lab object, which cancels the creation.
                if (Physics.Raycast(ray, out hit, 10, layerMask))
                {
                    Destroy(ShowLine.isCreatingObj.GetComponent<VRGameObject>());
                    ShowLine.isCreatingObj.transform.position = hit.point;
                }
                else
                {
                    labObject = Lab3D.FindLabObjectByName(Lab3D.lastSelectedGmeObjName);
                    if (labObject == null)
                    {
                        print("创建物体失败");
                    }
                    else
                    {
                        Lab3D.DeleteLabObject(labObject.gmeObj.name);
                    }
                }
                ReleasedUse();
            }
        }
    }
    
    /// <summary>
    /// 释放使用物体
    /// </summary>
    [MethodImplAttribute(MethodImplOptions.NoInlining)]
    void ReleasedUse()
    { 
        // The request flag is cleared first, so even a release with nothing held uses up an
        // IsResUse request.
        ShowLine.IsResUse = false;
        if (ShowLine.UseObj == null)
        {
            return;
        }

        Vector3 f;
        // Objects that are being created, and plain children with no TCControler, get their
        // hierarchy restored. MoveGameObjectToScene only accepts root objects, so the parent is
        // cleared first.
        if (ShowLine.UseObj.GetComponent<VRGameObject>() != null
            || (ShowLine.UseObj.GetComponent<TCControler>() == null && ShowLine.UseObj.transform.parent != null))
        {
            ShowLine.UseObj.transform.parent = null;
            SceneManager.MoveGameObjectToScene(ShowLine.UseObj, SceneManager.GetActiveScene());
            // The world position is saved and written back after re-parenting, so the object stays
            // exactly where it was dropped.
            f = ShowLine.UseObj.transform.position;
            if (ShowLine.HitParnet != null)
            {
                // Puts the object back under the parent and at the sibling index recorded at grab
                // time, and sets that parent to the Device layer.
                ShowLine.UseObj.transform.parent = ShowLine.HitParnet.transform;
                ShowLine.UseObj.transform.SetSiblingIndex(ShowLine.ChildIndex);
                ShowLine.HitParnet.layer = LayerMask.NameToLayer("Device");
            }
            else
            {
                ShowLine.UseObj.transform.parent = null;
            }
            ShowLine.UseObj.transform.position = f;
        }

        // Remembers this object as the last one used, stores its root name as the Lab3D selection,
        // and clears all grab state so ChooseUse can pick again next frame.
        ShowLine.lastUseObj = ShowLine.UseObj;
        Lab3D.lastSelectedGmeObjName = ShowLine.lastUseObj.transform.root.name;
        Lab3D.isMouseSelected = false;
        ShowLine.UseObj = null;
        ShowLine.HitParnet = null;
        ShowLine.ObjInHandforTrigger = null;
        ShowLine.HitPos.transform.SetParent(null);
        ShowLine.UsedByTrigger = false;
        ShowLine.UsedByRay = false;
    }

    /// <summary>
    /// VR场景运动函数
    /// </summary>
    /// <param name="i">0：抛物线瞬移，1：按触控板方向平移</param>
    [MethodImplAttribute(MethodImplOptions.NoInlining)]
    void PlayerMove(int i)
    {
        // Mode i = 0 aims and performs a teleport along the arc. Mode i = 1 glides the rig in the
        // pad direction. Both clear ShowLine.Droping when they finish.
        float OldSpeed;
        // The arc is redrawn every frame. When the pad is released or the finger leaves it, the
        // rig jumps if a landing was found. Example: Drop_point (5,0.1,3) with head local
        // (0.2,1.7,-0.1) gives root (4.8,0.1,3.1). Only the head's horizontal offset is removed,
        // so the head ends up above the marker.
        if (i == 0)
        {
            DrawArc();
            if (ShowLine.AxisReleasedThisFrame || ShowLine.TouchInt == 0)
            {
                if (_canMove)
                {
                    base.gameObject.transform.root.position = ShowLine.Drop_point - ShowLine.VR_Head.transform.localPosition + new Vector3(0f, ShowLine.VR_Head.transform.localPosition.y, 0f);
                }
                // The arc is hidden and movement ends even when there was no landing.
                Line_Parent.SetActive(false);
                ShowLine.Droping = false;
            }
        }
        else if (i == 1)
        {
            // Each frame adds deltaTime × 0.01, clamped to 0.01. When paused, deltaTime is 0, so a
            // fixed step of 0.2/1200 is added instead.
            OldSpeed = 0;
            if (Time.timeScale == 0)
                OldSpeed = 0.2f / 1200;
            else
            {
                OldSpeed = (Time.deltaTime * 0.01f);
            }
            fTranslateSpeed += OldSpeed;
            if (fTranslateSpeed > 0.01f)
            {
                fTranslateSpeed = 0.01f;
            }

            // Direction codes from the pad: 1 is along the controller's forward, 2 is backward, 3
            // is to the controller's left, 4 is to its right. Any other value stops the glide.
            if (ShowLine.TouchInt == 1)
            {
                base.transform.root.Translate(ShowLine.VRcontroller_dir * (this.fTranslateSpeed));
            }
            else if (ShowLine.TouchInt == 2)
            {
                base.transform.root.Translate((-ShowLine.VRcontroller_dir) * (this.fTranslateSpeed));
            }
            else if (ShowLine.TouchInt == 3)
            {
                base.transform.root.Translate((-ShowLine.VRcontroller_obj.transform.right) * (this.fTranslateSpeed));
            }
            else if (ShowLine.TouchInt == 4)
            {
                base.transform.root.Translate((ShowLine.VRcontroller_obj.transform.right) * (this.fTranslateSpeed));
            }
            else
            {
                ShowLine.Droping = false;
            }

            // The release frame is skipped because PlayerInputTest has just set TouchInt to 0.
            // Saving it would erase the direction the coast in Update needs.
            if (!ShowLine.AxisReleasedThisFrame)
            {
                iTouChIntOld = ShowLine.TouchInt;
                fTranslateSpeedOld = fTranslateSpeed;
            }
            else
            {
                ShowLine.Droping = false;
            }
        }
    }
    
    /// <summary>
    /// 进行使用和对使用物体的操作
    /// </summary>
    [MethodImplAttribute(MethodImplOptions.NoInlining)]
    void CtrUse()
    {
        // Steers the object picked in ChooseUse. An object tied to a controller is moved through
        // MoveGameObjectByVROperator. Any other object is parented to the hand so it follows the
        // hand rigidly.
        bool hasTranslateControl = false;
        for (int index = 0; index < Lab3D.tranCtrls.Count; index++)
        {
            if (Lab3D.tranCtrls[index].gameObject == ShowLine.UseObj)
            {
                hasTranslateControl = true;
                break;
            }
        }

        //是否由控制器移动
        bool isOperated = ShowLine.UseObj.GetComponent<VRGameObject>() == null
            && (ShowLine.UseObj.GetComponent<TCControler>() != null || hasTranslateControl || isHasTCBoxA);

        // An object counts as operated when it is not being created and has a TCControler, a Lab3D
        // translate control or a TCBoxA link. For a ray grab the pointer ends at HitPos, which is
        // a child of the object, so the line follows the grabbed spot.
        if (ShowLine.UsedByRay)
        {
            _stylusLine.SetPosition(1, ShowLine.HitPos.transform.position);
            if (isOperated)
            {
                MoveGameObjectByVROperator(ShowLine.UseObj, ShowLine.VRcontroller_Lastpos, ShowLine.VRcontroller_pos);
                return;
            }
            if (ShowLine.UseObj.transform.parent != ShowLine.VRcontroller_obj.transform)
            {
                // The parent is only re-recorded when a parent was already stored at grab time.
                // Then the object's local offset under the controller is kept in localPosition.
                if (ShowLine.HitParnet != null && ShowLine.UseObj.transform.parent != null)
                {
                    ShowLine.HitParnet = ShowLine.UseObj.transform.parent.gameObject;
                }
                ShowLine.UseObj.transform.parent = ShowLine.VRcontroller_obj.transform;
                localPosition = ShowLine.UseObj.transform.localPosition;
            }
            if (!ShowLine.IsCreating)
            {
                ShowLine.CtrOBJ();
            }
        }
        else if (ShowLine.UsedByTrigger)
        {
            // A hand-contact grab works the same way but hides the pointer and does not update
            // HitParnet.
            if (isOperated)
            {
                MoveGameObjectByVROperator(ShowLine.UseObj, ShowLine.VRcontroller_Lastpos, ShowLine.VRcontroller_pos);
            }
            else if (ShowLine.UseObj.transform.parent != ShowLine.VRcontroller_obj.transform)
            {
                ShowLine.UseObj.transform.parent = ShowLine.VRcontroller_obj.transform;
                localPosition = ShowLine.UseObj.transform.localPosition;
            }
            _stylusLine.SetPosition(1, ShowLine.RayOrigin.transform.position);
        }
    }

    /// <summary>
    /// 选择要使用的物体
    /// </summary>
    [MethodImplAttribute(MethodImplOptions.NoInlining)]
    private void ChooseUse()
    {
        // Picks what the hand or ray is over and, only on the frame the trigger is pressed, makes
        // it the held object. It also records the grab offset, the original parent and the TCBoxA
        // state.
        LabObject labObj;
        // Hand contact has priority: while the hand touches something, no ray is cast.
        if (ShowLine.ObjInHandforTrigger != null)
        {
            ShowLine.ObjInHandforRay = null;
            ShowLine.ObjInSelecting = ShowLine.ObjInHandforTrigger;
            _stylusLine.SetPosition(1, ShowLine.RayOrigin.transform.position);
        }
        else
        {
            RayCastObj();
            ShowLine.ObjInSelecting = ShowLine.ObjInHandforRay != null ? ShowLine.ObjInHandforRay : null;
        }

        // Hovering only updates ObjInSelecting. Nothing is grabbed until the trigger goes down.
        if (!ShowLine.TriggerPressedThisFrame)
        {
            return;
        }

        ShowLine.UseObj = ShowLine.ObjInSelecting;
        // Both grab kinds need TriggerByVR to be 0. The parent and sibling index are stored so
        // ReleasedUse can restore the hierarchy.
        if (ShowLine.ObjInHandforTrigger != null && ShowLine.TriggerByVR == 0)
        {
            if (ShowLine.ObjInHandforTrigger.transform.parent != null)
            {
                ShowLine.HitParnet = ShowLine.ObjInHandforTrigger.transform.parent.gameObject;
                ShowLine.ChildIndex = ShowLine.UseObj.transform.GetSiblingIndex();
            }
            ShowLine.UsedByTrigger = true;
        }
        else if (ShowLine.ObjInHandforRay != null && ShowLine.TriggerByVR == 0)
        {
            // `hit` is the field RayCastObj filled this frame. HitPos is placed at that point as a
            // child of the object.
            ShowLine.HitPos.transform.parent = ShowLine.UseObj.transform;
            ShowLine.HitPos.transform.position = hit.point;
            if (ShowLine.ObjInHandforRay.transform.parent != null)
            {
                ShowLine.HitParnet = ShowLine.ObjInHandforRay.transform.parent.gameObject;
                ShowLine.ChildIndex = ShowLine.UseObj.transform.GetSiblingIndex();
            }
            ShowLine.UsedByRay = true;
        }

        if (ShowLine.UseObj != null)
        {
            Lab3D.lastSelectedGmeObjName = ShowLine.UseObj.transform.root.name;
            if (ShowLine.lastUseObj)
            {
                ShowLine.CheckChild(ShowLine.lastUseObj, 1);
            }
            if (ShowLine.UseObj.tag == "Nomal")
            {
                ShowLine.CheckChild(ShowLine.UseObj.transform.root.gameObject, 2);
            }
            else if (ShowLine.UseObj.tag == "Player")
            {
                ShowLine.UseObj.layer = LayerMask.NameToLayer("ShotableObject");
            }

            // Grab offset from the object's origin to the grabbed point. Example: hit (1,1,1) on
            // an object at (0.5,1,1) gives (0.5,0,0). Moves then subtract it, so the same spot
            // stays under the ray or hand.
            if (ShowLine.UsedByRay)
            {
                ShowLine.relativeVector3 = hit.point - ShowLine.UseObj.transform.position;
            }
            else if (ShowLine.UsedByTrigger)
            {
                ShowLine.relativeVector3 = ShowLine.VRcontroller_pos - ShowLine.UseObj.transform.position;
            }

            // Checks the links again on every grab. The first TCBoxA link found sets isHasTCBoxA.
            isHasTCBoxA = false;
            labObj = Lab3D.FindLabObjectByGameObject(ShowLine.UseObj);
            if (labObj != null)
            {
                foreach (Lab3D.LinkedTo item in labObj.linkedTos)
                {
                    if (item.linkType == "TCBoxA")
                    {
                        isHasTCBoxA = true;
                        ShowLine.RayCastPoint = hit.point;
                        break;
                    }
                }
            }
            // RayCastPoint is also set when there is no TCBoxA link, including for hand grabs,
            // where `hit` is left over from the last raycast.
            ShowLine.RayCastPoint = hit.point;
            Lab3D.FindLabObjectByName(ShowLine.UseObj.name);
        }
        else if (!ShowLine.IsVRUI && ShowLine.lastUseObj != null && Lab3D.mouseState == 1)
        {
            // On a trigger press with nothing to grab, the previous object is still passed to
            // CheckChild with 1.
            ShowLine.CheckChild(ShowLine.lastUseObj, 1);
        }
    }

    /// <summary>
    /// 射线检测物体
    /// </summary>
    [MethodImplAttribute(MethodImplOptions.NoInlining)]
    private void RayCastObj()
    {
        // Casts the pointer ray. It sets ShotObj, ObjInHandforRay, NormalTr, HitPos and the
        // pointer's end, and changes layers when a "Player" object is clicked.
        LayerMask operationsLayer, defaultLayer, devicceLayer, noneLayer;
        if (ShowLine.ObjInHandforRay != null || ShowLine.ShotObj != null)
        {
            handMater.color = colorStay;
        }
        else
        {
            handMater.color = colorExit;
        }

        // For 0.2 s after the hand leaves a trigger collider, no ray is cast. Example: an exit at
        // 10.0 s blocks rays until 10.2 s.
        if (Time.time - ShowLine.fTimeTriggleExit < 0.2f && ShowLine.fTimeTriggleExit != 0f)
        {
            _stylusLine.SetPosition(1, ShowLine.RayOrigin.transform.position);
            return;
        }

        // While TriggerByVR is not 0, ShotObj is kept. Once the trigger is up, a value of 2 goes
        // back to 0.
        if (ShowLine.TriggerByVR == 0)
        {
            ShowLine.ShotObj = null;
        }
        ShowLine.ObjInHandforRay = null;
        if (!ShowLine.isTriggerPressed && ShowLine.TriggerByVR == 2)
        {
            ShowLine.TriggerByVR = 0;
        }

        Ray ray = new Ray(ShowLine.RayOrigin.transform.position, ShowLine.VRcontroller_dir);
        // If a named layer does not exist, NameToLayer returns -1, and in C# 1 << -1 sets bit 31.
        devicceLayer = 1 << LayerMask.NameToLayer("Device");
        noneLayer = 1 << LayerMask.NameToLayer("VR_None");
        operationsLayer = 1 << LayerMask.NameToLayer("VR_Operation");
        // Two passes: if anything on VR_Operation is within 100 m, only that layer is used.
        // Otherwise every layer except Device and VR_None is used. So operation objects win even
        // when something else is in front of them.
        if (Physics.Raycast(ray, out hit, 100f, operationsLayer))
        {
            defaultLayer = operationsLayer;
        }
        else
        {
            defaultLayer = ~(devicceLayer | noneLayer);
        }

        if (Physics.Raycast(ray, out hit, 100f, defaultLayer))
        {
            // With TriggerByVR at 2, ShotObj stays on its earlier target even though the ray
            // moved.
            if (ShowLine.TriggerByVR != 2)
            {
                ShowLine.ShotObj = hit.collider.gameObject;
            }
            ShowLine.HitPos.transform.position = hit.point;
            ShowLine.NormalTr = null;
            // Objects tagged "Normal" are kept as NormalTr and cannot be grabbed. Any other hit is
            // passed up through CheckParent to find the selectable object.
            if (hit.collider.transform.tag == "Normal")
            {
                ShowLine.NormalTr = hit.collider.gameObject;
            }
            else
            {
                ShowLine.ObjInHandforRay = ShowLine.CheckParent(hit.collider.transform);
            }

            // Clicking a "Player" object moves all players and player controllers to Device and
            // clears every isPlayerControlSelected flag. Only the clicked collider gets
            // ShotableObject.
            if (ShowLine.TriggerPressedThisFrame && hit.collider.transform.tag == "Player")
            {
                foreach (GameObject item in Lab3D.Players)
                {
                    item.layer = LayerMask.NameToLayer("Device");
                }
                foreach (GameObject item in Lab3D.PlayerControllers)
                {
                    item.layer = LayerMask.NameToLayer("Device");
                }
                foreach (LabObject item in Lab3D.labObjs)
                {
                    item.isPlayerControlSelected = false;
                }
                hit.collider.gameObject.layer = LayerMask.NameToLayer("ShotableObject");
            }
            _stylusLine.SetPosition(1, hit.point);
        }
        else
        {
            if (ShowLine.ObjInHandforRay != null && ShowLine.ObjInHandforTrigger == null)
            {
                HandVibrate(1000, colorExit);
            }
            ShowLine.ObjInHandforRay = null;
            ShowLine.ShotObj = null;
            // With nothing hit, the pointer is drawn 6 m along the controller direction.
            _stylusLine.SetPosition(1, ShowLine.VRcontroller_dir * 6 + ShowLine.RayOrigin.transform.position);
        }
    }

    /// <summary>
    /// 手柄提示（改变射线颜色）
    /// </summary>
    [MethodImplAttribute(MethodImplOptions.NoInlining)]
    private void HandVibrate(ushort i, Color co)
    {
        // Sets the shared pointer and arc material to the given colour.
        handMater.color = co;
    }


    /// <summary>
    /// 移动物体的方式
    /// </summary>
    /// <param name="tmpGmeObj"></param>
    /// <param name="oldPosition"></param>
    /// <param name="newPosotion"></param>
    [MethodImplAttribute(MethodImplOptions.NoInlining)]
    void MoveGameObjectByVROperator(GameObject tmpGmeObj, Vector3 oldPosition, Vector3 newPosotion)
    {
        // Moves a grabbed object under constraints. The first Lab3D translate control that matches
        // it wins. If none matches, a TCBoxA link keeps the object's Z fixed. Otherwise the object
        // follows the controller's world delta. All three paths then call FixPosition and send
        // name-based messages.
        Vector3 fixPoint;
        bool isMoved = false;
        LabObject labObj = Lab3D.FindLabObjectByName(tmpGmeObj.name);

        foreach (Lab3D.TranslateControl item in Lab3D.tranCtrls)
        {
            float smallObjX = 0;
            float smallObjY = 0;
            float smallObjZ = 0;

            if (item.gameObject != tmpGmeObj)
            {
                continue;
            }

            // Type 0 moves freely by the controller's world delta for this frame.
            if (item.type == 0)
            {
                tmpGmeObj.transform.Translate(newPosotion - oldPosition, Space.World);
                print(newPosotion + " " + oldPosition);
            }
            else
            {
                // The control plane is placed under the object's parent, using the control's local
                // position and rotation, so later constraints work in that parent's space.
                TCControlPlane.transform.SetParent(tmpGmeObj.transform.parent);
                TCControlPlane.transform.localRotation = Quaternion.identity;
                TCControlPlane.transform.localPosition = item.position;
                TCControlPlane.transform.Rotate(item.rotate);

                // For a ray grab the plane is moved to the grab point, and the object sits where
                // the ray hits Device, minus the grab offset. If nothing on Device is hit, it
                // stays put.
                if (ShowLine.UsedByRay)
                {
                    TCControlPlane.transform.position = ShowLine.RayCastPoint;
                    Ray ray = new Ray(ShowLine.RayOrigin.transform.position, ShowLine.VRcontroller_dir);
                    LayerMask devLayer = 1 << LayerMask.NameToLayer("Device");
                    if (Physics.Raycast(ray, out RaycastHit devHit, 100, devLayer))
                    {
                        tmpGmeObj.transform.position = devHit.point - ShowLine.relativeVector3;
                    }
                }
                else if (ShowLine.UsedByTrigger)
                {
                    // For a hand grab, GetFootOfPlane3D is given the controller position and the
                    // plane's local up direction and position. The result, minus the grab offset,
                    // becomes the new position.
                    fixPoint = Math3D.GetFootOfPlane3D(ShowLine.VRcontroller_pos, TCControlPlane.transform.TransformDirection(0, 1, 0), TCControlPlane.transform.position);
                    tmpGmeObj.transform.position = fixPoint - ShowLine.relativeVector3;
                }

                // Type 1 with limits clamps each local axis. Example: min (-1,0,0), max (1,2,0)
                // and local (1.5,-0.2,0.3) give (1,0,0).
                if (item.type == 1 && item.isCheckMinMax)
                {
                    smallObjX = tmpGmeObj.transform.localPosition.x;
                    smallObjY = tmpGmeObj.transform.localPosition.y;
                    smallObjZ = tmpGmeObj.transform.localPosition.z;
                    if (smallObjX < item.min.x) smallObjX = item.min.x;
                    if (smallObjX > item.max.x) smallObjX = item.max.x;
                    if (smallObjY < item.min.y) smallObjY = item.min.y;
                    if (smallObjY > item.max.y) smallObjY = item.max.y;
                    if (smallObjZ < item.min.z) smallObjZ = item.min.z;
                    if (smallObjZ > item.max.z) smallObjZ = item.max.z;
                    tmpGmeObj.transform.localPosition = new Vector3(smallObjX, smallObjY, smallObjZ);
                }

                // Types 2 and 3 snap the local position onto the line from lineBegin to lineEnd
                // with GetFootOfLine3D, passing false for type 2 and true for type 3.
                if (item.type == 2)
                {
                    tmpGmeObj.transform.localPosition = Math3D.GetFootOfLine3D(tmpGmeObj.transform.localPosition, item.lineBegin, item.lineEnd, false);
                }
                else if (item.type == 3)
                {
                    tmpGmeObj.transform.localPosition = Math3D.GetFootOfLine3D(tmpGmeObj.transform.localPosition, item.lineBegin, item.lineEnd, true);
                }
            }
            // Only the first matching control is applied.
            isMoved = true;
            break;
        }

        // With no matching control, the first TCBoxA link is used. Its linked LabObject is looked
        // up by guid.
        if (labObj != null && !isMoved)
        {
            foreach (Lab3D.LinkedTo item in labObj.linkedTos)
            {
                if (item.linkType != "TCBoxA")
                {
                    continue;
                }
                // The plane's position from the linked object is replaced straight away by
                // RayCastPoint. Only the 90° X rotation remains from this setup.
                LabObject linkObj = Lab3D.FindLabObjectByGuid(item.guid);
                TCControlPlane.transform.position = linkObj.gmeObj.transform.position;
                TCControlPlane.transform.rotation = Quaternion.identity;
                TCControlPlane.transform.Rotate(90, 0, 0);
                TCControlPlane.transform.position = ShowLine.RayCastPoint;

                Ray ray = new Ray(ShowLine.RayOrigin.transform.position, ShowLine.VRcontroller_dir);
                LayerMask devLayer = 1 << LayerMask.NameToLayer("Device");
                if (Physics.Raycast(ray, out RaycastHit devHit, 100, devLayer))
                {
                    if (ShowLine.UsedByRay)
                    {
                        tmpGmeObj.transform.position = devHit.point - ShowLine.relativeVector3;
                    }
                    else if (ShowLine.UsedByTrigger)
                    {
                        tmpGmeObj.transform.position = ShowLine.VRcontroller_pos - ShowLine.relativeVector3;
                    }
                }
                isMoved = true;
                // Z is locked to the linked object's Z. Example: a linked object at z = 2 keeps
                // this object at z = 2 while x and y follow the ray.
                tmpGmeObj.transform.position = new Vector3(tmpGmeObj.transform.position.x, tmpGmeObj.transform.position.y, Lab3D.FindLabObjectByGuid(item.guid).gmeObj.transform.position.z);
                break;
            }
        }

        // Unconstrained fallback. Example: the hand moving from (0,1,0) to (0.02,1,0.01) shifts
        // the object by (0.02,0,0.01).
        if (!isMoved)
        {
            tmpGmeObj.transform.Translate(newPosotion - oldPosition, Space.World);
        }

        // labObj may be null here, when no LabObject has this name.
        Lab3D.FixPosition(labObj);
        ShowLine.oldPositionUsedByMove = tmpGmeObj.transform.position;
        ShowLine.isFirstMove = false;

        // These objects send a fixed message to their parent, chosen by their own name. With
        // Unity's default RequireReceiver option, a parent without that method logs an error.
        if (tmpGmeObj.name == "BodyLargeDieWindow")
        {
            tmpGmeObj.transform.parent.gameObject.SendMessage("RobotRight12PMouseEnter");
        }
        else if (tmpGmeObj.name == "LongPost")
        {
            tmpGmeObj.transform.parent.gameObject.SendMessage("DecisionTreeMouseDrag");
        }
        else if (tmpGmeObj.name == "SafeWindowsDoor22")
        {
            tmpGmeObj.transform.parent.gameObject.SendMessage("LeadAcidBatteryMouseEnter");
        }
        else if (tmpGmeObj.name == "RobotRight12P")
        {
            tmpGmeObj.transform.parent.gameObject.SendMessage("TestGasHoleMouseExit");
        }
        else if (tmpGmeObj.name == "JGHC_GyJ_ZYQ_PVC_8-3h-b_DNJ_PJ")
        {
            tmpGmeObj.transform.parent.gameObject.SendMessage("LongEarPVCMouseEnter");
        }
        else if (tmpGmeObj.name == "CalendarLampCtrl")
        {
            tmpGmeObj.transform.parent.gameObject.SendMessage("RobotRight13MouseEnter");
        }
        else if (tmpGmeObj.name == "BodyWindow")
        {
            tmpGmeObj.transform.parent.gameObject.SendMessage("SafeWindowsDoor22OnMouseDrag");
        }
        else if (tmpGmeObj.name == "DecisionTree")
        {
            tmpGmeObj.transform.parent.gameObject.SendMessage("JGHC_GyJ_ZYQ_11-6k_MouseDown");
        }
        else if (tmpGmeObj.name == "BalanceDigital")
        {
            tmpGmeObj.transform.parent.gameObject.SendMessage("DisplayMouseEnter");
        }
        else if (tmpGmeObj.name == "LongEar_a")
        {
            tmpGmeObj.transform.parent.gameObject.SendMessage("JGHC_GyJ_HeaterManifoldMouseEnter");
        }
        else if (tmpGmeObj.name == "JGHC_GyJ_ZYQ_PVC_8-3h-b_DNJ_PJ (1)")
        {
            tmpGmeObj.transform.parent.gameObject.SendMessage("JGHC_GyJ_HeaterInputPipeMouseEnter");
        }
        else if (tmpGmeObj.name == "SafeWindowSash")
        {
            tmpGmeObj.transform.parent.gameObject.SendMessage("DecisionTreeMouseExit");
        }
    }

    /// <summary>
    /// 曲线的线段初始化
    /// </summary>
    [MethodImplAttribute(MethodImplOptions.NoInlining)]
    void CreateArc()
    {
        // Without Line_Parent no segments are made and LineRendererList stays unset, so teleport
        // mode needs Line_Parent assigned. Segments start disabled and share handMater.
        GameObject b;
        if (!Line_Parent)
        {
            return;
        }
        LineRendererList = new List<LineRenderer>(segmentCount);
        for (int a = 0; a < segmentCount; a++)
        {
            b = new GameObject("segment_" + a);
            b.transform.SetParent(Line_Parent.transform);
            LineRendererList.Add(b.AddComponent<LineRenderer>());
            LineRendererList[a].startWidth = 0.01f;
            LineRendererList[a].endWidth = 0.01f;
            LineRendererList[a].material = handMater;
            LineRendererList[a].shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.Off;
            LineRendererList[a].receiveShadows = false;
            LineRendererList[a].lightProbeUsage = UnityEngine.Rendering.LightProbeUsage.Off;
            LineRendererList[a].reflectionProbeUsage = UnityEngine.Rendering.ReflectionProbeUsage.Off;
            LineRendererList[a].enabled = false;
        }
    }

    /// <summary>
    /// 绘制投掷轨迹
    /// </summary>
    [MethodImplAttribute(MethodImplOptions.NoInlining)]
    private void DrawArc()
    {
        // Draws the teleport arc as moving dashes, from the scroll offset out to the landing time
        // from GetHitTime. Segments it does not use are hidden.
        float segmentTime;
        float startTime;
        float endTimeOffset;
        int index;
        Vector3 startPosition;
        Vector3 endPosition;

        if (!Line_Parent.activeSelf)
        {
            Line_Parent.SetActive(true);
        }
        // The scene sets arcDuration, the arc's whole time; each segment covers an equal share.
        segmentTime = arcDuration / segmentCount;
        arcSpeed = (HandModel.transform.forward) * startVelocity;//手柄前进速度
        // The offset runs at 0.2 × real time and wraps after segmentTime + segmentBreak. Example:
        // arcDuration 2 gives segmentTime 0.1, so the 0.6 period resets after 3 s.
        currentTimeOffset = (Time.time - arcTimeOffset) * 0.2f;
        if (currentTimeOffset > segmentTime + segmentBreak)
        {
            currentTimeOffset = 0;
            arcTimeOffset = Time.time;
        }
        startTime = currentTimeOffset;
        // GetHitTime also moves the landing marker and sets _canMove and the colour, so it must
        // run before the dashes that depend on hitTime.
        hitTime = GetHitTime(out hitInfo);

        index = 0;
        while (index < segmentCount)
        {
            // Example: segmentTime 0.1, break 0.5, offset 0, hitTime 0.7. Dash 0 covers [0, 0.1]
            // and dash 1 covers [0.6, 0.7]. The next start, 1.2, is past the hit, so the loop
            // stops with index 2 and HideLine(2) hides the rest.
            endTimeOffset = startTime + segmentTime;
            startPosition = GetTimePosition(startTime);
            endPosition = GetTimePosition(endTimeOffset);
            SetPostion(index, startPosition, endPosition);
            startTime += segmentTime + segmentBreak;
            index++;
            if (startTime > hitTime)
            {
                break;
            }
        }
        //将剩余的线段隐藏。
        HideLine(index);
    }

    /// <summary>
    /// 根据初始文化计算曲线的位置和终点位置
    /// </summary>
    /// <param name="index">当前曲线的编号</param>
    /// <param name="StartPostion">曲线开始位置</param>
    /// <param name="endPostion">曲线结束位置</param>
    [MethodImplAttribute(MethodImplOptions.NoInlining)]
    public void SetPostion(int index, Vector3 StartPostion, Vector3 endPostion)
    {
        // Enables the segment and gives it both ends. Index must be below segmentCount.
        LineRendererList[index].enabled = true;
        LineRendererList[index].SetPosition(0, StartPostion);
        LineRendererList[index].SetPosition(1, endPostion);
    }

    /// <summary>
    /// 计算当前时间曲线上的位置
    /// </summary>
    /// <param name="time"></param>
    /// <returns></returns>
    [MethodImplAttribute(MethodImplOptions.NoInlining)]
    public Vector3 GetTimePosition(float time)
    {
        // Ballistic position p = hand + v·t + ½·g·t². Example: v = (0,0,4), g = (0,-9.81,0), t =
        // 0.5 gives an offset of (0,-1.226,2).
        Vector3 alpha = IsUseGravity ? Physics.gravity : Vector3.zero;
        return HandModel.transform.position + time * arcSpeed + 0.5f * time * time * alpha;
    }
    /// <summary>
    /// 曲线与物体的碰撞点，碰撞物体的信息
    /// </summary>
    /// <param name="hitInfo"></param>
    /// <returns></returns>
    [MethodImplAttribute(MethodImplOptions.NoInlining)]
    public float GetHitTime(out RaycastHit hitInfo)
    {
        // Walks the arc from t = 0 to arcDuration in segmentCount line casts. The first hit
        // returns the time interpolated within that segment. Example: a hit 0.2 m along a 0.5 m
        // segment from t = 0.3 to 0.4 gives 0.3 + 0.4 × 0.1 = 0.34.
        float segmentTime = arcDuration / segmentCount;
        float startTime = 0f;
        float endTime;
        float totalDistance;
        float oldDistance;
        Vector3 lastResult = GetTimePosition(startTime);
        Vector3 newPosition;
        Vector3 lastDrop_point;
        hitInfo = default(RaycastHit);
        for (int index = 0; index < segmentCount; index++)
        {
            endTime = segmentTime + startTime;
            newPosition = GetTimePosition(endTime);
            if (Physics.Linecast(lastResult, newPosition, out hitInfo, HitLayer))
            {
                _canMove = true;
                BiaoDian.transform.position = lastDrop_point = hitInfo.point + Vector3.up * 0.1f;
                ShowLine.Drop_point = lastDrop_point;
                BiaoDian.SetActive(true);
                totalDistance = Vector3.Distance(lastResult, newPosition);
                oldDistance = hitInfo.distance;
                handMater.color = Color.green;
                return startTime + oldDistance / totalDistance * segmentTime;
            }
            // Each missed segment sets the blocked state, so after a full miss the marker is
            // hidden, the colour is red, and float.MaxValue makes DrawArc draw every dash.
            _canMove = false;
            handMater.color = Color.red;
            BiaoDian.SetActive(false);
            lastResult = newPosition;
            startTime = endTime;
        }
        return float.MaxValue;
    }

    /// <summary>
    /// 隐藏投掷轨迹
    /// </summary>
    /// <param name="Num">从Num开始的线段被隐藏</param>
    [MethodImplAttribute(MethodImplOptions.NoInlining)]
    public void HideLine(int Num)
    {
        // Disables segments from Num up to segmentCount. The pool itself is kept.
        for (int a = Num; a < segmentCount; a++)
        {
            LineRendererList[a].enabled = false;
        }
    }
	/// <summary>
	/// The headset's tracking system name. It is read from OpenVR again on every access.
	/// </summary>
	public string hmd_TrackingSystemName
	{
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
		get
		{
			return GetStringProperty(ETrackedDeviceProperty.Prop_TrackingSystemName_String);
		}
	}

    /// <summary>
    /// 初始化SteamVR设备参数
    /// </summary>
    [MethodImplAttribute(MethodImplOptions.NoInlining)]
    private void VRStart()
    {
        // MoveState 0 makes teleporting the default movement mode. The root position is stored in
        // pos0 so Alt+L can return to it.
        ShowLine.MoveState = 0;
        pos0 = this.transform.root.position;
        if (HeadCamer != null)
        {
            ShowLine.VR_Head = HeadCamer; //头部
        }
        _decisionInDebugTime = Time.realtimeSinceStartup;
        hmd = OpenVR.System;

        // Each comparison reads the name again. For any system other than the first one named, the
        // rig moves back 0.5 m in Z. The second name turns on rocker-style pad movement.
        if (hmd_TrackingSystemName != "oculus")
        {
            base.transform.root.position += new Vector3(0f, 0f, -0.5f);
        }
        if (hmd_TrackingSystemName == "lighthouse")
        {
            ShowLine.IsRocker = true;
        }

        // Tips must already have its two children. VRStart reaches them without a null check.
        _tip_view = Tips.transform.GetChild(0);
        _tip_text = Tips.transform.GetChild(1).GetComponent<TextMesh>();

        ShowLine.VRcontroller_obj = HandModel;
        ShowLine.VRcontroller_Lastpos = HandModel.transform.position;

        if (VRCanvas != null && VRCanvasPos != null)
        {
            // A Lerp with t = 1 returns the target, so the canvas jumps straight to VRCanvasPos.
            VRCanvas.transform.position = Vector3.Lerp(VRCanvas.transform.position, VRCanvasPos.transform.position, 1);
        }
    }

    #region Tips 

    /// <summary>
    /// 增加高亮变换图层
    /// </summary>
    [MethodImplAttribute(MethodImplOptions.NoInlining)]
    void AddHighLight()
    {
        // Looks up the start and direction buttons by name, each frame until found, and adds a
        // VR_Hight component with StateObj 2 or 3 if one is missing.
        if (!ShowLine.Obj_trigger)
        {
            ShowLine.Obj_trigger = GameObject.Find("StartButton");
            if (ShowLine.Obj_trigger && ShowLine.Obj_trigger.GetComponent<VR_Hight>() == null)
            {
                ShowLine.Obj_trigger.AddComponent<VR_Hight>();
                ShowLine.Obj_trigger.GetComponent<VR_Hight>().StateObj = 2;
            }
        }
        if (!ShowLine.Obj_trackpad)
        {
            ShowLine.Obj_trackpad = GameObject.Find("DirectionButton");
            if (ShowLine.Obj_trackpad && ShowLine.Obj_trackpad.GetComponent<VR_Hight>() == null)
            {
                ShowLine.Obj_trackpad.AddComponent<VR_Hight>();
                ShowLine.Obj_trackpad.GetComponent<VR_Hight>().StateObj = 3;
            }
        }
    }

    #endregion
    #region VR_InPut
    /// <summary>
    ///手柄按键与TouchPad滑动的输入处理 
    /// </summary>
    [MethodImplAttribute(MethodImplOptions.NoInlining)]
    void PlayerInputTest()
    {
        // Copies the controller pose and SteamVR action states into ShowLine, works out edge
        // flags, pad direction and slide direction, handles the debug toggles, and in debug mode
        // sets the rig height.
        int b;

        //Alt+L 回到初始位置
        if ((Input.GetKey(KeyCode.LeftAlt) || Input.GetKey(KeyCode.RightAlt)) && Input.GetKeyDown(KeyCode.L))
        {
            // Alt+L puts the rig back at the position stored in VRStart.
            base.transform.root.position = pos0;
        }
        AddHighLight();
        ShowLine.VRcontroller_pos = HandModel.transform.position;
        ShowLine.VRcontroller_rot = HandModel.transform.rotation;
        ShowLine.VRcontroller_dir = HandModel.transform.forward;
        // The edge flags are cleared before the actions are read, so each one is true for exactly
        // one Update after the matching press or release.
        ShowLine.TriggerPressedThisFrame = false;
        ShowLine.TriggerReleasedThisFrame = false;
        ShowLine.AxisPressedThisFrame = false;
        ShowLine.AxisReleasedThisFrame = false;

        // A press sets the edge flag only if the trigger was not already down. Lab3D.mouseState
        // mirrors the trigger as 1 or 0.
        if (uiInteractAction.GetStateDown(handType))
        {
            if (!ShowLine.isTriggerPressed)
            {
                ShowLine.TriggerPressedThisFrame = true;
            }
            ShowLine.isTriggerPressed = true;
            Lab3D.mouseState = 1;
            // The first trigger press switches CameraMain to UI control once. The static IsChange
            // flag blocks any repeat.
            if (!CameraMain_S.IsChange)
            {
                CameraMain_S.IsChange = true;
                GameObject.Find("CameraMain").GetComponent<CameraMain_S>().ChangeUiControl();
            }
        }
        else if (uiInteractAction.GetStateUp(handType))
        {
            if (ShowLine.isTriggerPressed)
            {
                ShowLine.TriggerReleasedThisFrame = true;
            }
            ShowLine.isTriggerPressed = false;
            Lab3D.mouseState = 0;
        }

        if (touch.GetStateDown(handType))
        {
            ShowLine.isAxisTouch = true;
        }
        else if (touch.GetStateUp(handType))
        {
            ShowLine.isAxisTouch = false;
            LastFrameAngle = 0f;
            ShowLine.Touch_angel = 0f;
        }

        // The pad click works like the trigger's edges. On release TouchInt is set to 0, which
        // ends glide movement.
        if (hapticAction.GetStateDown(handType))
        {
            if (!ShowLine.isAxisPressed)
            {
                ShowLine.AxisPressedThisFrame = true;
            }
            ShowLine.isAxisPressed = true;
        }
        else if (hapticAction.GetStateUp(handType))
        {
            if (ShowLine.isAxisPressed)
            {
                ShowLine.AxisReleasedThisFrame = true;
            }
            ShowLine.isAxisPressed = false;
            ShowLine.TouchInt = 0;
        }

        // Each menu press moves every VRCanvas child to VRCanvasPos.
        if (menu.GetStateDown(handType))
        {
            if (VRCanvas != null && VRCanvasPos != null)
            {
                for (b = 0; b < VRCanvas.transform.childCount; b++)
                {
                    VRCanvas.transform.GetChild(b).position = VRCanvasPos.transform.position;
                }
            }
            //双击菜单键切换调试模式
            if (Time.realtimeSinceStartup - _decisionInDebugTime < 0.4f)
            {
                // Example: presses at 12.10 s and 12.35 s are 0.25 s apart, under 0.4 s, so debug
                // toggles. Every press updates the timestamp, so three quick presses toggle it
                // twice.
                ShowLine.DeBugging = !ShowLine.DeBugging;
                if (ShowLine.DeBugging)
                {
                    Tips.SetActive(true);
                }
                else
                {
                    Tips.SetActive(false);
                }
            }
            _decisionInDebugTime = Time.realtimeSinceStartup;
        }

        // The P key toggles debug mode and the tips the same way.
        if (Input.GetKeyDown(KeyCode.P))
        {
            ShowLine.DeBugging = !ShowLine.DeBugging;
            if (ShowLine.DeBugging)
            {
                Tips.SetActive(true);
            }
            else
            {
                Tips.SetActive(false);
            }
        }

        if (ShowLine.isAxisTouch)
        {
            // Slides of 1° to 20° between frames set Sliding_Dir to 0, and slides of -1° to -20°
            // set it to 1. Bigger jumps, such as wrapping from 359° to 1°, leave it unchanged.
            ShowLine.TouchPos = touchPos.GetAxis(handType);
            ShowLine.Touch_angel = ShowLine.Angle(new Vector2(1, 0), ShowLine.TouchPos);//向量转角度
            ShowLine.Touch_dif_angel = LastFrameAngle - ShowLine.Touch_angel; //前后两帧的夹角度数
            if (ShowLine.Touch_dif_angel > 1f && ShowLine.Touch_dif_angel < 20f)
            {
                ShowLine.Sliding_Dir = 0;
            }
            else if (ShowLine.Touch_dif_angel < -1f && ShowLine.Touch_dif_angel > -20f)
            {
                ShowLine.Sliding_Dir = 1;
            }

            // Sectors: 45–135 gives 1, 0–45 or 315–360 gives 4, 225–315 gives 2, and 135–225 gives
            // 3. An angle exactly on 0, 45, 135, 180, 225 or 315 gives 0. Example: 90 gives 1.
            if (ShowLine.Touch_angel > 45 && ShowLine.Touch_angel < 135)
            {
                ShowLine.TouchInt = 1;
            }
            else if ((ShowLine.Touch_angel > 0 && ShowLine.Touch_angel < 45) || (ShowLine.Touch_angel > 315 && ShowLine.Touch_angel < 360))
            {
                ShowLine.TouchInt = 4;
            }
            else if (ShowLine.Touch_angel > 225 && ShowLine.Touch_angel < 315)
            {
                ShowLine.TouchInt = 2;
            }
            else if ((ShowLine.Touch_angel > 135 && ShowLine.Touch_angel < 180) || (ShowLine.Touch_angel > 180 && ShowLine.Touch_angel < 225))
            {
                ShowLine.TouchInt = 3;
            }
            else
            {
                ShowLine.TouchInt = 0;
            }
            // Only stored while the pad is touched. Lifting the finger resets it to 0.
            LastFrameAngle = ShowLine.Touch_angel;
        }
        else
        {
            ShowLine.TouchInt = 0;
        }

        // During a ray grab, a hand movement of more than 5 mm since last frame is classified by
        // its angle to the pointing direction: up to 45° gives Move_State 2, 135° or more gives 1,
        // and anything between leaves it unchanged.
        if (ShowLine.UsedByRay && ShowLine.UseObj != null && Vector3.Distance(ShowLine.VRcontroller_Lastpos, ShowLine.VRcontroller_pos) > 0.005f)
        {
            ShowLine.Move_Dir = ShowLine.VRcontroller_pos - ShowLine.VRcontroller_Lastpos;
            ShowLine.Move_Angle = Vector3.Angle(ShowLine.Move_Dir, ShowLine.VRcontroller_dir);
            if (ShowLine.Move_Angle >= 0 && ShowLine.Move_Angle <= 45)
            {
                ShowLine.Move_State = 2;
            }
            else if (ShowLine.Move_Angle <= 180 && ShowLine.Move_Angle >= 135)
            {
                ShowLine.Move_State = 1;
            }
        }

        if (ShowLine.DeBugging)
        {
            ChangeViewH();
            // Sets the root's Y so the head stands view_h above the ground. Example: ground 0, bar
            // scale 1.7 and head local Y 1.2 give root Y 0.5.
            base.transform.root.position = new Vector3(base.transform.root.position.x, _tip_view.transform.localScale.y + Ground_Height - HeadCamer.transform.localPosition.y, base.transform.root.position.z); //玩家头部视野高度
        }
    }


    #endregion
    #region OnTriggerE
    /// <summary>
    /// The hand's trigger colliders are reported to ShowLine only while nothing is held, so
    /// touching other things cannot change a grab.
    /// </summary>
    [MethodImplAttribute(MethodImplOptions.NoInlining)]
    private void OnTriggerEnter(Collider other)
    {
        if (ShowLine.UseObj == null)
        {
             ShowLine.HandEnterObj(other);
        }
    }

    [MethodImplAttribute(MethodImplOptions.NoInlining)]
    private void OnTriggerStay(Collider other)
    {
        if (ShowLine.UseObj == null)
        {
            ShowLine.HandStayObj(other);
        }
    }

    [MethodImplAttribute(MethodImplOptions.NoInlining)]
    private void OnTriggerExit(Collider other)
    {
        if (ShowLine.UseObj == null)
        {
            ShowLine.HandExitObj(other);
        }
    }
    #endregion
    #endregion

    #region 优化方法
    /// <summary>
    /// 读取SteamVR-unity SDK中对应组件和设备属性
    /// </summary>
    /// <param name="prop"></param>
    /// <param name="deviceId"></param>
    /// <returns></returns>
    [MethodImplAttribute(MethodImplOptions.NoInlining)]
    private string GetStringProperty(ETrackedDeviceProperty prop, uint deviceId = OpenVR.k_unTrackedDeviceIndex_Hmd)
	{
		// The first call, with a null buffer, returns the length needed, including the terminator.
		var error = ETrackedPropertyError.TrackedProp_Success;
		var capacity = hmd.GetStringTrackedDeviceProperty(deviceId, prop, null, 0, ref error);
		// A capacity of 1 or less means an empty string or a failure. The function then returns
		// the error's name, or "<unknown>" if the call reported success.
		if (capacity > 1)
		{
			var sb = new StringBuilder((int)capacity);
			hmd.GetStringTrackedDeviceProperty(deviceId, prop, sb, capacity, ref error);
			return sb.ToString();
		}
      
		return (error != ETrackedPropertyError.TrackedProp_Success) ? error.ToString() : "<unknown>";
	}
    /// <summary>
    /// 切换玩家头部视野高度（通过按键控制）
    /// </summary>
    [MethodImplAttribute(MethodImplOptions.NoInlining)]
    private void ChangeViewH()
    {
        // view_h is the head's current height above Ground_Height.
        view_h = HeadCamer.transform.localPosition.y + base.transform.root.position.y - Ground_Height;
        // Pad up or the Up arrow raises the height at 0.5 m/s, and pad down or the Down arrow
        // lowers it. At 60 fps that is about 0.0083 m per frame.
        if (ShowLine.TouchInt == 1 || Input.GetKey(KeyCode.UpArrow))
        {
            view_h += Time.deltaTime * 0.5f;
        }
        else if (ShowLine.TouchInt == 2 || Input.GetKey(KeyCode.DownArrow))
        {
            view_h -= Time.deltaTime * 0.5f;
        }
        // The tip sits on the floor below the rig, 0.2 m forward in world Z.
        Tips.transform.position = new Vector3(this.transform.root.position.x, Ground_Height, (this.transform.root.position.z + 0.2f));
        _tip_view.transform.localScale = new Vector3(1, view_h, 1);
        /*用界面提示玩家*/
        _tip_text.text = "身高 " + view_h.ToString("#0.00") + " 米";
        // The label shows two decimals and floats 0.06 m above the top of the bar.
        _tip_text.transform.localPosition = new Vector3(0, view_h + 0.06f, 0);
    }
    #endregion
      

}
