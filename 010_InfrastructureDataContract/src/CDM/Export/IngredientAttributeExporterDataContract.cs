using System.Xml.Serialization;

namespace Infrastructure.DataContract.CDM.Export
{
    /// <summary>
    /// Description
    /// Data contract IngredientAttribute
    /// </summary>
    public class IngredientAttributeExporterDataContract : BaseExporterDataContract
    {
    }
}
