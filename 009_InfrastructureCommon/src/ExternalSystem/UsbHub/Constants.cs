/*
 * Sizes and status codes for USB hub interop. The SXUPTP sizes set the fixed array lengths in the
 * UsbDevice and UsbServer structs, the MAX values give the maximum server and device counts, and
 * the STATUS codes run from 1 to 4.
 */
namespace Infrastructure.Common.ExternalSystem.UsbHub
{
    public static class Constants
    {
        public const int SXUPTP_MACHINE = 16;
        public const int SXUPTP_PORT = 32;
        public const int SXUPTP_DEVICE = 64;
        public const int SXUPTP_LOCATION = 16;
        public const int SXUPTP_HOSTNAME = 16;
        public const int MAX_PSERVER = 16;  /* max number of servers */
        public const int MAX_DEVICE = 64;   /* max number of devices */
        public const int STATUS_AVAILABLE = 1;
        public const int STATUS_CONNECTED = 2;
        public const int STATUS_INUSE =     3;
        public const int STATUS_NOTFOUND =  4;
    }
}
