/*
 * Pairs a patient's unique id with a set of task item status changes. Unlike the neighbouring
 * types, it carries no serialization attributes.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Pharmacy.DataContract.TaskItem
{
    public class UpdatePrescriptionStatusRequestDataContract
    {
        public Guid PatientUniqueId { get; set; }
        public IEnumerable<ChangeTaskItemStatusDataContract> TaskItems { get; set; }
    }
}
