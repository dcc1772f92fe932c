/*
 * Requests the AR details of one or more work orders. Filters narrow the set to uninvoiced or
 * deferred details, and flags ask for related patients, signed modes, product images and creation
 * user names to be loaded as well.
 */
namespace Pharmacy.DataContract.AR
{
    using System;
    using System.Collections.Generic;
    using System.Runtime.Serialization;

    [DataContract]
    public class GetARDetailsByWorkOrdersRequestDataContract
    {
        /// <summary>
        /// Wraps a single id in a one-element list, so callers always read a collection.
        /// </summary>
        public GetARDetailsByWorkOrdersRequestDataContract(Guid workOrderUniqueId)
        {
            this.WorkOrderUniqueIds = new List<Guid>() { workOrderUniqueId };
        }

        public GetARDetailsByWorkOrdersRequestDataContract(IEnumerable<Guid> workOrderUniqueIds)
        {
            // Stores the given sequence by reference without copying it, so a lazy query is
            // enumerated only when it is read, and a null argument leaves the property null.
            this.WorkOrderUniqueIds = workOrderUniqueIds;
        }

        [DataMember]
        public IEnumerable<Guid> WorkOrderUniqueIds { get; set; }

        [DataMember]
        public bool UninvoicedOnly { get; set; }
        
        [DataMember]
        public bool DeferredOnly { get; set; }

        [DataMember]
        public bool IncludeDeferred { get; set; }

        [DataMember]
        public Guid? PatientUniqueId { get; set; }

        [DataMember]
        public bool LoadFullPatients { get; set; }

        [DataMember]
        public bool LoadARDetailSignedModes { get; set; }

        [DataMember]
        public bool LoadProductImages { get; set; }

        [DataMember]
        public bool LoadCreationUserFullNames { get; set; }
    }
}
