/// <summary>
/// Item states of LabMenu.iMenuState: Room (2) shows the item in menus of show type 2.
/// </summary>
public static class EState
{
	public const int Room = 2;
}
