/// <summary>
/// Item states of LabMenu.iMenuState: Room shows the item in menus of show type 2, as MenuState.Select.
/// </summary>
public static class EState
{
	public const int Room = (int)MenuState.Select;
}
