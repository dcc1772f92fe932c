/*
 * Print parameters for a professional communication report, adding to the shared printing
 * parameters the recipient health professional, free-text comments and reason, an optional
 * responsible pharmacist and a priority.
 */
using Infrastructure.DataContract.CDM;
using Infrastructure.DataContract.Enum;
using System;
using System.Runtime.Serialization;

namespace Pharmacy.DataContract.Printing
{
    /// <summary>
    /// Data contract for the professional communication report
    /// </summary>
    /// <seealso cref="Pharmacy.DataContract.Printing.PrintingParamDataContract" />
    [DataContract]
    public class PrintingProfessionalCommunicationParamDataContract : PrintingParamDataContract
    {
        [DataMember]
        public HealthProfessionalDataContract Recipient { get; set; }

        [DataMember]
        public string Comments { get; set; }

        /// <summary>
        /// Nullable Guid, so a request may carry no responsible pharmacist at all.
        /// </summary>
        [DataMember]
        public Guid? ResponsiblePharmacistUniqueId { get; set; }

        [DataMember]
        public PatientDocumentPriority Priority { get; set; }

        [DataMember]
        public string CommunicationReason { get; set; }
    }
}
