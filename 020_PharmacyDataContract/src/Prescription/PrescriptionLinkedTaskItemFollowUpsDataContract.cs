/*
 * Serializable, validated list of task-item follow-ups; Clone builds a new list of per-element
 * clones in the original order.
 */
using Microsoft.Practices.EnterpriseLibrary.Validation.Validators;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;

namespace Pharmacy.DataContract.Prescription
{
    [CollectionDataContract]
    [ObjectCollectionValidator(MessageTemplate = "ObjectCollectionValidator")]
    public class PrescriptionLinkedTaskItemFollowUpsDataContract : List<PrescriptionLinkedTaskItemFollowUpDataContract>, ICloneable
    {
        public object Clone()
        {
            PrescriptionLinkedTaskItemFollowUpsDataContract result = new PrescriptionLinkedTaskItemFollowUpsDataContract();
            // Element Clone returns object, so results are cast back before AddRange; the identity
            // Select changes nothing.
            result.AddRange(this.Select(i => i.Clone()).Select(column => column).Cast<PrescriptionLinkedTaskItemFollowUpDataContract>());
            return result;
        }
    }
}
