using System;
using System.Runtime.InteropServices;

namespace cytaVio.Core.Interop
{
    public static class Win32
    {
        [DllImport("user32.dll")]
        public static extern IntPtr GetFocus();
    }
}
