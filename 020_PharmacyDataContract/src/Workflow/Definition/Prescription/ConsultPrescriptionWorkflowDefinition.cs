/*
 * Declares the inputs and requests of the prescription consultation workflow. Callers pass
 * identifying values (an Int64 Rx number, string Rx and Tx DIS numbers, a device flag), an
 * optional source prescription and two Boolean mode flags; the patient id is a server parameter.
 * Requests fall into three groups: literal-named workflow messages, seven credential requests each
 * expecting a DisCredentialResponse, and consultation requests whose names are exposed as
 * constants. Request names are plain strings used as keys, so a renamed constant must be matched
 * wherever the same text is used.
 */
using Infrastructure.DataContract.Workflow;
using Pharmacy.DataContract.DIS;
using Pharmacy.DataContract.Prescription;
using System;

namespace Pharmacy.DataContract.Workflow.Definition.Prescription
{
    public class ConsultPrescriptionWorkflowDefinition : EmptyWorkflowDefinition
    {
        /// <summary>
        /// The Rx number is registered as Int64 while RxDisNumber and TxDisNumber are registered as
        /// strings, so the two kinds of identifier are not interchangeable values.
        /// </summary>
        public const string RxNumberParameter = "RxNumber";
        public const string RxDisNumberParameter = "RxDisNumber";
        public const string TxDisNumberParameter = "TxDisNumber";
        public const string IsDeviceParameter = "IsDevice";
        /// <summary>
        /// Goes into ServerParameterCollection rather than ParameterCollection, as the patient id
        /// does in the other definitions here.
        /// </summary>
        public const string PatientUniqueIdParameter = "PatientUniqueId";

        /// <summary>
        /// Output key. The constructor adds it to no collection; the similarly named
        /// ImportedPrescriptionRequest is registered separately as a Boolean request.
        /// </summary>
        public const string ImportedPrescriptionOutParameter = "ImportedPrescription";

