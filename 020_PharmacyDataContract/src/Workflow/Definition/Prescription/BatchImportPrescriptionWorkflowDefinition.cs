/*
 * Describes the batch import of copied prescriptions. The caller supplies a master workflow id and
 * the copy list. The patient id and patient type sit in the server parameter collection instead.
 * Seven named requests each expect a DisCredentialResponse. These seven request names are the same
 * strings ConsultPrescriptionWorkflowDefinition registers, so renaming one in only one file makes
 * the two definitions differ.
 */
using System;
using System.Collections.Generic;
using Infrastructure.DataContract.Enum;
using Infrastructure.DataContract.Workflow;
using Pharmacy.DataContract.DIS;
using Pharmacy.DataContract.Prescription;

namespace Pharmacy.DataContract.Workflow.Definition.Prescription
{
    /// <summary>
    /// Derives from EmptyWorkflowDefinition rather than EmptyBatchWorkflowDefinition, so it sets
    /// none of the batch overrides (BatchWorkflowType, DetachMasterWorkflowType, BatchIsVisible,
    /// BatchWorkflowPriority) that the sibling batch definitions declare, even though its Type is
    /// BatchImportPrescription.
    /// </summary>
    public class BatchImportPrescriptionWorkflowDefinition : EmptyWorkflowDefinition
    {
        /// <summary>
        /// Despite the CreatePrescription prefix, these two keys belong to this definition. The
        /// constructor places both in ServerParameterCollection, not ParameterCollection.
        /// </summary>
        public const string CreatePrescriptionParameterPatientUniqueId = "PatientUniqueId";
        public const string CreatePrescriptionParameterPatientType = "PatientType";
        public const string BatchImportPrescriptionParameterCopyPrescriptionList = "CopyPrescriptionList";
        public const string BatchImportPrescriptionParameterMasterWorkflowId = "MasterWorkflowId";
        public override WorkflowType Type { get { return WorkflowType.BatchImportPrescription; } }

        public BatchImportPrescriptionWorkflowDefinition()
        {
            // The master workflow Guid and the copy list are the only two entries added to
            // ParameterCollection.
            this.ParameterCollection.Add(new ParameterDefinition { Name = BatchImportPrescriptionParameterMasterWorkflowId, ValueType = typeof(Guid) });
            this.ParameterCollection.Add(new ParameterDefinition { Name = BatchImportPrescriptionParameterCopyPrescriptionList, ValueType = typeof(List<CopyPrescriptionDataContract>) });
            this.ServerParameterCollection.Add(new ParameterDefinition { Name = CreatePrescriptionParameterPatientUniqueId, ValueType = typeof(Guid) });
            this.ServerParameterCollection.Add(new ParameterDefinition { Name = CreatePrescriptionParameterPatientType, ValueType = typeof(PersonType) });
            // All seven credential requests share the DisCredentialResponse type, so only the name
            // string tells them apart.
            this.RequestCollection.Add(new WorkflowDataRequest { Name = "GetDisCertificateCredentialForPrescriptionDetailsRequest", Type = typeof(DisCredentialResponse) });
            this.RequestCollection.Add(new WorkflowDataRequest { Name = "GetDisCertificateCredentialForContinuePrescriptionSummaryRequest", Type = typeof(DisCredentialResponse) });
            this.RequestCollection.Add(new WorkflowDataRequest { Name = "GetDisCertificateCredentialForContinueProfileSummaryRequest", Type = typeof(DisCredentialResponse) });
            this.RequestCollection.Add(new WorkflowDataRequest { Name = "GetDisCertificateCredentialForPatientMedicationSummaryRequest", Type = typeof(DisCredentialResponse) });
            this.RequestCollection.Add(new WorkflowDataRequest { Name = "GetDisCertificateCredentialForMedicationPrescriptionFillSummaryRequest", Type = typeof(DisCredentialResponse) });
            this.RequestCollection.Add(new WorkflowDataRequest { Name = "GetDisCertificateCredentialForMedicationDispenseDetailRequest", Type = typeof(DisCredentialResponse) });
            this.RequestCollection.Add(new WorkflowDataRequest { Name = "GetDisCertificateCredentialForContinueMedicationPrescriptionFillSummaryRequest", Type = typeof(DisCredentialResponse) });
        }

        #region Prescription Header Message Name
        public override string WorkflowName { get { return "BatchImportPrescription"; } }
        public override short WorkflowPriority { get { return 2; } }
        #endregion
    }
}
