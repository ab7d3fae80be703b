/*
 * Classifies a display by int code, with -1 meaning the type is unknown.
 */
namespace zSpace.Core.Sdk
{
    public enum ZDisplayType : int
    {
        Unknown = -1,
        Generic = 0,
        zSpace = 1,
    }
}
