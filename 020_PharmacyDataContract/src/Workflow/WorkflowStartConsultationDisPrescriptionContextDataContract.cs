using Infrastructure.DataContract.Message;
using Pharmacy.DataContract.Prescription;
using System;
using System.Runtime.Serialization;

namespace Pharmacy.DataContract.Workflow
{

    /// <summary>
    ///  Context pour la consultation des prescriptions DIS
    /// </summary>
    [DataContract]
    public class WorkflowStartConsultationDisPrescriptionContextDataContract : BaseRequest
    {
        /// <summary>
        /// Prescription en cours de consultation
        /// </summary>
        [DataMember] public PrescriptionServiceSummaryDataContract PrescriptionServiceSummary { set; get; }

        /// <summary>
        /// Utilisé pour le profile reader
        /// </summary>
        [DataMember] public Guid PatientUniqueId { set; get; }
    }
}
