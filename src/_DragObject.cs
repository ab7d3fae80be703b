/*
 * Lets the user drag this object with the left mouse button, keeping it inside the box set by the
 * six public limits. On mouse-down a coroutine records the object's screen depth and its world
 * offset from the cursor. Then, on each fixed step, it re-projects the cursor at that depth, adds
 * the offset and clamps every axis to its limits.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class _DragObject : MonoBehaviour
{
	//模型平移拖曳范围
	public float minx = -5f;
	public float maxx = 5f;
	public float miny = -5f;
	/// <summary>
	/// Example: a drag target at y 3.1 is placed at y 2.
	/// </summary>
	public float maxy = 2f;
	public float minz = -5f;
	public float maxz = 5f;

	private Transform _trans;

    // Awake is called when the script instance is being loaded.
    void Awake()
    {
        _trans = transform;
    }

	IEnumerator OnMouseDown()
	{
		//获取当前选中物体的屏幕空间坐标位置
		_vec3TargetScreenSpace = Camera.main.WorldToScreenPoint(_trans.position);
		//鼠标的屏幕空间坐标
		_vec3MouseScreenSpace = new Vector3(Input.mousePosition.x, Input.mousePosition.y, _vec3TargetScreenSpace.z);
		//计算鼠标要转过的相对偏移量
		_vec3Offset = _trans.position - Camera.main.ScreenToWorldPoint(_vec3MouseScreenSpace);
		// The loop ends on the first fixed step where the left button is no longer held, which
		// ends the drag.
		while (Input.GetMouseButton(0))
		{
			//不断更新鼠标移动时当前的屏幕空间坐标
			_vec3MouseScreenSpace = new Vector3(Input.mousePosition.x, Input.mousePosition.y, _vec3TargetScreenSpace.z);
			//根据屏幕空间鼠标位置转换为世界坐标并加上鼠标偏移量
			_vec3TargetWorldSpace = Camera.main.ScreenToWorldPoint(_vec3MouseScreenSpace) + _vec3Offset;
			//将目标物体的位置限定在可Drag的区域内
			_trans.position = new Vector3(Mathf.Clamp(_vec3TargetWorldSpace.x, minx, maxx), Mathf.Clamp(_vec3TargetWorldSpace.y, miny, maxy), Mathf.Clamp(_vec3TargetWorldSpace.z, minz, maxz));
			Lab3D.isMouseCtrlButton = true;
			yield return new WaitForFixedUpdate ();
		}
	}

    //变量定义
    Vector3 _vec3MouseScreenSpace;
    Vector3 _vec3TargetWorldSpace;
    Vector3 _vec3TargetScreenSpace;
    Vector3 _vec3Offset;
}
