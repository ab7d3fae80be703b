// Names the optical instruments use for values that the other objects write as numbers or strings.

/// <summary>
/// Limit types of LabObject.limitP?Type / limitE?Type: NoLimit leaves the axis free, StopAtEnd keeps
/// it between its min and max (Lab3D.FixPosition).
/// </summary>
public static class LabLimitType
{
    public const int NoLimit = 0;
    public const int StopAtEnd = 2;
}

/// <summary>
/// The same limit types as an enum (_LiangJiaoQi_S casts them to int).
/// </summary>
public enum LabConType
{
    Disable = 0,
    RangeLimited = 2
}

/// <summary>
/// Menu item state of LabMenu.iMenuState: Room (2) shows the item in the object's menu.
/// </summary>
public static class EState
{
    public const int Room = 2;
}

/// <summary>
/// Row kinds of the property form (PropertySet.strType) as _CommonPropertySetting_S lays them out.
/// </summary>
public static class LabValueType
{
    public const string Line = "[L]";
    public const string Title = "[T]";
    public const string Double = "[D]";
    public const string String = "[S]";
}

/// <summary>
/// Type names of LabObject.type.
/// </summary>
public static class LabObjectType
{
    public const string 光学仪器CL_BL_CFF_JJ = "光学仪器CL_BL_CFF_JJ";
}

/// <summary>
/// The head of every placed object's name, followed by Lab3D.ObjNameNO.
/// </summary>
public static class Lab3DStrs
{
    public const string _NameHead_ = "LabObj";
}
