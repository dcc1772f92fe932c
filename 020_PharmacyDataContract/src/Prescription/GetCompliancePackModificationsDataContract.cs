/*
 * Serializable query values: one output identified by its OutputNumber and one patient by unique
 * id, narrowed by compliance pack type, printing format and printing preference name. Every
 * property is a DataMember, so all five travel when serialized. PrintingPreferenceName is the only
 * reference-typed member and may be null.
 */
using System;
using System.Runtime.Serialization;
using Infrastructure.DataContract.Enum;
using Pharmacy.DataContract.CompliancePack;

namespace Pharmacy.DataContract.Prescription
{
    /// <summary>
    /// OutputNumber and PatientUniqueId have no default handling here; an unset Guid arrives as
    /// Guid.Empty.
    /// </summary>
    [DataContract]
    public class GetCompliancePackModificationsDataContract
    {
        /// <summary>
        /// OutputNumber
        /// </summary>
        [DataMember]
        public OutputNumber OutputNumber { get; set; }

        /// <summary>
        /// PatientUniqueId
        /// </summary>
        [DataMember]
        public Guid PatientUniqueId { get; set; }

        /// <summary>
        /// Compliance pack type
        /// </summary>
        [DataMember]
        public CompliancePackType CompliancePackType { get; set; }

        /// <summary>
        /// CompliancePackPrintingFormat
        /// </summary>
        [DataMember]
        public CompliancePackPrintingFormat CompliancePackPrintingFormat { get; set; }

        /// <summary>
        /// PrintingPreferenceName
        /// </summary>
        [DataMember]
        public string PrintingPreferenceName { get; set; }
    }
}
