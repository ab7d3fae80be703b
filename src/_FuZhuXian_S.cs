/*
 * Registers this scene object as a LabObjectOptics entry in Lab3D.labObjs during Awake, filling in
 * its names, starting pose, desktop-based position limits, a size taken from a child's scale, and
 * a two-entry menu. Start resets the object to its stored pose and publishes its coordinates and
 * angles as six LabProgram.BLs variables. Each Update copies the live transform back into x0..rz0,
 * switches the position limit types when the main camera flips between orthographic and
 * perspective, then passes labObj to Lab3D.FixPosition and FixVelocity. SetPropertyPanel fills
 * Lab3D.propertySets with rows in a fixed order, and ApplyPropertyPanel reads them back by index
 * and reapplies them through PreparObjDatasForRun.
 */
using UnityEngine;
using UnityEngine.UI;

public class _FuZhuXian_S : MonoBehaviour
{
    /// <summary>
    /// Child whose local scale holds the size: x is the length times 100, y the width and z the
    /// height.
    /// </summary>
    GameObject FuZhuXian;
    /// <summary>
    /// Material of the dashed child; its texture tiling along y is kept equal to the length times
    /// 100.
    /// </summary>
    Material XuXianMat;
    /// <summary>
    /// One-shot flags: exactly one is set at a time, naming the camera mode whose change Update is
    /// still waiting to react to.
    /// </summary>
    bool Is2D,Is3D;

    private LabObjectOptics labObj;

