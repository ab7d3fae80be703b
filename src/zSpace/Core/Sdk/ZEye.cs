/*
 * Selects the left, right or center eye as int codes 0, 1 and 2.
 */
namespace zSpace.Core.Sdk
{
    public enum ZEye : int
    {
        Left = 0,
        Right = 1,
        Center = 2
    }
}
