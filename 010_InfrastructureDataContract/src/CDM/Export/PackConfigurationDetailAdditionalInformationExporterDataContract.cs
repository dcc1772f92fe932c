namespace Infrastructure.DataContract.CDM.Export
{
    /// <summary>
    /// The AdditionalInformation element of an exported pack configuration.
    /// </summary>
    public class PackConfigurationDetailAdditionalInformationExporterDataContract : BaseExporterDataContract
    {
    }
}
