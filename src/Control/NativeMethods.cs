/*
 * Declares user32 calls for posting a window message that is registered under a name.
 */
using System;
using System.Runtime.InteropServices;
using System.Security.Permissions;

namespace OceanView.Control
{
    internal class NativeMethods
    {
        public const Int32 HwndBroadcast = 0xffff;
        /// <summary>
        /// RegisterWindowMessage returns the same message id for the same string to every process
        /// in the session.
        /// </summary>
        public static readonly Int32 WmShowme = RegisterWindowMessage("WM_SHOWME");
        [DllImport("user32")]
        public static extern Boolean PostMessage(IntPtr hwnd, Int32 msg, IntPtr wparam, IntPtr lparam);
        [DllImport("user32")]
        public static extern Int32 RegisterWindowMessage(String message);
    }
}
