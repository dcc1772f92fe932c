/*
 * Request for a compliance pack layout, keyed by patient, with an optional dispensing code and
 * printing format and a printing preference reference.
 */
using System;
using Infrastructure.DataContract;
using Infrastructure.DataContract.Enum;
using System.Runtime.Serialization;

namespace Pharmacy.DataContract.CompliancePack
{
    [DataContract]
    public class GetCompliancePackLayoutRequestDataContract
    {
        [DataMember]
        public Guid PatientUniqueId { get; set; }

        [DataMember]
        public Guid? DispensingCode { get; set; }

        [DataMember]
        public CompliancePackPrintingFormat? PrintingFormat { get; set; }

        [DataMember]
        public DataContractBase PrintingPreference { get; set; }

        /// <summary>
        /// Optional; when null, the request names no particular pack version.
        /// </summary>
        [DataMember]
        public Guid? PatientCompliancePackVersionUniqueId { get; set; }
    }
}
