/*
 * Property bag passed when opening prescription screens. It carries the tab and selection mode to
 * use, the patient, prescription and service identifiers, an optional workflow context, and flags
 * that force reloads, force selection, skip focusing the Rx number, or auto-select a
 * patient-portal quick Rx. The two nullable GUIDs can be left unset when no transfer is involved.
 */
using Infrastructure.DataContract.Workflow;
using Infrastructure.Workflow.Client.Interface;
using Pharmacy.DataContract.Prescription.Enum;
using System;
using System.Collections.Generic;

namespace Pharmacy.Presentation.Workflow
{
    public class RxLoadingParameters
    {
        public bool IsReadOnly { get; set; }
        public RxTab ActiveTab { get; set; }
        public SelectionMode SelectMode { get; set; }
        public Guid PatientUniqueId { get; set; }
        public KeyIdentifier PrescriptionIdentifier { get; set; }
        public Guid PrescriptionServiceUniqueId { get; set; }
        public Guid? TransferServiceUniqueId { get; set; }
        public Guid? TransferInUniqueId { get; set; }
        public IWorkflowDataContext WorkflowDataContext { get; set; }
        public bool ForcePrescriptionReload { get; set; }
        public bool ForceSelectionPrescription { get; set; }
        public bool IgnoreSetRxNumberFocus { get; set; }
        public bool ForceReloadTransfers { get; set; }
        public bool AutoSelectPatientPortalQuickRxSelection { get; set; }
        /// <summary>
        /// List of GUIDs for custom checked prescriptions; not initialised here, so it is null
        /// unless the caller sets it.
        /// </summary>
        public List<Guid> PrescriptionIdentifierCustomCheckedCollection { get; set; }
    }
}
