using UnityEngine;

/// <summary>
/// The context menu of one lab object: iCount entries, each a label in strMenu and a state in
/// iMenuState, index for index.
/// </summary>
public class LabMenu
{
    public Vector3 menuPosition;
    public int iCount;
    public string[] strMenu;
    public int[] iMenuState;
    public bool isShowing;
    public int iShowType;
}
