/*
 * Registers the attached object with Lab3D when it wakes: its starting transform, rigidbody flags,
 * position limits and a single link entry. Start applies these settings. Each frame the object
 * either holds still or falls with no horizontal drift, depending on its layer and
 * Lab3D.mouseState. It then refreshes its link position, lets Lab3D update links, snaps to any
 * linked objects and calls Lab3D.FixPosition.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class tanjiuxzztduizhiliangshifouyouyingxiang : MonoBehaviour
{
	GameObject gmeObjMain;
	LabObject labObj;

	private void Awake()
	{
		gmeObjMain = gameObject;

		// Building and adding the entry in Awake puts it in Lab3D.labObjs before any Start in the
		// scene runs.
		labObj = new LabObject();
		labObj.gmeObj = gmeObjMain;

		labObj.position0 = transform.position;

		labObj.eulerAngles0 = transform.eulerAngles;

		labObj.scale0 = transform.localScale;

		labObj.isCastShadows = true;

		labObj.isRigidbody = true;

		labObj.isUseGravity = true;//是否开启重力

		labObj.isKinematic = false;//是否开启动力学

		// Type 2 is used on every position axis, with x limited to -0.7..0.7, y to 0..0.18, and z
		// to 0.
		labObj.limitPXType = 2;
		//约束类型 0：不设置  1：做缩放处理 2：做局部限位处理
		labObj.limitPYType = 2;
		//约束类型 0：不设置  1：做缩放处理 2：做局部限位处理
		labObj.limitPZType = 2;
		//约束类型 0：不设置  1：做缩放处理 2：做局部限位处理

		labObj.limitMinPosition = new Vector3(-0.7f, 0, 0); //物体的活动范围的下限（不会让物体运动下限时的中心点靠近至下限距离内）
		labObj.limitMaxPosition = new Vector3(0.7f, 0.180f, 0);  //物体的活动范围的上限（不会让物体运动上限时的中心点远离上限距离外）

		labObj.limitEXType = 0; //约束类型 0：不设置  1：做缩放处理 2：做局部限位处理
		labObj.limitEYType = 0; //约束类型 0：不设置  1：做缩放处理 2：做局部限位处理
		labObj.limitEZType = 0; //约束类型 0：不设置  1：做缩放处理 2：做局部限位处理

		labObj.limitMinEulerAngles = new Vector3(0, 0, 0);  //物体的活动角度范围的下限（不会让物体运动下限时的中心点朝向靠近向向量角度内）

		Lab3D.LinkToProperty linkTarget;

		linkTarget = new Lab3D.LinkToProperty();

		//联动类型:"": "无",
		//"move":"移动",
		//"rotate":"旋转",
		//"critical":"临界",
		//"destroy":"摧毁"
		linkTarget.linkType = "";

		//被联动的影响的属性名
		linkTarget.linkNameSW = "";

		//被联动发生改变的量
		linkTarget.position = new Vector3(0, 0, 0);

		//输入是否是反值
		linkTarget.yRevType = 1;

		//输入是否是反值
		linkTarget.ryRevType = 1;

		//被联动方物体的相对位置范围
		linkTarget.rangeMin.y = 0.010f;

		linkTarget.ry = 0.026f;

		// This is index 0, which UpdateLinkToPropertys overwrites with the current position.
		labObj.linkToPropertys.Add(linkTarget);

		Lab3D.labObjs.Add(labObj);

	}

	void Start()
	{
		//初始位置
		labObj.gmeObj.transform.position = labObj.position0;

		//初始朝向
		labObj.gmeObj.transform.rotation = Quaternion.identity;

		//初始朝向
		labObj.gmeObj.transform.Rotate(labObj.eulerAngles0);

		//初始尺寸
		labObj.gmeObj.transform.localScale = labObj.scale0;

		if (labObj.isRigidbody)
		{
			//是否开启重力
			labObj.gmeObj.GetComponent<Rigidbody>().useGravity = labObj.isUseGravity;

			//是否开启动力学
			labObj.gmeObj.GetComponent<Rigidbody>().isKinematic = labObj.isKinematic;
		}

		Lab3D.FixPosition(labObj);

		UpdateLinkByPropertys();

		UpdateLinkToPropertys();
	}

	void Update()
	{
		// Otherwise gravity is restored and only vertical velocity is kept, so (0.3, -1, 0.2)
		// becomes (0, -1, 0).
		if (gmeObjMain.layer == LayerMask.NameToLayer("Default") && Lab3D.mouseState == 1)
		{
			if (labObj.gmeObj.GetComponent<Rigidbody>() != null)
			{
				labObj.gmeObj.GetComponent<Rigidbody>().useGravity = false;

				labObj.gmeObj.GetComponent<Rigidbody>().velocity = new Vector3(0, 0, 0);
			}
		}
		else if (labObj.gmeObj.GetComponent<Rigidbody>() != null)
		{
			labObj.gmeObj.GetComponent<Rigidbody>().useGravity = labObj.isUseGravity;

			labObj.gmeObj.GetComponent<Rigidbody>().velocity =
				new Vector3(0, labObj.gmeObj.GetComponent<Rigidbody>().velocity.y
				, 0);
		}

		UpdateLinkByPropertys();

		UpdateLinkToPropertys();

		// The link position is refreshed before this call so Lab3D reads this frame's position.
		Lab3D.UpdateLinkTos(labObj);

		UpdateTransFormForLink();

		Lab3D.FixPosition(labObj);

		//设置生效模块的 动力学为真时，使其失去旋转属性
		transform.GetComponent<Rigidbody>().freezeRotation = true;

		// The refresh is repeated so the link entry holds the position after snapping and
		// FixPosition.
		UpdateLinkByPropertys();

		UpdateLinkToPropertys();
	}


	public void UpdateLinkByPropertys()
	{
	}

	public void UpdateLinkToPropertys()
	{
		labObj.linkToPropertys[0].position = labObj.gmeObj.transform.position;
	}

	public void UpdateTransFormForLink()
	{
		foreach (Lab3D.LinkedTo linkedTo in labObj.linkedTos)
		{
			// The body is put to sleep before its position is set to the linked property's
			// position plus the stored offset. With several entries, the last one wins.
			labObj.gmeObj.GetComponent<Rigidbody>().Sleep();
			labObj.gmeObj.transform.position = linkedTo.linkByProperty.position + linkedTo.relativePosition;
		}

	}


}
