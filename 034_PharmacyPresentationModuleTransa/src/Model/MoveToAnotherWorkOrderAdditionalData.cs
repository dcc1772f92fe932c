/*
 * Plain data holder that bundles a patient, the current work order and a list of AR detail unique
 * IDs into one object.
 */
using Pharmacy.DataContract.Patient;
using Pharmacy.DataContract.Transaction;
using System;
using System.Collections.Generic;

namespace Pharmacy.Presentation.Module.Transaction.Model
{
    public class MoveToAnotherWorkOrderAdditionalData
    {
        public PatientDataContract Patient { get; set; }

        public WorkOrderDataContract CurrentWorkOrder { get; set; }

        public List<Guid> ARDetailUniqueIds { get; set; }
    }
}
