/*
 * Device record laid out sequentially for native interop. Character arrays are fixed-length inline
 * buffers sized by Constants, the address is four raw bytes, and the 16-bit fields map to unsigned
 * shorts.
 */
using System.Runtime.InteropServices;

namespace Infrastructure.Common.ExternalSystem.UsbHub
{
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
    public struct UsbDevice
    {
        /// <summary>
        /// With CharSet.Unicode each char takes two bytes, so this 32-char array occupies 64 bytes
        /// inline and szDeviceName occupies 128.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = Constants.SXUPTP_PORT)]
        public char[] szPortName;

        [MarshalAs(UnmanagedType.ByValArray, SizeConst = Constants.SXUPTP_DEVICE)]
        public char[] szDeviceName;

        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
        public byte[] dwIpPc; 

        [MarshalAs(UnmanagedType.U2)]
        public ushort wStatus;

        [MarshalAs(UnmanagedType.U2)]
        public ushort wVid;

        [MarshalAs(UnmanagedType.U2)]
        public ushort wPid;

        [MarshalAs(UnmanagedType.ByValArray, SizeConst = Constants.SXUPTP_LOCATION)]
        public char[] szLocation;

        [MarshalAs(UnmanagedType.U2)]
        public ushort wClass;
    }
}
