/*
 * Sets up and maintains a colored-ball lab object. Awake builds its LabObjectOptics record (menu,
 * names, movement limits, starting transform) and registers it in Lab3D.labObjs. Start copies the
 * stored values onto the transform and publishes six position and angle variables to
 * LabProgram.BLs. Each Update copies the live transform back into x0…rz0, re-applies the limit
 * types when the main camera switches between orthographic and perspective, then passes the record
 * to Lab3D.FixPosition and FixVelocity. SetPropertyPanel and ApplyPropertyPanel form an edit round
 * trip over Lab3D.propertySets, and the second pushes the edits through PreparObjDatasForRun.
 */
using UnityEngine;

public class _CaiSeQiu_S : MonoBehaviour{
bool Is2D;
bool Is3D;
/// <summary>
/// The *0 fields of this shared record hold the stored or edited values, while x…rz and dLength…
/// hold the values applied to the transform.
/// </summary>
LabObjectOptics labObj;
void Awake(){
// i counts how many times the showName suffix is bumped to avoid a clash; at 0 the first candidate
// uses the counter as it stands.
int i=0;
labObj=new LabObjectOptics();

labObj.isMenuEnable=true;
labObj.labMenu=new LabMenu();
labObj.labMenu.menuPosition=new Vector3(0f,0f,0f);
labObj.labMenu.iCount=2;
labObj.labMenu.strMenu=new string[2];
labObj.labMenu.iMenuState=new int[2];
labObj.labMenu.isShowing=false;
labObj.labMenu.strMenu[0]=("参数修改");
labObj.labMenu.iMenuState[0]=2;
labObj.labMenu.strMenu[1]=("参数调节");
labObj.labMenu.iMenuState[1]=2;
labObj.isCastShadows=true;
labObj.isRigidbody=false;
labObj.gmeObj=gameObject;
// Post-increment: with ObjNameNO at 5 the GameObject becomes 彩色球5 and the counter moves to 6, so
// the showName below starts at 彩色物球6.
gameObject.name="彩色球"+(Lab3D.ObjNameNO ++);
labObj.name=gameObject.name;
labObj.prefabName="物体";
labObj.parentName="";
labObj.showName="彩色物球"+(Lab3D.ObjNameNO +i);
labObj.settingDialogName="彩色物球";
labObj.iSelectOrder=1;
labObj.type="Optics";
labObj.limitEXType=0;
labObj.limitEYType=0;
labObj.limitEZType=0;
// The movement box is the desktop bounds pulled in by 1 on x and 1.25 on z, by 2 at the bottom of
// y and by 1 at its top.
labObj.limitMinPosition=new Vector3(Lab3D.labScene.desktopMin.x+1f,Lab3D.labScene.desktopMin.y+2f,Lab3D.labScene.desktopMin.z+1.25f);
labObj.limitMaxPosition=new Vector3(Lab3D.labScene.desktopMax.x-1f,Lab3D.labScene.desktopMax.y-1f,Lab3D.labScene.desktopMax.z-1.25f);
// Capture the placed transform as the stored starting values; length, width and height come from
// scale x, y and z.
labObj.x0=gameObject.transform.position.x;
labObj.y0=gameObject.transform.position.y;
labObj.z0=gameObject.transform.position.z;
labObj.rx0=gameObject.transform.eulerAngles.x; 
labObj.ry0=gameObject.transform.eulerAngles.y; 
labObj.rz0=gameObject.transform.eulerAngles.z; 
labObj.dLength0=gameObject.transform.localScale.x; 
labObj.dWidth0=gameObject.transform.localScale.y; 
labObj.dHeight0=gameObject.transform.localScale.z; 
labObj.position0=transform.position; 
labObj.eulerAngles0=transform.eulerAngles; 
labObj.scale0=transform.localScale; 
// Limit types are 0 under an orthographic camera and 2 under a perspective one.
if(Camera.main.orthographic){
labObj.limitPXType=0;
labObj.limitPYType=0;
labObj.limitPZType=0;
Is3D=true;
}else {
labObj.limitPXType=2;
labObj.limitPYType=2;
labObj.limitPZType=2;
Is2D=true;
}
int j=0;
// Whenever another object already uses the candidate showName, the suffix grows by one and the
// scan restarts from index 0, so the loop ends only when no other entry matches. Example: counter
// 6 with 彩色物球6 and 彩色物球7 taken yields 彩色物球8.
while(j <Lab3D.labObjs.Count){
if(Lab3D.labObjs[j]!=labObj&&labObj.showName==Lab3D.labObjs[j].showName){
i ++;
labObj.showName="彩色物球"+(Lab3D.ObjNameNO +i);
j=0;
continue;
}
j ++;
} 
Lab3D.labObjs.Add(labObj);
}
void Start(){
LabProgram.BL bl;

// Must run first: it fills x…rz from x0…rz0, which the variables below read as their initial
// values.
PreparObjDatasForRun();
bl=new LabProgram.BL();
// Variable names embed the showName as it is now; a later rename through ApplyPropertyPanel does
// not change strings already added to LabProgram.BLs.
bl.name=labObj.showName+"-位置 x";
bl.strValue=bl.strInitValue=labObj.x.ToString();
bl.strType="";
bl.strNote="x坐标值。";
LabProgram.BLs.Add(bl);
bl=new LabProgram.BL();
bl.name=labObj.showName+"-位置 y";
bl.strValue=bl.strInitValue=labObj.y.ToString();
bl.strType="";
bl.strNote="y坐标值。";
LabProgram.BLs.Add(bl);
bl=new LabProgram.BL();
bl.name=labObj.showName+"-位置 z";
bl.strValue=bl.strInitValue=labObj.z.ToString();
bl.strType="";
bl.strNote="z坐标值。";
LabProgram.BLs.Add(bl);
bl=new LabProgram.BL();
bl.name=labObj.showName+"-角度 x";
bl.strValue=bl.strInitValue=labObj.rx.ToString();
bl.strType="";
bl.strNote="绕x轴的旋转角度，单位：度。";
LabProgram.BLs.Add(bl);
bl=new LabProgram.BL();
bl.name=labObj.showName+"-角度 y";
bl.strValue=bl.strInitValue=labObj.ry.ToString();
bl.strType="";
bl.strNote="绕y轴的旋转角度，单位：度。";
LabProgram.BLs.Add(bl);
bl=new LabProgram.BL();
bl.name=labObj.showName+"-角度 z";
bl.strValue=bl.strInitValue=labObj.rz.ToString();
bl.strType="";
bl.strNote="绕z轴的旋转角度，单位：度。";
LabProgram.BLs.Add(bl);
}
void Update(){
// Read the transform back first, so x0…rz0 reflect any movement since the last frame before the
// limit and fix calls run.
DealObjDatasInUpdate_RuningAndPause();
// Awake sets the limits for the starting camera mode and arms the flag for the opposite mode, so
// each switch applies the limits once.
if(Camera.main.orthographic){
if(Is2D){
labObj.limitPXType=0;
labObj.limitPYType=0;
labObj.limitPZType=0;
Is3D=true;
Is2D=false;
}
}else {
if(Is3D){
labObj.limitPXType=2;
labObj.limitPYType=2;
labObj.limitPZType=2;
Is3D=false;
Is2D=true;
}
}
// These run after the limit types are updated, so they see the types for the current camera mode.
Lab3D.FixPosition(labObj);
Lab3D.FixVelocity(labObj);
}
//预处理界面数据到运行参数中的方法，这个方法是一定存在的
public virtual void PreparObjDatasForRun(){
//同步坐标与角度
labObj.x=labObj.x0;
labObj.y=labObj.y0;
labObj.z=labObj.z0;
gameObject.transform.position=new Vector3((float)labObj.x,(float)labObj.y,(float)labObj.z);
labObj.rx=labObj.rx0;
labObj.ry=labObj.ry0;
labObj.rz=labObj.rz0;
gameObject.transform.eulerAngles=new Vector3((float)labObj.rx,(float)labObj.ry,(float)labObj.rz);
//同步尺寸
labObj.dLength=labObj.dLength0;
labObj.dHeight=labObj.dHeight0;
labObj.dWidth=labObj.dWidth0;
// The scale is built as (length, width, height), matching how Awake read length, width and height
// from x, y and z.
gameObject.transform.localScale=new Vector3((float)labObj.dLength,(float)labObj.dWidth,(float)labObj.dHeight);
}
//运行中处理物体界面数据到运行参数中的方法，这个方法是一定存在的
public virtual void DealObjDatasInUpdate_RuningAndPause(){
// Only position and rotation are read back; size keeps the dLength0… values from Awake. Unity
// reports eulerAngles in the 0 to 360 range, so an entered -90 reads back as 270 next frame.
labObj.x0=gameObject.transform.position.x;
labObj.y0=gameObject.transform.position.y; 
labObj.z0=gameObject.transform.position.z; 
labObj.rx0=gameObject.transform.eulerAngles.x; 
labObj.ry0=gameObject.transform.eulerAngles.y; 
labObj.rz0=gameObject.transform.eulerAngles.z; 
}
//当修改参数时界面准备的数据，这个方法是一定存在的
void SetPropertyPanel(){
PropertySet propertySet;
// The list is rebuilt in a fixed order that ApplyPropertyPanel reads by index: 0 label, 1 name, 2
// divider, 3 label, 4–6 x y z, 7 label, 8–10 rotations. Adding or moving an entry here needs the
// same change there.
Lab3D.propertySets.Clear();
propertySet=new PropertySet();
propertySet.strName="";
propertySet.strCenter="名称";
propertySet.strType=Lab3D.strTypeLabel;
Lab3D.propertySets.Add(propertySet);
propertySet=new PropertySet();
propertySet.isNameOrder=true;
propertySet.strName="彩色物体Name";
propertySet.strType=Lab3D.strTypeString;
propertySet.strProperty=labObj.showName;
propertySet.isStrCannotEmpty=true;
propertySet.strPlaceholder="";
propertySet.strEnd="";
Lab3D.propertySets.Add(propertySet);
propertySet=new PropertySet();
propertySet.strType=Lab3D.strTypeLine;
Lab3D.propertySets.Add(propertySet);
propertySet=new PropertySet();
propertySet.strName="";
propertySet.strCenter="位置";
propertySet.strType=Lab3D.strTypeLabel;
Lab3D.propertySets.Add(propertySet);
propertySet=new PropertySet();
propertySet.strName="x坐标";
propertySet.strType=Lab3D.strTypeDouble;
// Formatting with strNumberRule and parsing back rounds the shown value to that format's
// precision.
propertySet.dProperty=double.Parse(labObj.x0.ToString(Lab3D.strNumberRule));
propertySet.isStrCannotEmpty=true;
propertySet.strPlaceholder="";
propertySet.isdMinMax=true;
propertySet.isdminInclude=true;
propertySet.isdmaxInclude=true;
// Inclusive panel ranges are x −1 to 1, y 0 to 1 and z −0.75 to 0.75, set apart from the
// limitMin/Max box built in Awake.
propertySet.dmin=-1;
propertySet.dmax=1;
propertySet.strEnd=Lab3D.strLenUnit_m;
Lab3D.propertySets.Add(propertySet);
propertySet=new PropertySet();
propertySet.strName="y坐标";
propertySet.strType=Lab3D.strTypeDouble;
propertySet.dProperty=double.Parse(labObj.y0.ToString(Lab3D.strNumberRule));
propertySet.isStrCannotEmpty=true;
propertySet.strPlaceholder="";
propertySet.isdMinMax=true;
propertySet.isdminInclude=true;
propertySet.isdmaxInclude=true;
propertySet.dmin=0f;
propertySet.dmax=1f;
propertySet.strEnd=Lab3D.strLenUnit_m;
Lab3D.propertySets.Add(propertySet);
propertySet=new PropertySet();
propertySet.strName="z坐标";
propertySet.strType=Lab3D.strTypeDouble;
propertySet.dProperty=double.Parse(labObj.z0.ToString(Lab3D.strNumberRule));
propertySet.isStrCannotEmpty=true;
propertySet.strPlaceholder="";
propertySet.isdMinMax=true;
propertySet.isdminInclude=true;
propertySet.isdmaxInclude=true;
propertySet.dmin=-0.75f;
propertySet.dmax=0.75f;
propertySet.strEnd=Lab3D.strLenUnit_m;
Lab3D.propertySets.Add(propertySet);
propertySet=new PropertySet();
propertySet.strName="";
propertySet.strCenter="角度";
propertySet.strType=Lab3D.strTypeLabel;
Lab3D.propertySets.Add(propertySet);
propertySet=new PropertySet();
propertySet.strName="x轴旋转角度";
propertySet.strType=Lab3D.strTypeDouble;
propertySet.dProperty=double.Parse(labObj.rx0.ToString(Lab3D.strNumberRule));
propertySet.isStrCannotEmpty=true;
propertySet.strPlaceholder="";
propertySet.isdMinMax=true;
propertySet.isdminInclude=true;
propertySet.isdmaxInclude=true;
propertySet.dmin=-360f;
propertySet.dmax=360f;
propertySet.strEnd=Lab3D.strRadUnit_r;
Lab3D.propertySets.Add(propertySet);
propertySet=new PropertySet();
propertySet.strName="y轴旋转角度";
propertySet.strType=Lab3D.strTypeDouble;
propertySet.dProperty=double .Parse(labObj.ry0.ToString(Lab3D.strNumberRule));
propertySet.isStrCannotEmpty=true;
propertySet.strPlaceholder="";
propertySet.isdMinMax=true;
propertySet.isdminInclude=true;
propertySet.isdmaxInclude=true;
propertySet.dmin=-360f;
propertySet.dmax=360f;
propertySet.strEnd=Lab3D.strRadUnit_r;
Lab3D.propertySets.Add(propertySet);
propertySet=new PropertySet();
propertySet.strName="z轴旋转角度";
propertySet.strType=Lab3D.strTypeDouble;
propertySet.dProperty=double .Parse(labObj.rz0.ToString(Lab3D.strNumberRule));
propertySet.isStrCannotEmpty=true;
propertySet.strPlaceholder="";
propertySet.isdMinMax=true;
propertySet.isdminInclude=true;
propertySet.isdmaxInclude=true;
propertySet.dmin=-360f;
propertySet.dmax=360f;
propertySet.strEnd=Lab3D.strRadUnit_r;
Lab3D.propertySets.Add(propertySet);
Lab3D.isPropertySetsFormHasBLButton=false;
Lab3D.isPropertySetsFormHasInitButton=false;
Lab3D.PropertyContentHeight=300f;
Lab3D.rectPropertyRect=new Rect(0,0,450,356);
}
//应用修改后数据到labObj中的方法，这个方法是一定存在的
void ApplyPropertyPanel(){
// i walks the order SetPropertyPanel built; the bare i++ steps skip the label at 0, the divider
// and label at 2 and 3, and the label at 7, so the name reads index 1, x y z read 4 to 6 and
// rotations read 8 to 10.
int i=0;
i++;
labObj.showName=	Lab3D.propertySets[i++].strProperty;
i++;
i++;
labObj.x0=	Lab3D.propertySets[i++].dProperty;
labObj.y0=	Lab3D.propertySets[i++].dProperty;
labObj.z0=	Lab3D.propertySets[i++].dProperty;
i++;
labObj.rx0=	Lab3D.propertySets[i++].dProperty;
labObj.ry0=	Lab3D.propertySets[i++].dProperty;
labObj.rz0=	Lab3D.propertySets[i++].dProperty;
// Pushes the edited x0…rz0 onto the transform at once; otherwise the next
// DealObjDatasInUpdate_RuningAndPause would copy the old transform back over the edits.
PreparObjDatasForRun();
}
}
