/*
 * Special program type export and its reference form; neither adds members to the base.
 */
using System.Xml.Serialization;

namespace Infrastructure.DataContract.CDM.Export
{
    [XmlRoot("SpecialProgramType")]
    public class SpecialProgramTypeExporterDataContract : BaseExporterDataContract
    {
    }

    public class SpecialProgramTypeAttributeExporterDataContract : BaseExporterDataContract
    {
    }
}
