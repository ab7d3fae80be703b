/// <summary>
/// Row types of a piece's own property dialog, which reads its rows by position.
/// </summary>
public static class STDR
{
	public static class PPPNStr
	{
		public const string PieceProperty_P = "";
	}
}
