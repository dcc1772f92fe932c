namespace Infrastructure.DataContract.CDM.Export
{
    /// <summary>
    /// A device of an exported device agent; written as a Device element.
    /// </summary>
    public class DeviceExporterDataContract : BaseExporterDataContract
    {
    }
}
