/*
 * Marks this object as the pressed panel control in shared Lab3D state.
 */
using UnityEngine;

public class ImageDrag088 : MonoBehaviour
{
public void OnMouseDown()
{
Lab3D.gmePanelControlDown = this.gameObject;
Lab3D.isPanelControlDown = true;
Lab3D.isMouseCtrlButton = true;//按压按钮标识
}
public void OnMouseUp()
{
// Only the held flag is cleared on release; the stored object stays set.
Lab3D.isPanelControlDown = false;
}
}
