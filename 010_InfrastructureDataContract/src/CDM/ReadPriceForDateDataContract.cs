/*
 * Bundles a pack Guid, a pack size, a date and an optional supplier Guid with an embedded
 * PackDataContract, a price sequence and an IsRamq flag.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Infrastructure.DataContract.CDM
{
    [DataContract]
    public class ReadPriceForDateDataContract
    {
        [DataMember]
        public Guid PackUniqueId { get; set; }
        [DataMember]
        public decimal PackSize { get; set; }
        [DataMember]
        public DateTime Date { get; set; }
        [DataMember]
        public Guid? SupplierUniqueId { get; set; }

        [DataMember]
        public PackDataContract Pack { get; set; }


        /// <summary>
        /// Typed as IEnumerable, so whatever sequence is assigned is enumerated at the moment of
        /// serialization; a lazily built query runs at that point.
        /// </summary>
        [DataMember]
        public IEnumerable<PriceDataContract> PricesByDateForPack { get; set; }

        [DataMember]
        public bool IsRamq { get;set; }
    }
}
