/*
 * Holds one public string constant, readable without an instance, for the device agent.
 */
namespace Infrastructure.Common.Constant
{
    public static class DeviceAgent
    {
        public const string EncryptionKey = "ENCRYPTION_KEY_PLACEHOLDER";
    }
}
