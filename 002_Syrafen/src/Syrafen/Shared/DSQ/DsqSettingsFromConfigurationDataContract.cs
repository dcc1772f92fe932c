namespace Syrafen.Shared.DSQ
{
    /// <summary>
    /// Adapts a ConfigurationDataContract to IDsqSettings. It keeps the reference and reads it on
    /// every access, so later changes to the contract show through. A null configuration makes
    /// every property except DsqMasterEnabled throw.
    /// </summary>
    public class DsqSettingsFromConfigurationDataContract : IDsqSettings
    {
        private ConfigurationDataContract _configuration;

        public DsqSettingsFromConfigurationDataContract(ConfigurationDataContract configuration)
        {
            _configuration = configuration;
        }

        /// <summary>
        /// Always true, whatever the configuration holds.
        /// </summary>
        public bool DsqMasterEnabled => true;

        /// <summary>
        /// The pharmacy certificate fields supply the object certificate settings.
        /// </summary>
        public byte[] DsqObjectCertificateData => _configuration.DsqPharmacyCertificate;

        public string DsqObjectCertificatePassword => _configuration.DsqPharmacyCertificatePassword;

        public string DsqProcessingCodeShort => _configuration.DsqProcessingCodeShort;

        public string DsqWsBaseUrl => _configuration.DsqWsBaseUrl;

        public string DsqLogPath => _configuration.DsqLogPath;

        public string DsqEnvironment => _configuration.DsqEnvironment;
    }
}
