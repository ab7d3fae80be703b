/*
 * Each frame, lifts the panel when its bottom marker drops below ground and recaches the parent
 * canvas size whenever the parent's x scale changes; a click toggles this panel and its paint
 * panel together.
 */
using UnityEngine;
using UnityEngine.UI;
using Valve.VR.InteractionSystem;
using System.Runtime.CompilerServices;

public partial class PanelForDrawingBoard_S : MonoBehaviour {

    [MethodImpl(MethodImplOptions.NoInlining)]

    private void LateUpdate()
    {
        // Lifts 10 units per frame, repeating on later frames until gmeBottom is at or above y =
        // 0.
        if (gmeBottom.transform.position.y < 0)
        {
            this.gameObject.transform.position = this.gameObject.transform.position + new Vector3(0, 10, 0);
        }

        if (this.transform.parent.lossyScale.x == fLossyScaleOld)
        {
            return;
        }

        {
            fLossyScaleOld   = this.transform.parent.lossyScale.x;
            fCanvasWidthOld  = (this.transform.parent.gameObject.GetComponent<RectTransform>().rect ).width;
            fCanvasHeightOld = (this.transform.parent.gameObject.GetComponent<RectTransform>().rect).height;
            // Width over height, e.g. 1600 / 900 ≈ 1.78; a zero height yields Infinity or NaN.
            fBiLiXYOld       = fCanvasWidthOld / fCanvasHeightOld;
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]

    public void OnClick_CanvasMain()
    {
        if (this.gameObject.activeSelf)
        {
            // Only closing runs OnButtonMouseClick and clears the Lab3D flag; opening leaves that
            // flag unchanged.
            OnButtonMouseClick();
            this.gameObject.SetActive(false);
            gmePanelForDrawingBoard_Paint.SetActive(false);
            Lab3D.isHasPanelShowSelected = false;
            return;
        }
        else
        {
            this.gameObject.SetActive(true);
            gmePanelForDrawingBoard_Paint.SetActive(true);
        }

    }
}
