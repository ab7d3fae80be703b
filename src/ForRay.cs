/*
 * On the frame the left mouse button goes down, casts two rays from the main camera through the
 * cursor and stores the results in static fields that any other script can read. The first ray is
 * limited to the "Scene_1" layer and 1000 units and records only objects tagged "Selectable". The
 * second ray hits any layer at any distance. Results stay in the statics until a later click
 * overwrites them.
 */
using UnityEngine;
public class ForRay : MonoBehaviour
{
	public static GameObject Obj_ForPlayercontroller;
	public static Vector3 V3_ForPlayercontroller;
	Ray ray_ForPlayercontroller;
	RaycastHit hit_ForPlayercontroller;
	LayerMask Mask_ForPlayercontroller;
	
	public static GameObject ClickObj;
	public static Vector3 ClickPoint;
	Ray ray_ForClick;
	RaycastHit hit_ForClick;

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	private void Awake() 
	{
		// The mask has only the "Scene_1" layer bit set, so with that layer at index 8 its value
		// is 256.
		Mask_ForPlayercontroller=1 << LayerMask.NameToLayer("Scene_1");
	}
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	private void LateUpdate() 
	{
		// Work runs only on the press frame, not while the button is held.
		if(!Input.GetMouseButtonDown(0))return;
		ray_ForPlayercontroller=Camera.main.ScreenPointToRay(Input.mousePosition);
		ray_ForClick=Camera.main.ScreenPointToRay(Input.mousePosition);
		if(Physics.Raycast (ray_ForPlayercontroller, out hit_ForPlayercontroller, 1000,Mask_ForPlayercontroller.value))
		{
			// A hit on an object that is not tagged "Selectable" leaves the previous object and
			// point in place.
			if(hit_ForPlayercontroller.transform.tag=="Selectable")
			{	
				Obj_ForPlayercontroller=hit_ForPlayercontroller.collider.gameObject;
				V3_ForPlayercontroller=hit_ForPlayercontroller.point;
			}
		}
		else 
		{
			// A miss clears the object but keeps the last point.
			Obj_ForPlayercontroller=null;
		}
		
		// If this ray misses, ClickObj and ClickPoint keep their previous values.
		if(Physics.Raycast(	ray_ForClick ,out hit_ForClick ))
		{
			ClickObj=hit_ForClick.collider.gameObject;
			ClickPoint=hit_ForClick.point;
		}
		
	}
	
}
