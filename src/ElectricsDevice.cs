/*
 * Gives a cloned electrical device its place in the lab and in the shared circuit. Awake finds the
 * scene's RunElectrics_S, renames the object, strips physics and builds a LabObject with movement
 * limits. It then calls the InitCircuit hook, which subclasses override to fill nodes and cells,
 * and creates one terminal record per node. Update calls the AfterCircuitUpdate hook every frame,
 * then keeps the object inside its LabObject limits. Subclasses feed the optional TextMesh label
 * through the param/msg setters. Wire presses on a terminal go through OnPressDownJieXianZhu to
 * RunElectrics, and OnDestroy takes the cells back out of the circuit.
 */
using UnityEngine;
using Lab.Electrics.Kernel;

/// <summary>
/// 电气设备父类
/// 组件添加在克隆产生的对象上面
/// </summary>
public class ElectricsDevice : MonoBehaviour
{
    /// <summary>
    /// Horizontal bounds copied from the desktop in Awake when a TranslateControler exists;
    /// otherwise all four stay 0.
    /// </summary>
    private float minX;
    private float minZ;
    private float maxX;
    private float maxZ;

    /// <summary>
    /// 电气器材类型名，同物体名
    /// </summary>
    public string TypeName;

    /// <summary>
    /// 电路运行
    /// </summary>
    protected RunElectrics_S RunElectrics;

    /// <summary>
    /// 电气原件，电路分析的基本单元
    /// </summary>
    public CircuitCell[] cells;

    /// <summary>
    /// 电路节点
    /// </summary>
    public CircuitNode[] nodes;

    /// <summary>
    /// 电气设备的基本数据
    /// </summary>
    public LabObject labObj;
    /// <summary>
    /// One entry per node, built in Awake after InitCircuit, so entry i always pairs nodes[i] with
    /// child "JieXianZhu" + i.
    /// </summary>
    public ElectricsDeviceJieXianZhuInfo[] jxzInfos;

    /// <summary>
    /// 属性面板(清空操作栏，增加电气设备属性面板默认操作)
    /// </summary>
	public ElectricsDevicePropertyPanel PropertyPanelViewModel { get; private set; }

    /// <summary>
    /// 检查器的名称，自动获取TypeName
    /// </summary>
    void Reset()
    {
        // Unity calls Reset when the component is added or reset in the editor; it fills TypeName
        // only if it is still empty.
        int i;
        if (!string.IsNullOrEmpty(TypeName))
        {
            return;
        }
        //减克隆标识
        string name = base.gameObject.name;
        while (name.StartsWith("(Heart)"))
        {
            name = name.Substring(1);
        }
        // Cuts the name at the separator, so "Bulb" + separator + "x" yields "Bulb"; with no
        // separator the whole name is kept.
        i = name.IndexOf(RunElectrics.DefaultPrefabNameAndUIListPrefabNameSeperator);
        if (i >= 0)
        {
            name = name.Substring(0, i);
        }
        this.TypeName = name;
    }

