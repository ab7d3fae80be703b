/// <summary>
/// Names shared by the circuit lab: each is both a physics layer and, for the wire layer, the
/// scene object (or the prefab under Lab3D.ResPath_ElectricsObjects) that catches wire clicks.
/// </summary>
public static class ElectricsDef
{
    public const string Obj_WireLayer = "WireLayer";
    public const string Obj_ComponentsLayer = "ComponentsLayer";
    public const string Obj_Character = "Character";
}
