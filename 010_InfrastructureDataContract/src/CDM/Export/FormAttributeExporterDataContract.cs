using System.Xml.Serialization;

namespace Infrastructure.DataContract.CDM.Export
{
    /// <summary>
    /// Description
    /// Data contract FormAttribute
    /// </summary>
    public class FormAttributeExporterDataContract : BaseExporterDataContract
    {
    }
}
