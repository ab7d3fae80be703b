using System;
using System.Collections;
using UnityEngine;

public partial class PanelForDrawingBoard_S : MonoBehaviour
{
    /// <summary>
    /// Runs callback at the end of the current frame, after the UI has taken the click that made
    /// the field, so the focus it asks for is not lost again.
    /// </summary>
    private IEnumerator TestInputField(Action callback)
    {
        yield return new WaitForEndOfFrame();
        callback?.Invoke();
    }
}
