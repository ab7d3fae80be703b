// The lab texts looked up by number (LanguagesEN.LabText[n], LanguagesZH.LabText[n]); each hands on to TextLookup.Get through Lab3D.ZhCn.
public static class LanguagesEN
{
	public static readonly Lab3D.ZhCn LabText = new Lab3D.ZhCn();
}

public static class LanguagesZH
{
	public static readonly Lab3D.ZhCn LabText = new Lab3D.ZhCn();
}
