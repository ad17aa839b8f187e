namespace TalneRo.Controls.Base
{
    using System;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Windows calls used to draw the Selveno frames over the non-client border.
    /// </summary>
    public static class Win32API
    {
        [DllImport("user32.dll", EntryPoint = "GetWindowDC")]
        private static extern IntPtr NativeGetWindowDC(IntPtr hWnd);

        /// <summary>
        /// Device context of the whole window. There is no window DC off Windows (Mono), so this
        /// throws there; the callers then skip the frame and the native look stays.
        /// </summary>
        public static IntPtr GetWindowDC(IntPtr hWnd)
        {
            if (Environment.OSVersion.Platform != PlatformID.Win32NT)
                throw new PlatformNotSupportedException("GetWindowDC");
            return NativeGetWindowDC(hWnd);
        }

        /// <summary>Releases a DC that GetWindowDC handed out for hWnd.</summary>
        [DllImport("user32.dll")]
        public static extern int ReleaseDC(IntPtr hWnd, IntPtr hDC);
    }
}
