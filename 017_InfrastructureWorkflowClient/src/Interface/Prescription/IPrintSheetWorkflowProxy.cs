/*
 * Batch-prints sheets for a set of prescription services under one workflow master, taking the
 * print settings from a CounsellingSheetPrintInfo and two flags.
 */
using Infrastructure.DataContract.Enum;
using Infrastructure.DataContract.Workflow;
using Pharmacy.DataContract.Patient;
using Pharmacy.DataContract.Prescription;
using Pharmacy.DataContract.Vigilance;
using Pharmacy.DataContract.Workflow;
using System;
using System.Collections.Generic;

namespace Infrastructure.Workflow.Client.Interface.Prescription
{
    public interface IPrintSheetWorkflowProxy : IWorkflowEntityProxyBase
    {
        /// <summary>
        /// Each tuple pairs an optional GUID with a prescription service; includeAuxiliary and
        /// directlyPrint are flags set by the caller.
        /// </summary>
        void BatchPrint(WorkflowMasterIdentifier workflowMasterIdentifier, List<Tuple<Guid?, PrescriptionServiceDataContract>> prescriptions, bool includeAuxiliary, CounsellingSheetPrintInfo printInfo, bool directlyPrint);
    }
}
