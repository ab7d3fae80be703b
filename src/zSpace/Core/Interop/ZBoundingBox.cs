/*
 * Lays out a bounding box for interop, with explicit byte offsets 0 and 12 fixing where lower and
 * upper sit.
 */
using System.Runtime.InteropServices;

namespace zSpace.Core.Interop
{
    [StructLayout(LayoutKind.Explicit, Pack = 8)]
    public struct ZBoundingBox
    {
        [FieldOffset(0)]
        public ZVector3 lower;
        [FieldOffset(12)]
        public ZVector3 upper;
    }
}
