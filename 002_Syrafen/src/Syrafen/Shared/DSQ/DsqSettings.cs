/*
 * Static access point for one process-wide IDsqSettings instance. SetDsqSettings must run before
 * any property here is read. Until then, GetDsqSettings returns null and each property throws
 * NullReferenceException.
 */
namespace Syrafen.Shared.DSQ
{
    public class DsqSettings
    {
        /// <summary>
        /// Replaced on each SetDsqSettings call; every property reads the current instance at
        /// access time.
        /// </summary>
        private static IDsqSettings dsqSettings;

        public static IDsqSettings GetDsqSettings()
        {
            return dsqSettings;
        }

        public static void SetDsqSettings(IDsqSettings value)
        {
            dsqSettings = value;
        }

        public static bool DsqMasterEnabled => GetDsqSettings().DsqMasterEnabled;

        public static byte[] DsqObjectCertificateData => GetDsqSettings().DsqObjectCertificateData;

        public static string DsqObjectCertificatePassword => GetDsqSettings().DsqObjectCertificatePassword;

        public static string DsqProcessingCodeShort => GetDsqSettings().DsqProcessingCodeShort;

        public static string DsqWsBaseUrl => GetDsqSettings().DsqWsBaseUrl;

        public static string DsqLogPath => GetDsqSettings().DsqLogPath;

        public static string DsqEnvironment => GetDsqSettings().DsqEnvironment;
    }
}
