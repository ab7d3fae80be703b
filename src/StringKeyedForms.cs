using TextTable;

// Lookups that name their text by an encoded string, a key or by name alone (the box pieces
// _AnHe_S.13/.14, scene titles and texts); no number is known for them, so each reads TextLookup entry 0.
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

public static class PYnet
{
    public static string yJPYdt(string s) => TextLookup.Get(0);
}

// The scene texts by number (yetikuosandeshiyan); entry i reads TextLookup entry i.
public class LabTextList
{
    public string this[int i] => TextLookup.Get(i);
}

public static class LanguagesEN
{
    public static readonly LabTextList LabText = new LabTextList();
}

public static class LanguagesZH
{
    public static readonly LabTextList LabText = new LabTextList();
}
