/*
 * Bit flags that combine with |; All is -1, so every bit is set.
 */
using System;

namespace zSpace.Core.Sdk
{
    [Flags]
    public enum ZPortalMode : int
    {
        None        = 0,
        Angle       = 1,
        Position    = 2,
        All         = -1
    }
}