        /// <summary>
        /// These three constants name parameters despite lacking the Parameter suffix.
        /// PrescriptionSource carries a PrescriptionServiceDataContract, while GetDetailOnly and
        /// DisplayImportOptionMode are Boolean flags.
        /// </summary>
        public const string PrescriptionSource = "PrescriptionSource";
        public const string GetDetailOnly = "GetDetailOnly";
        public const string DisplayImportOptionMode = "DisplayImportOptionMode";
        /// <summary>
        /// Request names from here on. DisPrescriptionQueryResponse,
        /// DisMedicationPrescriptionHistResponse and ImportedPrescriptionRequest have no
        /// ConsultPrescription. prefix while the other Dis names do, and the whole string, prefix
        /// included, is the key.
        /// </summary>
        public const string DisShowDispenseDetailRequest = "ConsultPrescription.DisShowDispenseDetailRequest";
        public const string DisShowLocationDetailRequest = "ConsultPrescription.DisShowLocationDetailRequest";
        public const string DisQueryPaginationRequest = "ConsultPrescription.DisQueryPaginationRequest";
        public const string DisPrescriptionQueryResponse = "DisPrescriptionQueryResponse";
        public const string DisMedicationPrescriptionHistResponse = "DisMedicationPrescriptionHistResponse";
        public const string DisDisplayPrescriptionDetailInformation = "ConsultPrescription.DisDisplayPrescriptionDetailInformation";
        public const string DisAddIssueManagementRequest = "ConsultPrescription.DisAddIssueManagementRequest";
        public const string ImportedPrescriptionRequest = "ImportedPrescriptionRequest";
        public ConsultPrescriptionWorkflowDefinition()
        {
            this.ParameterCollection.Add(new ParameterDefinition { Name = RxNumberParameter, ValueType = typeof(Int64) });
            this.ParameterCollection.Add(new ParameterDefinition { Name = RxDisNumberParameter, ValueType = typeof(string) });
            this.ParameterCollection.Add(new ParameterDefinition { Name = TxDisNumberParameter, ValueType = typeof(string) });
            this.ParameterCollection.Add(new ParameterDefinition { Name = IsDeviceParameter, ValueType = typeof(Boolean) });
            this.ParameterCollection.Add(new ParameterDefinition { Name = PrescriptionSource, ValueType = typeof(PrescriptionServiceDataContract) });
            this.ParameterCollection.Add(new ParameterDefinition { Name = GetDetailOnly, ValueType = typeof(Boolean) });
            this.ParameterCollection.Add(new ParameterDefinition { Name = DisplayImportOptionMode, ValueType = typeof(Boolean) });

            this.ServerParameterCollection.Add(new ParameterDefinition { Name = PatientUniqueIdParameter, ValueType = typeof(Guid) });

            // The PrescriptionHistory entry expects a Boolean rather than a WorkflowMessage,
            // unlike the close and no-consent messages.
            RequestCollection.Add(new WorkflowDataRequest { Name = "Prescription.ConsultPrescription.WorkflowMessage.PrescriptionHistory", Type = typeof(Boolean) });
            RequestCollection.Add(new WorkflowDataRequest { Name = "Prescription.ConsultPrescription.WorkflowMessage.CloseConsultPrescription", Type = typeof(WorkflowMessage) });
            // Same seven credential request names and type as in
            // BatchImportPrescriptionWorkflowDefinition.
            RequestCollection.Add(new WorkflowDataRequest { Name = "GetDisCertificateCredentialForPrescriptionDetailsRequest", Type = typeof(DisCredentialResponse) });
            RequestCollection.Add(new WorkflowDataRequest { Name = "GetDisCertificateCredentialForContinuePrescriptionSummaryRequest", Type = typeof(DisCredentialResponse) });
            RequestCollection.Add(new WorkflowDataRequest { Name = "GetDisCertificateCredentialForContinueProfileSummaryRequest", Type = typeof(DisCredentialResponse) });
            RequestCollection.Add(new WorkflowDataRequest { Name = "GetDisCertificateCredentialForPatientMedicationSummaryRequest", Type = typeof(DisCredentialResponse) });
            RequestCollection.Add(new WorkflowDataRequest { Name = "GetDisCertificateCredentialForMedicationPrescriptionFillSummaryRequest", Type = typeof(DisCredentialResponse) });
            RequestCollection.Add(new WorkflowDataRequest { Name = "GetDisCertificateCredentialForMedicationDispenseDetailRequest", Type = typeof(DisCredentialResponse) });
            RequestCollection.Add(new WorkflowDataRequest { Name = "GetDisCertificateCredentialForContinueMedicationPrescriptionFillSummaryRequest", Type = typeof(DisCredentialResponse) });
            // Each constant-named request gets its own contract type: a medication profile query
            // for dispense details, a plain string for location details and a continuation query
            // for pagination.
            RequestCollection.Add(new WorkflowDataRequest { Name = DisShowDispenseDetailRequest, Type = typeof(DisMedicationProfileQueryDataContract) });
            RequestCollection.Add(new WorkflowDataRequest { Name = DisShowLocationDetailRequest, Type = typeof(string) });
            RequestCollection.Add(new WorkflowDataRequest { Name = DisQueryPaginationRequest, Type = typeof(DisQueryContinuationQueryDataContract) });
            // The query response is wrapped in
            // WorkingWorkflowDataContract<PrescriptionServiceDataContract>, whereas the detail
            // display request below carries a bare PrescriptionServiceDataContract.
            RequestCollection.Add(new WorkflowDataRequest { Name = DisPrescriptionQueryResponse, Type = typeof(WorkingWorkflowDataContract<PrescriptionServiceDataContract>) });
            RequestCollection.Add(new WorkflowDataRequest { Name = DisMedicationPrescriptionHistResponse, Type = typeof(DisMedicationPrescriptionHistResponseDataContract) });
            RequestCollection.Add(new WorkflowDataRequest { Name = DisDisplayPrescriptionDetailInformation, Type = typeof(PrescriptionServiceDataContract) });
            RequestCollection.Add(new WorkflowDataRequest { Name = ImportedPrescriptionRequest, Type = typeof(Boolean) });
            RequestCollection.Add(new WorkflowDataRequest { Name = DisAddIssueManagementRequest, Type = typeof(DisIssueManagementRequest) });
            // A literal-named message like the two at the top of the list, added after all
            // constant-named requests.
            this.RequestCollection.Add(new WorkflowDataRequest { Name = "Prescription.ConsultPrescription.WorkflowMessage.NoConsentConsultPrescription", Type = typeof(WorkflowMessage) });
        }


        #region Prescription Header Message Name
        public override string WorkflowName { get { return "PrescriptionConsultPrescription"; } }
        public override short WorkflowPriority { get { return 2; } }
        #endregion

        public override WorkflowType Type { get { return WorkflowType.ConsultPrescription; } }
    }
}
