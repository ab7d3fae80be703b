using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public partial class ganggandepinghentiaojian_lm : MonoBehaviour
{
	Transform _trans;

	void Awake ()
	{
		_trans = transform;
		// The slider can move only 0.005 either side of its placed x, in local space.
		minpos = new Vector3 (transform.localPosition.x - 0.005f, transform.localPosition.y, transform.localPosition.z);
		maxpos = new Vector3 (transform.localPosition.x + 0.005f, transform.localPosition.y, transform.localPosition.z);
	}

	void Start ()
	{
		// A fixed seed gives the same start offset every run: up to 19 steps of 0.0005, so within
		// -0.0045 to +0.005, roughly the full drag range.
		Random.seed = 42;
		_trans.localPosition = new Vector3 (_trans.localPosition.x - Random.Range (-10, 10) * 0.0005f, transform.localPosition.y,
                                    transform.localPosition.z);
	}

	// Put this on a gameobject with a collider you want to be able to drag around
	// using the mouse.
	public Image pnl;
	public Text txt;
	IEnumerator OnMouseDown ()
	{
		Lab3D.isMouseCtrlButton = true;
		txt.text = "";
		pnl.enabled = false;

		// Store the screen position of this object.
		_vec3TargetScreenSpace = Camera.main.WorldToScreenPoint (_trans.position);
		// When clicked set the screen space mouse co-ordinates,
		// but add/remember the z coordinate we stored earlier.
		_vec3MouseScreenSpace = new Vector3 (Input.mousePosition.x, Input.mousePosition.y, _vec3TargetScreenSpace.z);

		// Works out the offset between the mouses screen position
		// and this objects world position. So we can add it back
		// on later and get smooth dragging.
		_vec3Offset = _trans.position - Camera.main.ScreenToWorldPoint (_vec3MouseScreenSpace);

		while (Input.GetMouseButton(0)) {
			// Called when the mouse button is.. held down.

			// redefined the set of 'mouse co-ordinates'
			_vec3MouseScreenSpace = new Vector3 (Input.mousePosition.x, Input.mousePosition.y, _vec3TargetScreenSpace.z);
			// Update the position based on where we clicked to where we move the mouse...

			_vec3TargetWorldSpace = Camera.main.ScreenToWorldPoint (_vec3MouseScreenSpace) + _vec3Offset;			
			// Clamping is done in parent space, because the limits were stored as local positions.
			_vec3TargetWorldSpace = _trans.parent.InverseTransformPoint(_vec3TargetWorldSpace);
			_vec3TargetWorldSpace = new Vector3 (
			Mathf.Clamp (_vec3TargetWorldSpace.x, minpos.x, maxpos.x), Mathf.Clamp (_vec3TargetWorldSpace.y, minpos.y, maxpos.y), Mathf.Clamp (_vec3TargetWorldSpace.z, minpos.z, maxpos.z));
			_trans.localPosition = _vec3TargetWorldSpace;
			// Keep following the mouse each physics step until the left button is released.
			yield return new WaitForFixedUpdate ();
		}
	}
}
