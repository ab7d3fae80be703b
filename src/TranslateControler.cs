/*
 * Registers a Lab3D.TranslateControl built from its inspector fields when the object starts, and
 * pushes later edits to that record through Refresh. Each frame it also pins a draggable object to
 * its last recorded local position unless the object sits on the Selected layer.
 */
using UnityEngine;

public class TranslateControler : MonoBehaviour
{
    public TranslateLimitType LimitType;

    public bool IsLocal;

    public bool IsCheckMinMax;

    public Vector3 Position = Vector3.zero;

    public Vector3 Rotate = Vector3.zero;

    public Vector3 Min = Vector3.zero;

    public Vector3 Max = Vector3.zero;

    public Vector3 Begin = Vector3.zero;

    public Vector3 End = Vector3.zero;

    private Vector3 localPosition;

    private void Awake()
    {
    }

    private void Start()
    {
        Lab3D.TranslateControl tc = new Lab3D.TranslateControl();
        tc.gameObject = gameObject;
        tc.type = (int)LimitType;
        tc.isLocal = IsLocal;
        tc.position = Position;
        tc.rotate = Rotate;
        tc.isCheckMinMax = IsCheckMinMax;
        tc.min = Min;
        tc.max = Max;
        tc.lineBegin = Begin;
        tc.lineEnd = End;
        Lab3D.tranCtrls.Add(tc);
        localPosition = gameObject.transform.localPosition;
    }

    private void Update()
    {
        // Objects without this tag are never pinned.
        if (gameObject.tag != "DragDropObj")
        {
            return;
        }

        // While selected, the current position becomes the new anchor, so a move made during
        // selection persists once the object leaves the layer.
        if (gameObject.layer == LayerMask.NameToLayer("Selected"))
        {
            localPosition = gameObject.transform.localPosition;
            return;
        }

        gameObject.transform.localPosition = localPosition;
    }

    public void Refresh()
    {
        // Calling Refresh before Start has run finds no record and only logs the object's name.
        Lab3D.TranslateControl tc = Lab3D.FindTCByGameObject(gameObject);
        if (tc == null)
        {
            print("null=" + gameObject.name);
            return;
        }

        tc.type = (int)LimitType;
        tc.isLocal = IsLocal;
        tc.position = Position;
        tc.rotate = Rotate;
        tc.isCheckMinMax = IsCheckMinMax;
        tc.min = Min;
        tc.max = Max;
        tc.lineBegin = Begin;
        tc.lineEnd = End;
    }
}