    /// <summary>
    /// 初始化项目对象
    /// </summary>
    void Awake()
    {
        // The device depends on the object named "Scene" to supply the RunElectrics_S that owns
        // the circuit and the delete action.
        GameObject gmeObjLabScene= GameObject.Find("Scene");

        ElecOperationItem opItem;
        TranslateControler tc;
        float temp;

        if (gmeObjLabScene == null)
        {
            Debug.LogError("场景中没有找到Scene对象");
        }
        RunElectrics = gmeObjLabScene.GetComponent<RunElectrics_S>();

        PropertyPanelViewModel = new ElectricsDevicePropertyPanel();
        //属性面板
        //基本操作：删除
        opItem = new ElecOperationItem();
        opItem.Caption = "删除";
        opItem.IsEnable = true;
        // The delete action is routed to RunElectrics, which acts on the current selection rather
        // than on this device directly.
        opItem.OnAction += RunElectrics.DeleteSelecteElecDevOrElecWire;
        PropertyPanelViewModel.OperationItems.Add(opItem);

        //修改类名
        this.gameObject.name = TypeName + "(Heart)" + Lab3D.ObjNameNO++;

        //删除刚体
        if (this.gameObject.GetComponent<Rigidbody>() != null)
        {
            GameObject.DestroyImmediate(this.gameObject.GetComponent<Rigidbody>());
        }
        // Only children whose names start with "zhuJiao" lose their Rigidbody; other children keep
        // theirs.
        for (int i = 0; i < this.gameObject.transform.childCount; i++)
        {
            if (this.gameObject.transform.GetChild(i).gameObject.name.StartsWith("zhuJiao"))
            {
                if (this.gameObject.transform.GetChild(i).gameObject.GetComponent<Rigidbody>() != null)
                {
                    GameObject.DestroyImmediate(this.gameObject.transform.GetChild(i).gameObject.GetComponent<Rigidbody>());
                }
            }
        }

        labObj = new LabObject();
        labObj.gmeObj = this.gameObject;
        labObj.name = this.gameObject.name;
        labObj.parentName = "";
        // The prefab path is the electrics resource folder plus TypeName, so TypeName must match
        // the prefab's name.
        labObj.prefabName = Lab3D.ResPath_ElectricsObjects + "/" + TypeName;
        labObj.type = TypeName;

        // These initial transform values are what Start later restores the object to.
        labObj.position0 = this.transform.position;
        labObj.eulerAngles0 = this.transform.eulerAngles;
        labObj.scale0 = this.transform.localScale;

        //刚体设置
        labObj.isCastShadows = false;
        labObj.isRigidbody = false;
        labObj.isUseGravity = false;
        labObj.isKinematic = false;

        // The TranslateControler limits and the LabObject limits below are both set from the same
        // desktop bounds.
        tc = this.GetComponent<TranslateControler>();
        if (tc != null)
        {
            minX = (temp = Lab3D.labScene.desktopMin.x);
            tc.Min.x = temp;
            maxX = (temp = Lab3D.labScene.desktopMax.x);
            tc.Max.x = temp;
            minZ = (temp = Lab3D.labScene.desktopMin.z);
            tc.Min.z = temp;
            maxZ = (temp = Lab3D.labScene.desktopMax.z);
            tc.Max.z = temp;
        }
        else
        {
            minX = minZ = maxX = maxZ = 0f;
        }

        labObj.limitPXType = 2;
        labObj.limitPYType = 1;
        labObj.limitPZType = 2;
        // X and Z use the bounds gathered above, while Y is always the desktop's own Y range.
        labObj.limitMinPosition = new Vector3(minX, Lab3D.labScene.desktopMin.y, minZ);
        labObj.limitMaxPosition = new Vector3(maxX, Lab3D.labScene.desktopMax.y, maxZ);

        labObj.limitEXType = 1;
        labObj.limitEYType = 0;
        labObj.limitEZType = 1;
        labObj.limitMinEulerAngles = new Vector3(0, 0, 0);

        labObj.limitVXType = 1;
        labObj.limitVYType = 1;
        labObj.limitVZType = 1;
        labObj.limitMinVelocity = Vector3.zero;

        labObj.limitAVXType = 1;
        labObj.limitAVYType = 1;
        labObj.limitAVZType = 1;
        labObj.limitMinAngleVelocity = Vector3.zero;

        //分离XZ
        labObj.isSeparateXZ = true;

        Lab3D.labObjs.Add(labObj);

        // Subclasses must build nodes here; the terminal array below is sized from nodes, so nodes
        // must be filled before that loop.
        InitCircuit();

        if (nodes == null)
        {
            nodes = new CircuitNode[0];
        }
        //首先申请界限柱信息数组
        jxzInfos = new ElectricsDeviceJieXianZhuInfo[nodes.Length];
        for (int i = 0; i < jxzInfos.Length; i++)
        {
            jxzInfos[i] = new ElectricsDeviceJieXianZhuInfo();
            jxzInfos[i].DeviceObjcet = this.gameObject;
            // The terminal child is looked up by name, so a device with 3 nodes needs children
            // JieXianZhu0, JieXianZhu1 and JieXianZhu2.
            jxzInfos[i].gmeJieXianZhu = Lab3D.GetChildGameObjectByName(this.gameObject, "JieXianZhu" + i);
            jxzInfos[i].iNumber = i;
            jxzInfos[i].Node = nodes[i];
            // Points[0] holds the terminal's world position; OnPressDownJieXianZhu overwrites it
            // before each use.
            jxzInfos[i].Points.Add(jxzInfos[i].gmeJieXianZhu.transform.position);
        }

        Transform param = base.transform.Find("param");
        if (param != null)
        {
            gmeObjParamText = param.gameObject;
        }
        if (gmeObjParamText != null)
        {
            meshParamText = gmeObjParamText.GetComponent<TextMesh>();
        }

        // The virtual SetParamText runs before SetShowParam, so the label already holds the
        // subclass text when its visibility is decided.
        SetParamText();

        //关闭参数介绍
        SetShowParam(isShowParam);
    }

