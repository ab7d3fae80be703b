/*
 * Distinguishes the Head and Primary targets as int codes 0 and 1.
 */
namespace zSpace.Core.Sdk
{
    public enum ZTargetType : int
    {
        Head = 0,
        Primary = 1
    }
}
