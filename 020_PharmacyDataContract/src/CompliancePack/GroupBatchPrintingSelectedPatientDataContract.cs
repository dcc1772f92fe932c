/*
 * Carries one patient picked for group batch printing of compliance packs: the patient's identity,
 * optional overrides for printing type, format and template, and a sort position.
 */
using System;
using System.Runtime.Serialization;
using Infrastructure.DataContract.Enum;

namespace Pharmacy.DataContract.CompliancePack
{
    [DataContract]
    public class GroupBatchPrintingSelectedPatientDataContract
    {
        [DataMember]
        public Guid PatientUniqueId { get; set; }

        /// <summary>
        /// This public field has no [DataMember], so the data contract serializer skips it and the
        /// receiver sees zero.
        /// </summary>
        public long PatientId;

        [DataMember]
        public CompliancePackPrintingType? PrintingType { get; set; }

        [DataMember]
        public CompliancePackPrintingFormat? PrintingFormat { get; set; }

        [DataMember]
        public Guid? PrintingTemplate { get; set; }

        [DataMember]
        public int SortIndex { get; set; }
    }
}