    /// <summary>
    /// Walks the whole hierarchy recursively and halves _Smoothness only on materials with the
    /// named highlight shader. Each call halves the value again.
    /// </summary>
    void SetSmoothnessForChildren(Transform sub_transform)
    {
        MeshRenderer mr = sub_transform.gameObject.GetComponent<MeshRenderer>();
        if (mr != null)
        {
            // Reading MeshRenderer.materials gives this renderer its own material instances, so
            // the change does not reach shared materials.
            for (int i = 0; i < mr.materials.Length; i++)
            {
                if (mr.materials[i].shader.name == "Xenon/HighlightableTransparent")
                { 
                    mr.materials[i].SetFloat("_Smoothness", mr.materials[i].GetFloat("_Smoothness") * 0.5f);
                }
            }
        }
        for (int i = 0; i < sub_transform.childCount; i++)
        {
            SetSmoothnessForChildren(sub_transform.GetChild(i));
        }
    }

    /// <summary>
    /// 开始时调用
    /// 每次开始都会生成状态
    /// </summary>
    virtual public void Start()
    {
        // Rotation is reset first so that Rotate applies eulerAngles0 as an absolute orientation
        // instead of adding to the current one.
        labObj.gmeObj.transform.rotation = Quaternion.identity;
        //方位角的问题
        labObj.gmeObj.transform.Rotate(labObj.eulerAngles0);

        labObj.gmeObj.transform.localScale = this.labObj.scale0;

        // Awake sets isRigidbody to false, so this branch runs only if the flag is changed before
        // Start.
        if (labObj.isRigidbody)
        {
            labObj.gmeObj.GetComponent<Rigidbody>().useGravity = this.labObj.isUseGravity;
            labObj.gmeObj.GetComponent<Rigidbody>().isKinematic = labObj.isKinematic;
        }

        Lab3D.FixPosition(labObj);
        Lab3D.FixVelocity(labObj);
    }

    public void TcChange()
    {
        // Requires a TranslateControler on the same object; it is enabled, freed from its limits
        // and refreshed in that order.
        TranslateControler tc = this.GetComponent<TranslateControler>();
        tc.enabled = true;
        tc.LimitType = TranslateLimitType.FREE;
        tc.Refresh();
    }

