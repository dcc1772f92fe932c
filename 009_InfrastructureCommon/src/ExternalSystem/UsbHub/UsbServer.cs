/*
 * Server record laid out sequentially for native interop: six node-address bytes, four IP bytes,
 * then two 16-char Unicode arrays of 32 bytes each.
 */
using System.Runtime.InteropServices;

namespace Infrastructure.Common.ExternalSystem.UsbHub
{
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode) ]
    public struct UsbServer
    {
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 6)]
        public byte[] bNodeaddr;

        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
        public byte[] dwIp;

        [MarshalAs(UnmanagedType.ByValArray, SizeConst = Constants.SXUPTP_MACHINE)]
        public char[] szMachineType;

        [MarshalAs(UnmanagedType.ByValArray, SizeConst = Constants.SXUPTP_MACHINE)]
        public char[] szHostName;
    }
}
