/*
 * Names the coordinate spaces Tracker, Display, Viewport and Camera as int codes 0 to 3.
 */
namespace zSpace.Core.Sdk
{
    public enum ZCoordinateSpace : int
    {
        Tracker = 0,
        Display = 1,
        Viewport = 2,
        Camera = 3
    }
}