    /// <summary>
    /// 位置变化方法
    /// 用于刚体方式的一些处理
    /// </summary>
    virtual protected void Update()
    {
        Rigidbody rb;
        // The subclass hook runs before the physics adjustment each frame.
        AfterCircuitUpdate();
        // While the object is on the Track layer and mouseState is 1, its Rigidbody is frozen so
        // it follows the drag instead of falling.
        if (this.gameObject.layer == LayerMask.NameToLayer("Track") && Lab3D.mouseState == 1)
        {
            if (labObj.gmeObj.GetComponent<Rigidbody>() != null)
            {
                labObj.gmeObj.GetComponent<Rigidbody>().useGravity = false;
                labObj.gmeObj.GetComponent<Rigidbody>().velocity = new Vector3(0, 0, 0);
                labObj.gmeObj.GetComponent<Rigidbody>().isKinematic = true;
            }
        }
        else if (labObj.gmeObj != null)
        {
            rb = labObj.gmeObj.GetComponent<Rigidbody>();
            if (rb != null)
            {
                rb.isKinematic = false;
                rb.useGravity = labObj.isUseGravity;
                // Horizontal velocity is cleared and vertical velocity kept, so a released object
                // can only fall or rise.
                rb.velocity = new Vector3(0, rb.velocity.y, 0);
            }
        }
        Lab3D.FixPosition(labObj);
        Lab3D.FixVelocity(labObj);
    }

    private void OnDestroy()
    {
        // Cells leave the shared circuit only when this device added some; the base InitCircuit
        // leaves the array empty.
        if (cells != null && cells.Length != 0)
        {
            RunElectrics.Circuit.RemoveCell(cells);
        }
    }

    /// <summary>
    /// 初始化电路中的节点，采用运行组件的电路，不然没法运行
    /// </summary>
    virtual protected void InitCircuit()
    {
        // Base version gives a device with no terminals and no circuit elements; overrides replace
        // both arrays.
        nodes = new CircuitNode[0];
        cells = new CircuitCell[0];
    }

    /// <summary>
    /// 更新电路完成之后执行
    /// </summary>
    virtual protected void AfterCircuitUpdate()
    {
    }

    /// <summary>
    /// 设置属性面板
    /// 基准的属性面板，没有任何的实例代码，但是可以保证不进入死循环
    /// </summary>
    virtual protected void SetPropertyPanel()
    {
    }

    /// <summary>
    /// 使用属性面板
    /// </summary>
    virtual protected void ApplyPropertyPanel()
    {
    }

    /// <summary>
    /// 连线按住的时候调用连线按住方法
    /// </summary>
    /// <param name="number"></param>
    public void OnPressDownJieXianZhu(int number,System.Func<Vector3[]> vts)
    {
        // Indices at or past the node count are rejected; jxzInfos has the same length as nodes,
        // so a valid number also indexes it.
        if (number >= (nodes == null ? 0 : nodes.Length))
        {
            Debug.Log(this.name + "没有指定界限柱");
            return;
        }
        // Only a null vts is checked here; the press is dropped with a log message.
        if (vts == null)
        {
            Debug.Log(this.name + "接线的获取起转坐标接口毫无");
            return;
        }
        ElectricsDeviceJieXianZhuInfo jxzInfo = jxzInfos[number];
        // The terminal's position is read again here because the device may have moved since
        // Awake.
        jxzInfo.Points[0] = jxzInfo.gmeJieXianZhu.transform.position;
        RunElectrics.OnMouseDownJieXianZhu(jxzInfo);
    }

    /// <summary>
    /// 旋钮响应
    /// </summary>
    /// <param name="flag"></param>
    /// <param name="gear"></param>
    /// <param name="isLow"></param>
    public virtual void TrunXuanNiu(string flag, int gear, bool isLow)
    {
    }

    /// <summary>
    /// 按钮响应
    /// </summary>
    /// <param name="flag"></param>
    /// <param name="isOn"></param>
    public virtual void TrunAnNiu(string flag, bool isOn)
    {
    }

    /// <summary>
    /// 拉杆响应
    /// </summary>
    /// <param name="flag"></param>
    /// <param name="angle"></param>
    public virtual void TrunLaGan(string flag, float angle)
    {
    }

