using System.Collections.Generic;
using System.Runtime.Serialization;
using Infrastructure.DataContract.Enum;

namespace Infrastructure.DataContract.Printing
{
    /// <summary>
    /// The compliance pack activations of a site (configuration CompliancePackActivations): for
    /// each compliance pack printing type, the formats it is printed in.
    /// </summary>
    [DataContract]
    public class CompliancePackSupportedPrintingFormatsDataContract
    {
        [DataMember]
        public List<CompliancePackSupportedPrintingFormatDataContract> CompliancePackSupportedPrintingFormats { get; set; }
    }

    /// <summary>
    /// The formats, SynMed packaging and Kirby Lester type supported for one compliance pack
    /// printing type; a null value means none.
    /// </summary>
    [DataContract]
    public class CompliancePackSupportedPrintingFormatDataContract
    {
        [DataMember]
        public CompliancePackPrintingType Type { get; set; }

        [DataMember]
        public CompliancePackPrintingFormat? PrintingFormats { get; set; }

        [DataMember]
        public SupportedSynMedPackagingType? SupportedPackagingFormat { get; set; }

        [DataMember]
        public SupportedKirbyLesterType? SupportedKirbyLesterType { get; set; }
    }
}
