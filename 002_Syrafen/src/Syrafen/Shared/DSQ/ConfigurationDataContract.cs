/*
 * Certificate bytes and password plus service settings, exposed through IDsqSettings by
 * DsqSettingsFromConfigurationDataContract.
 */
namespace Syrafen.Shared.DSQ
{
    public class ConfigurationDataContract
    {
        public byte[] DsqPharmacyCertificate { get; set; }
        public string DsqPharmacyCertificatePassword { get; set; }
        public string DsqProcessingCodeShort { get; set; }
        public string DsqWsBaseUrl { get; set; }
        public string DsqLogPath { get; set; }
        public string DsqEnvironment { get; set; }
    }
}
