/*
 * Keeps a selectable laser-pointer connection between a start point and an end point in sync.
 * Awake finds the child objects, spawns the light-line prefab under this object and sets up its
 * script. LateUpdate watches mouse and VR trigger input to decide when dragging starts and stops.
 * While SetGuangXian is set, SetGuangXianAndCollid runs each frame to re-aim the selection volume,
 * light line and arrow from StarPoint toward EndPoint. A release runs it once more and clears the
 * flag.
 */
using System;
using UnityEngine;

public class AnHeLine_R : MonoBehaviour {
    
    public Color JTColor;//连线颜色
    
    GameObject GuangXian;//光线
    
    
    GameObject StarPoint;//激光笔中心点
    private GameObject EndPoint;//花环中心点
    
    
    GameObject ForSelect;//选择使用
    
    
    GameObject JianTou;//箭头
    
    private GameObject Obj;
    
    private float ForSelectScall;//选择使用--长度
    
    /// <summary>
    /// While true, LateUpdate re-runs SetGuangXianAndCollid every frame; it is set by a press on
    /// StarPoint and cleared on release.
    /// </summary>
    private bool SetGuangXian;//设置连线
    
    private bool ChongZhi;
    
    private Ray ray;
    private RaycastHit hit;
    
    private LayerMask Mask;//获取Object层级
    
    private bool Is2D;
    
    private bool Is3D;
    
    private LabObjectOptics labObj;
    
    private _GuangXian_S GuangXianScript;
    
    private TCControler TC;
    
    
    void Awake() {

		StarPoint = Lab3D.GetChildGameObjectStartsWith(gameObject, "LaserPointer");
        EndPoint = Lab3D.GetChildGameObjectStartsWith(gameObject, "FKGuangXianEnd");
        ForSelect = Lab3D.GetChildGameObjectStartsWith(gameObject, "ForSelect");
        JianTou = Lab3D.GetChildGameObjectStartsWith(gameObject, "JianTou");
        // The prefab is loaded from Resources by path, and the spawned copy is parented here so it
        // moves with this object.
        GuangXian = Instantiate(Resources.Load("Object/FK_GuangXian")) as GameObject;
        GuangXianScript = GuangXian.GetComponent<_GuangXian_S>();
        GuangXian.transform.position = EndPoint.transform.position;
        GuangXian.transform.SetParent(gameObject.transform);
        // Sets the line's rotation to the one that carries the reverse of EndPoint's right axis
        // onto this object's forward axis.
        GuangXian.transform.rotation = Quaternion.FromToRotation(- (EndPoint.transform.right), gameObject.transform.forward);
        // Selection length on local z is the start-to-end distance times 50, so a distance of 0.2
        // gives a z scale of 10.
        ForSelectScall = Vector3.Distance(StarPoint.transform.position, EndPoint.transform.position) * 50;
        ForSelect.transform.localScale = new Vector3(1, 1, ForSelectScall);
        // Four flags on the line script are cleared and IsAnHe is set before any update runs.
        GuangXianScript.FZXBool = false;
        GuangXianScript.AngBool = false;
        GuangXianScript.ZheShe_FanShe = false;
        GuangXianScript.ShuaiJian = false;
        GuangXianScript.IsAnHe = true;
    }

    void LateUpdate()
    {
        // The null check runs before the comparison and the tag read; a trigger press on this
        // StarPoint enables its TCControler and starts tracking.
        if (ShowLine.TriggerPressedThisFrame && ShowLine.UseObj != null && ShowLine.UseObj == StarPoint && ShowLine.UseObj.tag == "AnHeLine")
        {
            Obj = ShowLine.UseObj;
            TC = ShowLine.UseObj.GetComponent<TCControler>();
            TC.enabled = true;
            SetGuangXian = true;
        }

        // StarPoint's renderer and collider are shown while this object is on the noraycast layer,
        // and hidden when neither this object nor StarPoint is on it.
        if (gameObject.layer == LayerMask.NameToLayer("noraycast"))
        {
            if (StarPoint.GetComponent<MeshRenderer>().enabled == false)
            {
                StarPoint.GetComponent<MeshRenderer>().enabled = true;
                StarPoint.GetComponent<SphereCollider>().enabled = true;
            }
        }
        else if (StarPoint.layer != LayerMask.NameToLayer("noraycast"))
        {
            StarPoint.GetComponent<MeshRenderer>().enabled = false;
            StarPoint.GetComponent<SphereCollider>().enabled = false;
        }

        if (Input.GetMouseButtonDown(0))
        {
            //激光笔激光点对模型射线检查是否为光学器件
            ray = Camera.main.ScreenPointToRay(Input.mousePosition);
            // The mask keeps only the noraycast layer, so the 1000-unit ray ignores every other
            // collider.
            Mask = 1 << LayerMask.NameToLayer("noraycast");

            if (Physics.Raycast(ray, out hit, 1000, Mask.value))
            {
                // Tracking starts when the hit object is tagged AnHeLine and either the hit is
                // StarPoint or ForSelect is on that layer.
                if (hit.collider.gameObject == StarPoint || ForSelect.layer == LayerMask.NameToLayer("noraycast"))
                {
                    if (hit.collider.gameObject.transform.tag.Equals("AnHeLine"))
                    {
                        SetGuangXian = true;
                    }
                }
            }
        }
        else if (Input.GetMouseButtonUp(0) && (StarPoint.layer == LayerMask.NameToLayer("noraycast") || ForSelect.layer == LayerMask.NameToLayer("noraycast")))
        {
            // One final update settles the line before tracking stops; because of the else-if
            // chain, a press and a release in the same frame are handled only as a press.
            SetGuangXianAndCollid();
            SetGuangXian = false;
        }
        else if (CameraMain_S.IsVR && ShowLine.TriggerReleasedThisFrame && (StarPoint.layer == LayerMask.NameToLayer("noraycast") || ForSelect.layer == LayerMask.NameToLayer("noraycast")))
        {//VR
            // The VR trigger release ends tracking the same way.
            SetGuangXianAndCollid();
            SetGuangXian = false;
        }

        if (SetGuangXian)
        {
            SetGuangXianAndCollid();
        }
    }


    /// <summary>
    /// ForSelect is placed at StarPoint and aimed at EndPoint, GuangXian copies its local angles,
    /// and the arrow sits at the midpoint facing EndPoint.
    /// </summary>
    public void SetGuangXianAndCollid()
    { 
        ForSelect.transform.position = StarPoint.transform.position;
        ForSelect.transform.LookAt(EndPoint.transform);
        ForSelectScall = Vector3.Distance(StarPoint.transform.position, EndPoint.transform.position) * 50;
        ForSelect.transform.localScale = new Vector3(1, 1, ForSelectScall);
        GuangXian.transform.localEulerAngles = ForSelect.transform.localEulerAngles;
        JianTou.transform.position = (StarPoint.transform.position + EndPoint.transform.position) / 2;
        JianTou.transform.LookAt(EndPoint.transform);
    }

}
