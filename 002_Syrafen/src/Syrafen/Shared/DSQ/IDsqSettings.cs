/*
 * Read-only settings contract that DsqSettings forwards its static properties to.
 */
namespace Syrafen.Shared.DSQ
{
    public interface IDsqSettings
    {
        bool DsqMasterEnabled { get; }
        byte[] DsqObjectCertificateData { get; }
        string DsqObjectCertificatePassword { get; }
        string DsqProcessingCodeShort { get; }
        string DsqWsBaseUrl { get; }
        string DsqLogPath { get; }
        string DsqEnvironment { get; }
    }
}
