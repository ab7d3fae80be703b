/*
 * Sets up a box-shaped lab object when it wakes. It finds its named child parts, places eight
 * corner markers around its position, recentres itself on the box those corners span, and builds
 * the line objects through the Creat*Line_R and Creat*Line_C methods. It then fills a
 * LabObjectOptics record and appends it to the shared Lab3D.labObjs list; the record holds a
 * unique display name, movement limits, eight int settings, the corner positions and the points of
 * the built lines. Lab3D.ObjNameNO is a shared counter that each instance increments. Step order
 * matters: corners must be placed before recentering, and the lines must exist before their
 * positions are read.
 */
using UnityEngine;

public partial class _AnHe_S : MonoBehaviour
{
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	void Awake()
	{
// Each part is fetched from this object's children through the Lab3D helper. Every later step uses
// these fields without a null check, so the prefab must contain each named child.
Lift = Lab3D.GetChildGameObjectStartsWith ( this.gameObject , "Lift" ) ;
Right = Lab3D.GetChildGameObjectStartsWith ( this.gameObject , "Right" ) ;
Hou = Lab3D.GetChildGameObjectStartsWith ( this.gameObject , "Hou" ) ;
Qian = Lab3D.GetChildGameObjectStartsWith ( this.gameObject , "Qian" ) ;
Top = Lab3D.GetChildGameObjectStartsWith ( this.gameObject , "Top" ) ;
Down = Lab3D.GetChildGameObjectStartsWith ( this.gameObject , "Down" ) ;
ForSelect = Lab3D.GetChildGameObjectStartsWith ( this.gameObject , "ForSelect" ) ;
 
CubLine_0 = Lab3D.GetChildGameObjectStartsWith ( this.gameObject , "CubLine_0" ) ;
CubLine_1 = Lab3D.GetChildGameObjectStartsWith ( this.gameObject , "CubLine_1" ) ;
CubLine_2 = Lab3D.GetChildGameObjectStartsWith ( this.gameObject , "CubLine_2" ) ;
CubLine_3 = Lab3D.GetChildGameObjectStartsWith ( this.gameObject , "CubLine_3" ) ;
CubLine_4 = Lab3D.GetChildGameObjectStartsWith ( this.gameObject , "CubLine_4" ) ;
CubLine_5 = Lab3D.GetChildGameObjectStartsWith ( this.gameObject , "CubLine_5" ) ;
CubLine_6 = Lab3D.GetChildGameObjectStartsWith ( this.gameObject , "CubLine_6" ) ;
CubLine_7 = Lab3D.GetChildGameObjectStartsWith ( this.gameObject , "CubLine_7" ) ;
 
Top_EMP_R = Lab3D.GetChildGameObjectStartsWith ( this.gameObject , "Top_EMP_R" ) ;
Down_EMP_R = Lab3D.GetChildGameObjectStartsWith ( this.gameObject , "Down_EMP_R" ) ;
Lift_EMP_R = Lab3D.GetChildGameObjectStartsWith ( this.gameObject , "Lift_EMP_R" ) ;
Right_EMP_R = Lab3D.GetChildGameObjectStartsWith ( this.gameObject , "Right_EMP_R" ) ;
Top_EMP_C = Lab3D.GetChildGameObjectStartsWith ( this.gameObject , "Top_EMP_C" ) ;
Down_EMP_C = Lab3D.GetChildGameObjectStartsWith ( this.gameObject , "Down_EMP_C" ) ;
Lift_EMP_C = Lab3D.GetChildGameObjectStartsWith ( this.gameObject , "Lift_EMP_C" ) ;
Right_EMP_C = Lab3D.GetChildGameObjectStartsWith ( this.gameObject , "Right_EMP_C" ) ;
// EmptyGam is a scene-wide object found by name, not a child. GameObject.Find returns null when no
// active object has that name, and the reparenting below would then throw.
EmptyGam = GameObject.Find ( "EmptyGam" ) ;
 
// The corners span a 0.4 box whose base is this object's world position: x and z at ±0.2, y at 0
// or 0.4. Corners 0 and 6 differ only in x, 0 and 2 only in y, and 0 and 1 only in z, which the
// recentering below relies on.
CubLine_0.transform.position = new Vector3 ( -0.2f , 0.4f , -0.2f ) + gameObject.transform.position ;
CubLine_1.transform.position = new Vector3 ( -0.2f , 0.4f , 0.2f ) + gameObject.transform.position ;
CubLine_2.transform.position = new Vector3 ( -0.2f , 0f , -0.2f ) + gameObject.transform.position ;
CubLine_3.transform.position = new Vector3 ( -0.2f , 0f , 0.2f ) + gameObject.transform.position ;
CubLine_4.transform.position = new Vector3 ( 0.2f , 0f , -0.2f ) + gameObject.transform.position ;
CubLine_5.transform.position = new Vector3 ( 0.2f , 0f , 0.2f ) + gameObject.transform.position ;
CubLine_6.transform.position = new Vector3 ( 0.2f , 0.4f , -0.2f ) + gameObject.transform.position ;
CubLine_7.transform.position = new Vector3 ( 0.2f , 0.4f , 0.2f ) + gameObject.transform.position ;
 
// ObjNameNO is post-incremented. With a counter of 5 this object becomes LabObj5 and the counter
// is left at 6, which is where the display-name search below starts.
gameObject.name = "LabObj" + Lab3D.ObjNameNO ++ ;
ParentObj = gameObject ;
ParentObj.name = gameObject.name ;
// Prefixing the numbered object name gives each instance's corners names distinct from those of
// other instances in the scene.
CubLine_0.name = gameObject.name + "CubLine_0" ;
CubLine_1.name = gameObject.name + "CubLine_1" ;
CubLine_2.name = gameObject.name + "CubLine_2" ;
CubLine_3.name = gameObject.name + "CubLine_3" ;
CubLine_4.name = gameObject.name + "CubLine_4" ;
CubLine_5.name = gameObject.name + "CubLine_5" ;
CubLine_6.name = gameObject.name + "CubLine_6" ;
CubLine_7.name = gameObject.name + "CubLine_7" ;
 
// Parts are detached into EmptyGam before this object moves. SetParent keeps world positions by
// default, so the parts stay where they are while the parent is moved away from under them.
Lift.transform.SetParent ( EmptyGam.transform ) ;
Right.transform.SetParent ( EmptyGam.transform ) ;
Hou.transform.SetParent ( EmptyGam.transform ) ;
Qian.transform.SetParent ( EmptyGam.transform ) ;
Top.transform.SetParent ( EmptyGam.transform ) ;
Down.transform.SetParent ( EmptyGam.transform ) ;
CubLine_0.transform.SetParent ( EmptyGam.transform ) ;
CubLine_1.transform.SetParent ( EmptyGam.transform ) ;
CubLine_2.transform.SetParent ( EmptyGam.transform ) ;
CubLine_3.transform.SetParent ( EmptyGam.transform ) ;
CubLine_4.transform.SetParent ( EmptyGam.transform ) ;
CubLine_5.transform.SetParent ( EmptyGam.transform ) ;
CubLine_6.transform.SetParent ( EmptyGam.transform ) ;
CubLine_7.transform.SetParent ( EmptyGam.transform ) ;
ForSelect.transform.SetParent ( EmptyGam.transform ) ;
 
// Moves this object to the box centre: the midpoint of corners 0 and 6 for x, 0 and 2 for y, and 0
// and 1 for z. From a start of (1, 0, 3) the corners span x 0.8 to 1.2, y 0 to 0.4 and z 2.8 to
// 3.2, giving (1, 0.2, 3), a lift of 0.2.
gameObject.transform.position = new Vector3 ( ( CubLine_0.transform.position.x + CubLine_6.transform.position.x ) / 2f , ( CubLine_0.transform.position.y + CubLine_2.transform.position.y ) / 2f , ( CubLine_0.transform.position.z + CubLine_1.transform.position.z ) / 2f ) ;
 
// Reattaching keeps world positions, so the corners' local offsets become symmetric around the new
// centre, ±0.2 on each axis for an unscaled, unrotated object.
Lift.transform.SetParent ( gameObject.transform ) ;
Right.transform.SetParent ( gameObject.transform ) ;
Hou.transform.SetParent ( gameObject.transform ) ;
Qian.transform.SetParent ( gameObject.transform ) ;
Top.transform.SetParent ( gameObject.transform ) ;
Down.transform.SetParent ( gameObject.transform ) ;
CubLine_0.transform.SetParent ( gameObject.transform ) ;
CubLine_1.transform.SetParent ( gameObject.transform ) ;
CubLine_2.transform.SetParent ( gameObject.transform ) ;
CubLine_3.transform.SetParent ( gameObject.transform ) ;
CubLine_4.transform.SetParent ( gameObject.transform ) ;
CubLine_5.transform.SetParent ( gameObject.transform ) ;
CubLine_6.transform.SetParent ( gameObject.transform ) ;
CubLine_7.transform.SetParent ( gameObject.transform ) ;
ForSelect.transform.SetParent ( gameObject.transform ) ;
 
// The six faces and ForSelect are snapped onto the centre. The corners keep their offsets and are
// left out here.
Lift.transform.localPosition = new Vector3 ( 0f , 0f , 0f ) ;
Right.transform.localPosition = new Vector3 ( 0f , 0f , 0f ) ;
Hou.transform.localPosition = new Vector3 ( 0f , 0f , 0f ) ;
Qian.transform.localPosition = new Vector3 ( 0f , 0f , 0f ) ;
Top.transform.localPosition = new Vector3 ( 0f , 0f , 0f ) ;
Down.transform.localPosition = new Vector3 ( 0f , 0f , 0f ) ;
ForSelect.transform.localPosition = new Vector3 ( 0f , 0f , 0f ) ;
 
// The line builders run after recentering and before the record is filled, because the record
// copies world positions from the objects they create. By then each line array and its _Star or
// _End partner needs at least five entries.
CreatTopLine_R () ;
CreatDownLine_R () ;
CreatLiftLine_R () ;
CreatRightLine_R () ;
CreatTopLine_C () ;
CreatDownLine_C () ;
CreatLiftLine_C () ;
CreatRightLine_C () ;
 
labObj = new LabObjectOptics () ;
labObj.gmeObj = gameObject ;
labObj.name = gameObject.name ;
 
// Picks the first free display name, starting at Obj plus the already-incremented counter. A clash
// bumps the offset and sets i to -1, so the loop's i++ restarts the scan at 0; a new name can
// clash with an entry already passed. For example, a counter of 6 with Obj6 and Obj7 taken yields
// Obj8.
int nameOffset = 0 ;
labObj.showName = "Obj" + ( Lab3D.ObjNameNO + nameOffset ) ;
for ( int i = 0 ; i < Lab3D.labObjs.Count ; i ++ ) 
{ 
if ( Lab3D.labObjs [ i ] == labObj ) 
{ 
continue ; 
} 
if ( labObj.showName == Lab3D.labObjs [ i ] .showName ) 
{ 
nameOffset ++ ; 
labObj.showName = "Obj" + ( Lab3D.ObjNameNO + nameOffset ) ; 
i = -1 ; 
} 
} 
 
labObj.parentName = "" ;
labObj.prefabName = "DX5LabObj" ;
labObj.type = "DX5Lab" ;
labObj.iSelectOrder = 2 ;
// These capture the transform after recentering, so position0 is the box centre and not the spawn
// point.
labObj.position0 = transform.position ;
labObj.eulerAngles0 = transform.eulerAngles ;
labObj.scale0 = transform.localScale ;
labObj.isCastShadows = true ;
labObj.isRigidbody = false ;
// Camera.main must exist or this line throws. An orthographic camera sets all three position limit
// types to 0 and sets Is3D; a perspective camera sets them to 2 and sets Is2D. Only one of the two
// flags is assigned here.
if ( Camera.main.orthographic ) 
{
labObj.limitPXType = 0 ;
labObj.limitPYType = 0 ;
labObj.limitPZType = 0 ;
Is3D = true ;
}
else 
{
labObj.limitPXType = 2 ;
labObj.limitPYType = 2 ;
labObj.limitPZType = 2 ;
Is2D = true ;
}
// Allowed positions are the desktop bounds shrunk by 1 on x and 1.25 on z at each end, and on y by
// 2 at the bottom and 1 at the top. For example, desktopMin y 0 and desktopMax y 5 give a y range
// of 2 to 4.
labObj.limitMinPosition = new Vector3 ( Lab3D.labScene.desktopMin.x + 1f , Lab3D.labScene.desktopMin.y + 2f , Lab3D.labScene.desktopMin.z + 1.25f ) ;
labObj.limitMaxPosition = new Vector3 ( Lab3D.labScene.desktopMax.x - 1f , Lab3D.labScene.desktopMax.y - 1f , Lab3D.labScene.desktopMax.z - 1.25f ) ;
// Rotation limits use type 1 with both the minimum and the maximum at zero on every axis.
labObj.limitEXType = 1 ;
labObj.limitEYType = 1 ;
labObj.limitEZType = 1 ;
labObj.limitMinEulerAngles = new Vector3 ( 0f , 0f , 0f ) ;
labObj.limitMaxEulerAngles = new Vector3 ( 0f , 0f , 0f ) ;
 
// The eight ints go in a fixed order, the four _R values and then the four _C values, each group
// ordered Top, Down, Lift, Right. intDates is read by position, so this order must be kept.
labObj.intDates.Add ( Top_R ) ;
labObj.intDates.Add ( Down_R ) ;
labObj.intDates.Add ( Lift_R ) ;
labObj.intDates.Add ( Right_R ) ;
labObj.intDates.Add ( Top_C ) ;
labObj.intDates.Add ( Down_C ) ;
labObj.intDates.Add ( Lift_C ) ;
labObj.intDates.Add ( Right_C ) ;
 
// Corner world positions are stored in index order 0 to 7. Reparenting kept them unchanged, so
// they still equal the offsets computed at spawn.
labObj.vector3Dates.Add ( CubLine_0.transform.position ) ;
labObj.vector3Dates.Add ( CubLine_1.transform.position ) ;
labObj.vector3Dates.Add ( CubLine_2.transform.position ) ;
labObj.vector3Dates.Add ( CubLine_3.transform.position ) ;
labObj.vector3Dates.Add ( CubLine_4.transform.position ) ;
labObj.vector3Dates.Add ( CubLine_5.transform.position ) ;
labObj.vector3Dates.Add ( CubLine_6.transform.position ) ;
labObj.vector3Dates.Add ( CubLine_7.transform.position ) ;
 
// optVector3Dates holds 80 points. For Top, Down, Lift and Right in turn come five pairs of an _R
// line and its _Star object, then the same for the _C lines paired with their _End objects. Entry
// 2k is a line object and 2k+1 its partner, so inserting or reordering a pair shifts every later
// index.
labObj.optVector3Dates.Add ( TopLine_R [ 0 ] . transform.position ) ;
labObj.optVector3Dates.Add ( TopLine_R_Star [ 0 ] . transform.position ) ;
labObj.optVector3Dates.Add ( TopLine_R [ 1 ] . transform.position ) ;
labObj.optVector3Dates.Add ( TopLine_R_Star [ 1 ] . transform.position ) ;
labObj.optVector3Dates.Add ( TopLine_R [ 2 ] . transform.position ) ;
labObj.optVector3Dates.Add ( TopLine_R_Star [ 2 ] . transform.position ) ;
labObj.optVector3Dates.Add ( TopLine_R [ 3 ] . transform.position ) ;
labObj.optVector3Dates.Add ( TopLine_R_Star [ 3 ] . transform.position ) ;
labObj.optVector3Dates.Add ( TopLine_R [ 4 ] . transform.position ) ;
labObj.optVector3Dates.Add ( TopLine_R_Star [ 4 ] . transform.position ) ;
labObj.optVector3Dates.Add ( DownLine_R [ 0 ] . transform.position ) ;
labObj.optVector3Dates.Add ( DownLine_R_Star [ 0 ] . transform.position ) ;
labObj.optVector3Dates.Add ( DownLine_R [ 1 ] . transform.position ) ;
labObj.optVector3Dates.Add ( DownLine_R_Star [ 1 ] . transform.position ) ;
labObj.optVector3Dates.Add ( DownLine_R [ 2 ] . transform.position ) ;
labObj.optVector3Dates.Add ( DownLine_R_Star [ 2 ] . transform.position ) ;
labObj.optVector3Dates.Add ( DownLine_R [ 3 ] . transform.position ) ;
labObj.optVector3Dates.Add ( DownLine_R_Star [ 3 ] . transform.position ) ;
labObj.optVector3Dates.Add ( DownLine_R [ 4 ] . transform.position ) ;
labObj.optVector3Dates.Add ( DownLine_R_Star [ 4 ] . transform.position ) ;
labObj.optVector3Dates.Add ( LiftLine_R [ 0 ] . transform.position ) ;
labObj.optVector3Dates.Add ( LiftLine_R_Star [ 0 ] . transform.position ) ;
labObj.optVector3Dates.Add ( LiftLine_R [ 1 ] . transform.position ) ;
labObj.optVector3Dates.Add ( LiftLine_R_Star [ 1 ] . transform.position ) ;
labObj.optVector3Dates.Add ( LiftLine_R [ 2 ] . transform.position ) ;
labObj.optVector3Dates.Add ( LiftLine_R_Star [ 2 ] . transform.position ) ;
labObj.optVector3Dates.Add ( LiftLine_R [ 3 ] . transform.position ) ;
labObj.optVector3Dates.Add ( LiftLine_R_Star [ 3 ] . transform.position ) ;
labObj.optVector3Dates.Add ( LiftLine_R [ 4 ] . transform.position ) ;
labObj.optVector3Dates.Add ( LiftLine_R_Star [ 4 ] . transform.position ) ;
labObj.optVector3Dates.Add ( RightLine_R [ 0 ] . transform.position ) ;
labObj.optVector3Dates.Add ( RightLine_R_Star [ 0 ] . transform.position ) ;
labObj.optVector3Dates.Add ( RightLine_R [ 1 ] . transform.position ) ;
labObj.optVector3Dates.Add ( RightLine_R_Star [ 1 ] . transform.position ) ;
labObj.optVector3Dates.Add ( RightLine_R [ 2 ] . transform.position ) ;
labObj.optVector3Dates.Add ( RightLine_R_Star [ 2 ] . transform.position ) ;
labObj.optVector3Dates.Add ( RightLine_R [ 3 ] . transform.position ) ;
labObj.optVector3Dates.Add ( RightLine_R_Star [ 3 ] . transform.position ) ;
labObj.optVector3Dates.Add ( RightLine_R [ 4 ] . transform.position ) ;
labObj.optVector3Dates.Add ( RightLine_R_Star [ 4 ] . transform.position ) ;
labObj.optVector3Dates.Add ( TopLine_C [ 0 ] . transform.position ) ;
labObj.optVector3Dates.Add ( TopLine_C_End [ 0 ] . transform.position ) ;
labObj.optVector3Dates.Add ( TopLine_C [ 1 ] . transform.position ) ;
labObj.optVector3Dates.Add ( TopLine_C_End [ 1 ] . transform.position ) ;
labObj.optVector3Dates.Add ( TopLine_C [ 2 ] . transform.position ) ;
labObj.optVector3Dates.Add ( TopLine_C_End [ 2 ] . transform.position ) ;
labObj.optVector3Dates.Add ( TopLine_C [ 3 ] . transform.position ) ;
labObj.optVector3Dates.Add ( TopLine_C_End [ 3 ] . transform.position ) ;
labObj.optVector3Dates.Add ( TopLine_C [ 4 ] . transform.position ) ;
labObj.optVector3Dates.Add ( TopLine_C_End [ 4 ] . transform.position ) ;
labObj.optVector3Dates.Add ( DownLine_C [ 0 ] . transform.position ) ;
labObj.optVector3Dates.Add ( DownLine_C_End [ 0 ] . transform.position ) ;
labObj.optVector3Dates.Add ( DownLine_C [ 1 ] . transform.position ) ;
labObj.optVector3Dates.Add ( DownLine_C_End [ 1 ] . transform.position ) ;
labObj.optVector3Dates.Add ( DownLine_C [ 2 ] . transform.position ) ;
labObj.optVector3Dates.Add ( DownLine_C_End [ 2 ] . transform.position ) ;
labObj.optVector3Dates.Add ( DownLine_C [ 3 ] . transform.position ) ;
labObj.optVector3Dates.Add ( DownLine_C_End [ 3 ] . transform.position ) ;
labObj.optVector3Dates.Add ( DownLine_C [ 4 ] . transform.position ) ;
labObj.optVector3Dates.Add ( DownLine_C_End [ 4 ] . transform.position ) ;
labObj.optVector3Dates.Add ( LiftLine_C [ 0 ] . transform.position ) ;
labObj.optVector3Dates.Add ( LiftLine_C_End [ 0 ] . transform.position ) ;
labObj.optVector3Dates.Add ( LiftLine_C [ 1 ] . transform.position ) ;
labObj.optVector3Dates.Add ( LiftLine_C_End [ 1 ] . transform.position ) ;
labObj.optVector3Dates.Add ( LiftLine_C [ 2 ] . transform.position ) ;
labObj.optVector3Dates.Add ( LiftLine_C_End [ 2 ] . transform.position ) ;
labObj.optVector3Dates.Add ( LiftLine_C [ 3 ] . transform.position ) ;
labObj.optVector3Dates.Add ( LiftLine_C_End [ 3 ] . transform.position ) ;
labObj.optVector3Dates.Add ( LiftLine_C [ 4 ] . transform.position ) ;
labObj.optVector3Dates.Add ( LiftLine_C_End [ 4 ] . transform.position ) ;
labObj.optVector3Dates.Add ( RightLine_C [ 0 ] . transform.position ) ;
labObj.optVector3Dates.Add ( RightLine_C_End [ 0 ] . transform.position ) ;
labObj.optVector3Dates.Add ( RightLine_C [ 1 ] . transform.position ) ;
labObj.optVector3Dates.Add ( RightLine_C_End [ 1 ] . transform.position ) ;
labObj.optVector3Dates.Add ( RightLine_C [ 2 ] . transform.position ) ;
labObj.optVector3Dates.Add ( RightLine_C_End [ 2 ] . transform.position ) ;
labObj.optVector3Dates.Add ( RightLine_C [ 3 ] . transform.position ) ;
labObj.optVector3Dates.Add ( RightLine_C_End [ 3 ] . transform.position ) ;
labObj.optVector3Dates.Add ( RightLine_C [ 4 ] . transform.position ) ;
labObj.optVector3Dates.Add ( RightLine_C_End [ 4 ] . transform.position ) ;
 
// x0 to rz0 repeat position0 and eulerAngles0 component by component. dLength0, dWidth0 and
// dHeight0 take the local scale's x, y and z, in that order.
labObj.x0 = gameObject.transform.position.x ;
labObj.y0 = gameObject.transform.position.y ;
labObj.z0 = gameObject.transform.position.z ;
labObj.rx0 = gameObject.transform.eulerAngles.x ;
labObj.ry0 = gameObject.transform.eulerAngles.y ;
labObj.rz0 = gameObject.transform.eulerAngles.z ;
labObj.dLength0 = gameObject.transform.localScale.x ;
labObj.dWidth0 = gameObject.transform.localScale.y ;
labObj.dHeight0 = gameObject.transform.localScale.z ;
labObj.isMenuEnable = true ;
 
// The menu has two entries. iCount must match the lengths of strMenu and iMenuState, both sized 2
// here, and both entries start with state 2.
labObj.labMenu = new LabMenu () ;
labObj.labMenu.menuPosition = new Vector3 ( 0f , 0f , 0f ) ;
labObj.labMenu.iCount = 2 ;
labObj.labMenu.strMenu = new string [ 2 ] ;
labObj.labMenu.iMenuState = new int [ 2 ] ;
labObj.labMenu.isShowing = false ;
labObj.labMenu.strMenu [ 0 ] = "Lab3D-" ;
labObj.labMenu.iMenuState [ 0 ] = 2 ;
labObj.labMenu.strMenu [ 1 ] = "P M I" ;
labObj.labMenu.iMenuState [ 1 ] = 2 ;
labObj.settingDialogName = "DXXSettingDialog" ;
// The record is appended only after every field is filled, so its entry in Lab3D.labObjs is
// complete when it appears. Because it is not in the list yet, the name search above never
// compares it with itself.
Lab3D.labObjs.Add ( labObj ) ;
}
}