    // Use this for initialization
    [System.Runtime.CompilerServices.MethodImpl(
        System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    void Awake () {
        // Both children are looked up first because dLength0 below and every PreparObjDatasForRun
        // call read their scale and material.
        FuZhuXian=Lab3D.GetChildGameObjectStartsWith(gameObject,"Materials/Camera/相机灯光/光屏");
        XuXianMat=Lab3D.GetChildGameObjectStartsWith(gameObject,"Materials/Camera/相机灯光/虚线").GetComponent<MeshRenderer>().material;
        labObj=new LabObjectOptics();
        labObj.gmeObj=gameObject;
        // The post-increment means the showName search starts one past the number used here: with
        // ObjNameNO at 5, the GameObject is named with 5, ObjNameNO becomes 6, and the first
        // showName tried ends in 6.
        gameObject.name="X-Ray微型透镜+"+(Lab3D.ObjNameNO++);
        labObj.name=gameObject.name;
        // Tries ever larger suffixes until no registered object shares the showName; the loop has
        // no upper bound and ends at the first free suffix.
        for(int a=0;;a++){
            labObj.showName="X-Ray微型透镜+"+(Lab3D.ObjNameNO+a);
            bool isNameUsed=false;
            for(int b=0;b<Lab3D.labObjs.Count;b++){
                if(Lab3D.labObjs[b]!=labObj&&Lab3D.labObjs[b].showName==labObj.showName){
                    isNameUsed=true;
                    break;
                }
            }
            if(!isNameUsed)break;
        }
        labObj.parentName="";
        labObj.prefabName="X光机观察镜";
        labObj.type="Materials/Camera/相机灯光/光屏";
        labObj.iSelectOrder=0;
        labObj.position0=transform.position;
        labObj.eulerAngles0=transform.eulerAngles;
        labObj.scale0=transform.localScale;
        labObj.isCastShadows=true;
        labObj.isRigidbody=false;
        // Orthographic camera gives limit type 0 and arms Is3D; perspective gives type 2 and arms
        // Is2D, matching what Update sets after a mode change.
        if(UnityEngine.Camera.main.orthographic){
            labObj.limitPXType=0;
            labObj.limitPYType=0;
            labObj.limitPZType=0;
            Is3D=true;
        }else{
            labObj.limitPXType=2;
            labObj.limitPYType=2;
            labObj.limitPZType=2;
            Is2D=true;
        }
        // The allowed box is the desktop shrunk by 1 on x, 1.25 on z, 2 at the bottom and 1 at the
        // top; with desktopMin.y at 0 and desktopMax.y at 5, y may range from 2 to 4.
        labObj.limitMinPosition=new Vector3(Lab3D.labScene.desktopMin.x+1f,
                     Lab3D.labScene.desktopMin.y+2f,
                            Lab3D.labScene.desktopMin.z+1.25f);
        labObj.limitMaxPosition=new Vector3(Lab3D.labScene.desktopMax.x-1f,
                     Lab3D.labScene.desktopMax.y-1f,
                            Lab3D.labScene.desktopMax.z-1.25f);
        labObj.limitEXType=0;
        labObj.limitEYType=0;
        labObj.limitEZType=0;
        labObj.floatDates.Add(0.1f);
        // Seeds the editable initial pose with the same values as position0 and eulerAngles0;
        // Update keeps overwriting these from the transform.
        labObj.x0=gameObject.transform.position.x;
        labObj.y0=gameObject.transform.position.y;
        labObj.z0=gameObject.transform.position.z;
        labObj.rx0=gameObject.transform.eulerAngles.x;
        labObj.ry0=gameObject.transform.eulerAngles.y;
        labObj.rz0=gameObject.transform.eulerAngles.z;
        // Stored divided by 100 and multiplied back in PreparObjDatasForRun, so a local x scale of
        // 50 gives dLength0 0.5 and returns to 50.
        labObj.dLength0=FuZhuXian.transform.localScale.x/100f;
        labObj.dWidth0=FuZhuXian.transform.localScale.y;
        labObj.dHeight0=FuZhuXian.transform.localScale.z;
        labObj.isMenuEnable=true;
        labObj.labMenu=new LabMenu();
        labObj.labMenu.menuPosition=new Vector3(0f,0f,0f);
        labObj.labMenu.iCount=2;
        labObj.labMenu.strMenu=new string[2];
        labObj.labMenu.iMenuState=new int[2];
        labObj.labMenu.isShowing=false;
        labObj.labMenu.strMenu[0]="Materials/Camera/相机灯光/朝向";
        labObj.labMenu.iMenuState[0]=2;
        labObj.labMenu.strMenu[1]="Materials/Camera/相机灯光/稳定";
        labObj.labMenu.iMenuState[1]=2;
        labObj.settingDialogName="Materials/Chemistry/Test/測試設置面板";
        // The object joins the list only here, so the name search above compares against
        // previously registered objects only.
        Lab3D.labObjs.Add(labObj);
    }


    // Use this for initialization
    [System.Runtime.CompilerServices.MethodImpl(
        System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    void Start () {
        // Runs first so x..rz are filled from x0..rz0 before their text is copied into the
        // variables below.
        PreparObjDatasForRun();
        LabProgram.BL bl=new LabProgram.BL();
        // Variable names are built once from the current showName, so renaming through
        // ApplyPropertyPanel later leaves these names unchanged.
        bl.name=labObj.showName+"(+x轴)坐标";bl.strNote="物理内置";
        bl.strType="";bl.strInitValue=labObj.x.ToString();bl.strValue=bl.strInitValue;LabProgram.BLs.Add(bl);
        bl=new LabProgram.BL();bl.name=labObj.showName+"(+y轴)坐标";bl.strNote="物理内置";
        bl.strType="";bl.strInitValue=labObj.y.ToString();bl.strValue=bl.strInitValue;LabProgram.BLs.Add(bl);
        bl=new LabProgram.BL();bl.name=labObj.showName+"(+z轴)坐标";bl.strNote="物理内置";
        bl.strType="";bl.strInitValue=labObj.z.ToString();bl.strValue=bl.strInitValue;LabProgram.BLs.Add(bl);
        bl=new LabProgram.BL();bl.name=labObj.showName+"(+x轴)角度";bl.strNote="物理内置";
        bl.strType="";bl.strInitValue=labObj.rx.ToString();bl.strValue=bl.strInitValue;LabProgram.BLs.Add(bl);
        bl=new LabProgram.BL();bl.name=labObj.showName+"(+y轴)角度";bl.strNote="物理内置";
        bl.strType="";bl.strInitValue=labObj.ry.ToString();bl.strValue=bl.strInitValue;LabProgram.BLs.Add(bl);
        bl=new LabProgram.BL();bl.name=labObj.showName+"(+z轴)角度";bl.strNote="物理内置";
        bl.strType="";bl.strInitValue=labObj.rz.ToString();bl.strValue=bl.strInitValue;LabProgram.BLs.Add(bl);
    }
    #region Laboratory附加方法

    #region 数据处理方法
    // 实验中可实时改变的数据
    [System.Runtime.CompilerServices.MethodImpl(
        System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    void Update () {
        // Runs before the mode check so x0..rz0 always mirror where the object sits this frame,
        // which is what SetPropertyPanel later shows.
        DealObjDatasInUpdate_RuningAndPause();
        // Awake arms the flag for the mode not in use; each branch runs
        // once per mode change and then arms the other.
        if(!UnityEngine.Camera.main.orthographic){
            if(Is3D){
                labObj.limitPXType=2;
                labObj.limitPYType=2;
                labObj.limitPZType=2;
                Is3D=false;
                Is2D=true;
            }
        }else if(Is2D){
            labObj.limitPXType=0;
            labObj.limitPYType=0;
            labObj.limitPZType=0;
            Is3D=true;
            Is2D=false;
        }
        // Called after the mode switch so labObj already carries this frame's limit types when it
        // is passed in.
        Lab3D.FixPosition(labObj);
        Lab3D.FixVelocity(labObj);
    }
    // 调用PreparObjDatasForRun设置实验前物体实例的初始数据
    [System.Runtime.CompilerServices.MethodImpl(
        System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public virtual void PreparObjDatasForRun(){
        // Because Update keeps x0..rz0 equal to the transform, this only moves the object when
        // x0..rz0 were changed in between, as ApplyPropertyPanel does.
        labObj.x=labObj.x0;
        labObj.y=labObj.y0;
        labObj.z=labObj.z0;
        gameObject.transform.position=new Vector3((float)labObj.x,(float)labObj.y,(float)labObj.z);
        labObj.dLength=labObj.dLength0;
        labObj.dHeight=labObj.dHeight0;
        labObj.dWidth=labObj.dWidth0;
        labObj.rx=labObj.rx0;
        labObj.ry=labObj.ry0;
        labObj.rz=labObj.rz0;
        gameObject.transform.eulerAngles=new Vector3((float)labObj.rx,(float)labObj.ry,(float)labObj.rz);
        // Tiling follows the length: dLength 0.5 gives a y repeat of 50, the same number written
        // to the child's x scale below.
        XuXianMat.SetTextureScale("_MainTex",new Vector2(1f,(float)labObj.dLength*100f));
        // Width and height are written back to the axes they were read from: dWidth0 from
        // scale.y goes to y, and dHeight0 from z goes to z.
        FuZhuXian.transform.localScale=new Vector3((float)(labObj.dLength*100d),
		        (float)labObj.dWidth,(float)labObj.dHeight);
    }
    #endregion

    // 实验中，程序设置物体实例的实时数据（运行和暂停时是否处理标准数据）
    [System.Runtime.CompilerServices.MethodImpl(
        System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public virtual void DealObjDatasInUpdate_RuningAndPause(){
        // Reads the transform every frame, so any motion or drag becomes the new starting pose
        // used by PreparObjDatasForRun and the property panel.
        labObj.x0=gameObject.transform.position.x;
        labObj.y0=gameObject.transform.position.y;
        labObj.z0=gameObject.transform.position.z;
        labObj.rx0=gameObject.transform.eulerAngles.x;
        labObj.ry0=gameObject.transform.eulerAngles.y;
        labObj.rz0=gameObject.transform.eulerAngles.z;
    }
    #endregion

    #region PropertySet相关方法
    // 调用SetPropertyPanel设置PropertySet面板
    [System.Runtime.CompilerServices.MethodImpl(
        System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    void SetPropertyPanel(){
        // Rows are appended in a fixed order that ApplyPropertyPanel relies on: 0 title, 1 name, 2
        // length, 3 to 7 spacers, 8 label, 9 to 11 position, 12 label, 13 to 15 angles.
        Lab3D.propertySets.Clear();
        Lab3D.rectPropertyRect=new Rect(0f,0f,450f,256f);
        Lab3D.PropertyContentHeight=200f;
        Lab3D.isPropertySetsFormHasInitButton=false;
        Lab3D.isPropertySetsFormHasBLButton=false;
        // 设置PropertySet面板的标题行标签
        PropertySet p=new PropertySet();
        p.strName="";p.strCenter="相机灯";p.strType="标签";
        Lab3D.propertySets.Add(p);
        // 设置PropertySet面板的内容部分
        p=new PropertySet();
        p.strName="型号";p.strEnd="";p.strType="字符";p.strPlaceholder="";
        p.strProperty=labObj.showName;
        p.isStrCannotEmpty=true;
        p.isNameOrder=true;
        Lab3D.propertySets.Add(p);
        p=new PropertySet();
        p.strName="边长";p.strEnd="cm";p.strType="数值";p.strPlaceholder="";
        // Formatting with Lab3D.strNumberRule before parsing rounds the shown value to that
        // format's precision.
        p.dProperty=double.Parse(labObj.dLength0.ToString(Lab3D.strNumberRule));
        p.isStrCannotEmpty=true;
        p.isdMinMax=true;p.dmin=0.01f;p.isdminInclude=true;p.dmax=10d;p.isdmaxInclude=true;
        Lab3D.propertySets.Add(p);
        // These five spacer rows take indices 3 to 7; changing their count shifts every later
        // index that ApplyPropertyPanel reads.
        for(int i=0;i<5;i++){
            p=new PropertySet();
            p.strType="空行";
            Lab3D.propertySets.Add(p);
        }
        p=new PropertySet();
        p.strName="";p.strCenter="x:";p.strType="标签";
        Lab3D.propertySets.Add(p);
        p=new PropertySet();
        p.strName="位置-x";p.strEnd="cm";p.strType="数值";p.strPlaceholder="";
        p.dProperty=double.Parse(labObj.x0.ToString(Lab3D.strNumberRule));
        p.isStrCannotEmpty=true;
        p.isdMinMax=true;p.dmin=-1d;p.isdminInclude=true;p.dmax=1d;p.isdmaxInclude=true;
        Lab3D.propertySets.Add(p);
        p=new PropertySet();
        p.strName="位置-y";p.strEnd="cm";p.strType="数值";p.strPlaceholder="";
        p.dProperty=double.Parse(labObj.y0.ToString(Lab3D.strNumberRule));
        p.isStrCannotEmpty=true;
        p.isdMinMax=true;p.dmin=0d;p.isdminInclude=true;p.dmax=1d;p.isdmaxInclude=true;
        Lab3D.propertySets.Add(p);
        p=new PropertySet();
        p.strName="位置-z";p.strEnd="cm";p.strType="数值";p.strPlaceholder="";
        p.dProperty=double.Parse(labObj.z0.ToString(Lab3D.strNumberRule));
        p.isStrCannotEmpty=true;
        p.isdMinMax=true;p.dmin=-0.75d;p.isdminInclude=true;p.dmax=0.75d;p.isdmaxInclude=true;
        Lab3D.propertySets.Add(p);
        p=new PropertySet();
        p.strName="";p.strCenter="y:";p.strType="标签";
        Lab3D.propertySets.Add(p);
        p=new PropertySet();
        p.strName="欧拉角-x:";p.strEnd="›";p.strType="数值";p.strPlaceholder="";
        p.dProperty=double.Parse(labObj.rx0.ToString(Lab3D.strNumberRule));
        p.isStrCannotEmpty=true;
        p.isdMinMax=true;p.dmin=-360d;p.isdminInclude=true;p.dmax=360d;p.isdmaxInclude=true;
        Lab3D.propertySets.Add(p);
        p=new PropertySet();
        p.strName="欧拉角-y:";p.strEnd="›";p.strType="数值";p.strPlaceholder="";
        p.dProperty=double.Parse(labObj.ry0.ToString(Lab3D.strNumberRule));
        p.isStrCannotEmpty=true;
        p.isdMinMax=true;p.dmin=-360d;p.isdminInclude=true;p.dmax=360d;p.isdmaxInclude=true;
        Lab3D.propertySets.Add(p);
        p=new PropertySet();
        p.strName="欧拉角-z:";p.strEnd="›";p.strType="数值";p.strPlaceholder="";
        p.dProperty=double.Parse(labObj.rz0.ToString(Lab3D.strNumberRule));
        p.isStrCannotEmpty=true;
        p.isdMinMax=true;p.dmin=-360d;p.isdminInclude=true;p.dmax=360d;p.isdmaxInclude=true;
        Lab3D.propertySets.Add(p);
    }
    // 调用ApplyPropertyPanel处理PropertySet面板的设置结果
    [System.Runtime.CompilerServices.MethodImpl(
        System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    void ApplyPropertyPanel(){
        // Trace: a starts at 1 to skip the title, reads name at 1 and length at 2, six increments
        // skip the spacers and label to reach 9, then positions 9 to 11, one skip past the label
        // at 12, and angles 13 to 15.
        int a=0;
        a++;
        labObj.showName=Lab3D.propertySets[a++].strProperty;
        labObj.dLength0=Lab3D.propertySets[a++].dProperty;
        a++;
        a++;
        a++;
        a++;
        a++;
        a++;
        labObj.x0=Lab3D.propertySets[a++].dProperty;
        labObj.y0=Lab3D.propertySets[a++].dProperty;
        labObj.z0=Lab3D.propertySets[a++].dProperty;
        a++;
        labObj.rx0=Lab3D.propertySets[a++].dProperty;
        labObj.ry0=Lab3D.propertySets[a++].dProperty;
        labObj.rz0=Lab3D.propertySets[a++].dProperty;
        // Pushes the new values to the transform and the child's scale; the next Update then reads
        // the transform back into x0..rz0, so the edit persists.
        PreparObjDatasForRun();
    }
    #endregion
}
