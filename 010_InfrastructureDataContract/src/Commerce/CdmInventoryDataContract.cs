/*
 * Describes stock figures for one item: on-hand, minimum, maximum, backordered and on-order
 * quantities, the last receipt date and quantity, the supplier key and a favourite flag.
 */
using System;
using System.Runtime.Serialization;
using Infrastructure.DataContract.Commerce.Attributes;

namespace Infrastructure.DataContract.Commerce
{
    [DataContract]
    public class CdmInventoryDataContract : CommerceDataContractBase
    {
        /// <summary>
        /// Every member is nullable and optional, so a payload may send any subset. Null means no
        /// value was given and stays distinct from 0 or false. The quantities are decimal, so
        /// fractional amounts fit.
        /// </summary>
        [WebApi]
        [DataMember(IsRequired = false)]
        public string Upc { get; set; }
        [WebApi]
        [DataMember(IsRequired = false)]
        public decimal? QtyOnHand { get; set; }
        [WebApi]
        [DataMember(IsRequired = false)]
        public decimal? MinimumQtyRequired { get; set; }
        [WebApi]
        [DataMember(IsRequired = false)]
        public decimal? MaximumQtyRequired { get; set; }
        [WebApi]
        [DataMember(IsRequired = false)]
        public decimal? QtyOnBackorder { get; set; }
        [WebApi]
        [DataMember(IsRequired = false)]
        public decimal? QtyOnOrder { get; set; }
        [WebApi]
        [DataMember(IsRequired = false)]
        public DateTime? LastReceivingDate { get; set; }
        [WebApi]
        [DataMember(IsRequired = false)]
        public decimal? LastReceivingQuantity { get; set; }
        [WebApi]
        [DataMember(IsRequired = false)]
        public Guid? SupplierUniqueId { get; set; }
        [WebApi]
        [DataMember(IsRequired = false)]
        public bool? IsFavorite { get; set; }
    }

}
