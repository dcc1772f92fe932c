/*
 * Serializable, validated list of linked work orders; Clone returns a new list holding each
 * element's clone in the same order.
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
    public class PrescriptionLinkedWorkOrdersDataContract : List<PrescriptionLinkedWorkOrderDataContract>, ICloneable
    {
        public object Clone()
        {
            PrescriptionLinkedWorkOrdersDataContract result = new PrescriptionLinkedWorkOrdersDataContract();
            // The Cast converts each clone to the element type AddRange requires; the identity
            // Select leaves items unchanged.
            result.AddRange(this.Select(cpn => cpn.Clone()).Select(column => column).Cast<PrescriptionLinkedWorkOrderDataContract>());
            return result;
        }
    }
}
