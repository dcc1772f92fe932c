/*
 * One line of a batch inventory price update: the pack size to reprice, its new price, an optional
 * supplier, and two InventoryPriceUpdate choices for the Aac and personal updates.
 */
using Infrastructure.DataContract.CDM.Enum;
using System;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.Serialization;

namespace Infrastructure.DataContract.CDM
{
    [SuppressMessage("StyleCop.CSharp.ReadabilityRules", "SA1649:FileNameMustMatchTypeName", Justification = "Temporary exception, needs to be adjusted on 1-Cloud R3.")]
    [DataContract]
    public class BatchInventoryPriceUpdateDataContract
    {
        [DataMember]
        public Guid PackSizeUniqueId { get; set; }

        [DataMember]
        public decimal NewPrice { get; set; }

        /// <summary>
        /// Nullable, so a line may be sent without any supplier.
        /// </summary>
        [DataMember]
        public Guid? SupplierUniqueId { get; set; }

        [DataMember]
        public InventoryPriceUpdate UpdateAac { get; set; }

        [DataMember]
        public InventoryPriceUpdate CreatePersonal { get; set; }
    }
}
