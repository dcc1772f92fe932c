/*
 * Shared static Prism CompositeCommands for gathering checked prescription services, saving or
 * cancelling a prescription, and stopping or updating an Rx. Any part of the module can register
 * child commands with them or execute them. Executing a composite runs all of its registered
 * children with the same parameter. The nested parameter class gives the gather commands one
 * object that carries both a result list and the filter flags.
 */
using System.Collections.Generic;
using Microsoft.Practices.Prism.Commands;
using Pharmacy.DataContract.Prescription;

namespace Pharmacy.Presentation.Module.Prescription.Commands
{
    public static class PrescriptionCommands
    {
        public static CompositeCommand GatherCheckedLocalPrescriptionServicesCompositeCommand = new CompositeCommand();
        public static CompositeCommand GatherCheckedDisPrescriptionServicesCompositeCommand = new CompositeCommand();
        public static CompositeCommand GatherCheckedPrescriptionServicesCompositeCommand = new CompositeCommand();
        public static CompositeCommand CancelSavePrescriptionCompositeCommand = new CompositeCommand();
        public static CompositeCommand SavePrescriptionCompositeCommand = new CompositeCommand();
        public static CompositeCommand StopRxCommand = new CompositeCommand();
        public static CompositeCommand StartUpdateRxCommand = new CompositeCommand();

        /// <summary>
        /// Carries a PrescriptionServices list and five boolean options as one object, because a
        /// composite command passes a single parameter to all of its children.
        /// </summary>
        public class GatherCheckedprescriptionServicesParam
        {
            public List<PrescriptionServiceDataContract> PrescriptionServices { get; set; }
            public bool WithDetail { get; set; }
            public bool IncludeOnlyChecked { get; set; }
            public bool ResetCheckedList { get; set; }
            public bool IncludedDeleted { get; set; }
            public bool IncludeOnlyHasPatientPortalRequest { get; set; }
        }
    }
}
