using System;
using System.Runtime.Serialization;
using Infrastructure.DataContract;
using Pharmacy.DataContract.Patient;
using Pharmacy.DataContract.Prescription;

namespace Pharmacy.DataContract.Workflow
{
    /// <summary>
    /// The Create Prescription Service Request Data Contract
    /// </summary>
    [DataContract]
    public class StartCreatePrescriptionWorkflowDataContract : DataContractBase
    {
        /// <summary>
        /// The patient unique Id
        /// </summary>
        [DataMember]
        public Guid OriginalPatientUniqueId { get; set; }

        /// <summary>
        /// New patient unique id
        /// </summary>
        [DataMember]
        public Guid NewPatientUniqueId { get; set; }

        /// <summary>
        /// The specific service
        /// </summary>
        [DataMember]
        public PrescriptionServiceDataContract PrescriptionService { get; set; }
    }
}
