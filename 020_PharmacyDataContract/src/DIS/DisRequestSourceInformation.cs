/*
 * Bundles the context that travels with a DIS request: the patient and its DIS identifier, the
 * prescription or clinical service, a signature key, mitigated issues, the master workflow type
 * and an optional responsible pharmacist. The generic subclass adds a typed TargetData. Callers
 * that hold only the non-generic type reach the target's id through the virtual GetTargetUniqueId.
 */
using Infrastructure.DataContract;
using Infrastructure.DataContract.CDM;
using Infrastructure.DataContract.DIS;
using Infrastructure.DataContract.Workflow;
using Pharmacy.DataContract.Patient;
using Pharmacy.DataContract.Prescription;
using Pharmacy.DataContract.ProfessionalService;
using System;
using System.Runtime.Serialization;

namespace Pharmacy.DataContract.DIS
{
    public class DisRequestSourceInformation : DataContractBase
    {
        [DataMember]
        public string DisPatientIdentifier { get; set; }

        [DataMember]
        public PatientDataContract Patient { get; set; }

        [DataMember]
        public PrescriptionServiceDataContract Prescription { get; set; }

        [DataMember]
        public ProfessionalServiceDataContract ClinicalService { get; set; }

        [DataMember]
        public string SignatureKey { get; set; }

        [DataMember]
        public DisIssueManagementListDataContract MitigatedIssues { get; set; }

        [DataMember]
        public WorkflowType MasterWorkflowType { get; set; }

        [DataMember]
        public Guid? PharmacistResponsibleUniqueId { get; set; }

        /// <summary>
        /// The base type carries no target, so it returns Guid.Empty. Guid.Empty therefore means
        /// "no target" here, as it does in the generic override when TargetData is null.
        /// </summary>
        public virtual Guid GetTargetUniqueId() => Guid.Empty;
    }

    /// <summary>
    /// The DataContractBase constraint is what makes UniqueId readable on TargetData in the
    /// override below.
    /// </summary>
    public class DisRequestSourceInformation<T> : DisRequestSourceInformation where T : DataContractBase
    {
        [DataMember]
        public T TargetData { get; set; }

        public override Guid GetTargetUniqueId()
        {
            // A missing target yields Guid.Empty instead of throwing a NullReferenceException.
            if (TargetData == null)
            {
                return Guid.Empty;
            }
            return TargetData.UniqueId;
        }
    }
}
