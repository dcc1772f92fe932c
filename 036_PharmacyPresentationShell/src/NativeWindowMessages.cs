using System;
using System.Runtime.InteropServices;
using System.Text;

namespace Pharmacy.Presentation.Shell
{
    /// <summary>
    /// The Windows messages the shell window handles (show request of a second instance, power
    /// events, keys) and the user32 calls that go with them.
    /// </summary>
    internal static class NativeWindowMessages
    {
        #region Messages

        public const int HWND_BROADCAST = 0xffff;

        public const int WM_KEYDOWN = 0x0100;
        public const int WM_KEYUP = 0x0101;
        public const int WM_POWERBROADCAST = 0x0218;

        /// <summary>
        /// Asks the running instance to show itself; registered once per session, so every
        /// instance gets the same number.
        /// </summary>
        public static readonly int WM_SHOWUBIK = RegisterWindowMessage("WM_SHOWUBIK");

        #endregion

        #region Power events (wParam of WM_POWERBROADCAST)

        [Obsolete("Sent by Windows XP and earlier only.")]
        public const int PBT_APMQUERYSUSPEND = 0x0000;
        [Obsolete("Sent by Windows XP and earlier only.")]
        public const int PBT_APMQUERYSTANDBY = 0x0001;
        [Obsolete("Sent by Windows XP and earlier only.")]
        public const int PBT_APMQUERYSUSPENDFAILED = 0x0002;
        [Obsolete("Sent by Windows XP and earlier only.")]
        public const int PBT_APMQUERYSTANDBYFAILED = 0x0003;
        public const int PBT_APMSUSPEND = 0x0004;
        [Obsolete("Sent by Windows XP and earlier only.")]
        public const int PBT_APMSTANDBY = 0x0005;
        [Obsolete("Sent by Windows XP and earlier only.")]
        public const int PBT_APMRESUMECRITICAL = 0x0006;
        public const int PBT_APMRESUMESUSPEND = 0x0007;
        public const int PBT_APMRESUMEAUTOMATIC = 0x0012;

        #endregion

        #region user32

        [DllImport("user32.dll", CharSet = CharSet.Unicode)]
        private static extern int RegisterWindowMessage(string message);

        [DllImport("user32.dll")]
        [return: MarshalAs(UnmanagedType.Bool)]
        public static extern bool PostMessage(IntPtr hWnd, int msg, IntPtr wParam, IntPtr lParam);

        [DllImport("user32.dll")]
        [return: MarshalAs(UnmanagedType.Bool)]
        public static extern bool GetKeyboardState(byte[] keyState);

        [DllImport("user32.dll", CharSet = CharSet.Unicode)]
        public static extern int ToUnicode(uint virtualKey, uint scanCode, byte[] keyState, [Out, MarshalAs(UnmanagedType.LPWStr, SizeConst = 64)] StringBuilder buffer, int bufferSize, uint flags);

        #endregion
    }
}
