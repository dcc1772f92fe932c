using System.Xml.Serialization;

namespace Infrastructure.DataContract.CDM.Export
{
    /// <summary>
    /// Description
    /// Data contract AllergenTypeDetailAttribute
    /// </summary>
    public class AllergenTypeDetailAttributeExporterDataContract : BaseExporterDataContract
    {
    }
}
