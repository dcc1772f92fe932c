using System.Xml.Serialization;

namespace Infrastructure.DataContract.CDM.Export
{
    /// <summary>
    /// Description
    /// Data contract AllergenTypeAttribute
    /// </summary>
    public class AllergenTypeAttributeExporterDataContract : BaseExporterDataContract
    {
    }
}
