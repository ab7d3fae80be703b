/*
 * Lays out three floats, x, y and z, in order with 4-byte packing, 12 bytes, for native interop.
 */
using System.Runtime.InteropServices;

namespace zSpace.Core.Interop
{
    [StructLayout(LayoutKind.Sequential, Pack = 4)]
    public struct ZVector3
    {
        public float x;
        public float y;
        public float z;
    }
}
