/*
 * Exports a special program with a code, a bilingual description, its owning third party and its
 * program type, each related entity given by reference.
 */
using Infrastructure.DataContract.Common;
using System.Xml.Serialization;

namespace Infrastructure.DataContract.CDM.Export
{
    [XmlRoot("SpecialProgram")]
    public class SpecialProgramExporterDataContract : BaseExporterDataContract
    {
        /// <summary>
        /// This plain public field is still serialized as a SpecialProgramType child element.
        /// </summary>
        public SpecialProgramTypeAttributeExporterDataContract SpecialProgramType;
        public string Code { get; set; }
        public StringExporterDataContract Description { get; set; }
        public ThirdPartyAttributeExporterDataContract ThirdParty { get; set; }
        public string StandardSpecialProgram { get; set; }
        public string Deleted { get; set; }
    }

    public class SpecialProgramAttributeExporterDataContract : BaseExporterDataContract
    {
    }
}
