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

    /// <summary>
    /// An item of state 3 shows only in menus of show type 1 (Canvas3Script).
    /// </summary>
    public enum MenuState
    {
        State3 = 3
    }
}

/// <summary>
/// Item states of iMenuState: 1 shows in every menu, 2 only in menus of show type 2.
/// </summary>
public enum LabMenuState
{
    Open = 1
}

public enum MenuState
{
    Select = 2
}
