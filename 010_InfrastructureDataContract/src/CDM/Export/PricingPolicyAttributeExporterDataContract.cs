using System.Xml.Serialization;

namespace Infrastructure.DataContract.CDM.Export
{
    /// <summary>
    /// Description
    /// Data contract PricingPolicyAttribute
    /// </summary>
    public class PricingPolicyAttributeExporterDataContract : BaseExporterDataContract
    {

    }
}
