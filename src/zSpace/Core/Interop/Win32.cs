/*
 * Exposes the Win32 user32 GetFocus call to managed code.
 */
using System;
using System.Runtime.InteropServices;

namespace zSpace.Core.Interop
{
    public static class Win32
    {
        /// <summary>
        /// Returns the keyboard-focus window handle for the calling thread, or zero.
        /// </summary>
        [DllImport("user32.dll")]
        public static extern IntPtr GetFocus();
    }
}
