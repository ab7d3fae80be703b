/*
 * Identifies mouse buttons as int codes 0 to 2, with -1 for unknown.
 */
namespace zSpace.Core.Sdk
{
    public enum ZMouseButton : int
    {
        Unknown = -1,
        Left = 0,
        Right = 1,
        Center = 2
    }
    
}
