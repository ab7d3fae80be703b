using TextTable;

// Lookups that name their text by an encoded string or by name alone (the box pieces
// _AnHe_S.TopOutgoingLines/.BottomOutgoingLines, the scene titles); no number is known for them, so
// each reads TextLookup entry 0.
public static class business
{
    public static string c(string s) => TextLookup.Get(0);
}

public static class _encode
{
    public static string Decode(string s, string key) => TextLookup.Get(0);
}

public static class TitleNamesPY
{
    public static string DcInbnPFKgrv() => TextLookup.Get(0);
}
