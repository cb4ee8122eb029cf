/*
 * Declares the user32 SetWindowPos import along with its flag and z-order constants.
 * keyboard.showKeypad uses it to place and show the on-screen keyboard window. It passes
 * SWP_SHOWWINDOW | SWP_NOZORDER, so the HWND_BOTTOM argument does not change the stacking order.
 */
using System.Runtime;
using System.Runtime.InteropServices;
namespace TunerCommBase
{
    class Win32
    {
        /// <summary>
        /// Handles are declared as int, so callers cast an IntPtr window handle down to int.
        /// </summary>
        [DllImport("user32.dll")]
        public static extern bool SetWindowPos(
    int hWnd,           // window handle
    int hWndInsertAfter,    // placement-order handle
    int X,          // horizontal position
    int Y,          // vertical position
    int cx,         // width
    int cy,         // height
    uint uFlags);

        public const int SWP_FRAMECHANGED = 0x0020;
        public const int SWP_HIDEWINDOW = 0x0080;
        public const int SWP_NOACTIVATE = 0x0010;
        public const int SWP_NOCOPYBITS = 0x0100;
        public const int SWP_NOMOVE = 0x0002;
        public const int SWP_NOOWNERZORDER = 0x0200;
        public const int SWP_NOREDRAW = 0x0008;
        public const int SWP_NOSENDCHANGING = 0x0400;
        public const int SWP_NOSIZE = 0x0001;
        public const int SWP_NOZORDER = 0x0004;
        public const int SWP_SHOWWINDOW = 0x0040;
        public const int HWND_BOTTOM = 1;
        public const int HWND_TOP = 0;
    }
}
