/*
 * Input for creating a work order: the patient, whether the Rx data entry section is shown, the
 * prescription services preselected either by id or as records, and a work order holding default
 * values.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Pharmacy.DataContract.Patient;
using Pharmacy.DataContract.Prescription;
using Pharmacy.DataContract.Transaction;

namespace Pharmacy.Presentation.Model
{
    public class WorkOrderCreateAdditionalData
    {
        public PatientDataContract Patient { get; set; }
        public bool IsRxDataEntrySectionVisible { get; set; }
        public IEnumerable<Guid> PreselectedPrescriptionServiceUniqueIds { get; set; }   
        public IEnumerable<PrescriptionServiceDataContract> PreselectedPrescriptionServices { get; set; }   
        public WorkOrderDataContract WorkOrderWithDefaultValues { get; set; }
    }
}
