/// <summary>
/// The two styles of the lab list in _CanvasHomeTongBu_S._style: pictures or list items.
/// </summary>
public enum TongBuStyle
{
    Pic = 0,
    Item = 1
}