    #region 参数显示

    /// <summary>
    /// true显示参数，false不显示参数
    /// </summary>
    public bool isShowParam = false;

    //是否显示信息
    public bool isShowMsg = false;
    /// <summary>
    /// 显示的是参数介绍、实验距离和真实数据
    /// </summary>
    public string strParam;
    /// <summary>
    /// 显示报警信息
    /// </summary>
    public string strMsg;
    /// <summary>
    /// 主要显示参数的对象，GameObject
    /// </summary>
    public GameObject gmeObjParamText;
    /// <summary>
    /// 主要显示的参数用的TextMesh控件
    /// </summary>
    public TextMesh meshParamText;
    /// <summary>
    /// Text  Mesh  颜色
    /// </summary>
    public Color meshcolor=new Color(0f,0f,0f);
    /// <summary>
    /// 是否显示参数
    /// </summary>
    /// <returns></returns>
    public bool IsShowParam()
    {
        return isShowParam;
    }

    /// <summary>
    /// 是否显示信息
    /// </summary>
    /// <returns></returns>
    public bool IsShowMsg()
    {
        return isShowMsg;
    }

    /// <summary>
    /// 设置参数显示的开或关
    /// </summary>
    /// <param name="show"></param>
    public void SetShowParam(bool show)
    {
        this.isShowParam = show;
        this.UpdateText();
        if (gmeObjParamText != null)
        {
            // The label object stays active while either the parameter text or the message is on.
            gmeObjParamText.SetActive(this.isShowParam||this.isShowMsg);
        }
    }

    /// <summary>
    /// 设置信息显示的开或关
    /// </summary>
    /// <param name="show"></param>
    public void SetShowMsg(bool show)
    {
        this.isShowMsg = show;
        this.UpdateText();
        if (gmeObjParamText != null)
        {
            gmeObjParamText.SetActive(this.isShowParam || this.isShowMsg);
        }
    }

    /// <summary>
    /// 设置要显示的参数
    /// </summary>
    /// <param name="text"></param>
    protected void SetParamText(string text)
    {
        // A null text is stored as an empty string, so UpdateText never concatenates a null.
        if (text == null)
        {
            text = "";
        }
        this.strParam = text;
        this.UpdateText();
    }

    /// <summary>
    /// 继承之后实现的方法
    /// </summary>
    protected virtual void SetParamText()
    {
        //不同设备这里设置的数据不一样
        this.SetParamText("");
    }


    /// <summary>
    /// 设置要显示的信息
    /// </summary>
    /// <param name="text"></param>
    protected void SetMsgText(string text)
    {
        if (text == null)
        {
            text = "";
        }
        this.strMsg = text;
        this.UpdateText();
        return;
    }

    protected void SetTextColor(Color  col)
    {
        // A device without a "param" TextMesh ignores colour changes.
        if (meshParamText == null)
        {
            return;
        }
        meshParamText.color = col;
        return;
    }

    /// <summary>
    /// 真正设置文本的方法
    /// </summary>
    private void UpdateText()
    {
        // Message text comes before parameter text with no separator; with strMsg "A" and strParam
        // "B" both shown, the label reads "AB".
        if (meshParamText != null)
        {
            string ss = "";
            ss = "";
            if (this.isShowMsg == true)
            {
                ss += this.strMsg;
            }
            if (this.isShowParam == true)
            {
                ss += this.strParam;
            }
            meshParamText.text = ss;
        }
    }
    #endregion

    /// <summary>
    /// 获取参数界限柱
    /// </summary>
    /// <param name="index"></param>
    /// <returns></returns>
    public ElectricsDeviceJieXianZhuInfo GetJieXianZhuInfo(int index)
    {
		// Returns null for a negative or too-large index, or before Awake has built the array.
		if (jxzInfos == null || index < 0 || index >= jxzInfos.Length)
        {
            return null;
        }
		return jxzInfos[index];
    }

}
