/*
 * Dispensing option describing a compliance pack: its printing type, three optional packaging-type
 * settings, its own Guid and a localized description.
 */
using Infrastructure.DataContract.Attributes;
using Infrastructure.DataContract.Common;
using Infrastructure.DataContract.Enum;
using System.Runtime.Serialization;

namespace Infrastructure.DataContract.CDM
{
    [DataContract]
    public class CompliancePackDataContract : DispensingOptionDataContract
    {
        [DataMember]
        public CompliancePackPrintingType CompliancePackPrintingType { get; set; }
        /// <summary>
        /// Nullable, so this setting can be left unset; CompliancePackPrintingType is the only one
        /// of the four enum members that is not nullable.
        /// </summary>
        [DataMember]
        public CompliancePackPackagingType? SupportedCompliancePackPackagingTypes { get; set; }

        [DataMember]
        public SupportedSynMedPackagingType? SupportedPackagingType { get; set; }

        [DataMember]
        public SupportedKirbyLesterType? SupportedKirbyLesterType { get; set; }

        [DataMember]
        public System.Guid CompliancePackId { get; set; }

        [DataMember]
        public StringDataContract Description { get; set; }
    }
}
