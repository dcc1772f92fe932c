/*
 * Reports, per pack size, the outcome of a batch inventory price update: an error state plus
 * separate update states for the Aac and personal updates.
 */
using Infrastructure.DataContract.CDM.Enum;
using System;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.Serialization;

namespace Infrastructure.DataContract.CDM
{
    [SuppressMessage("StyleCop.CSharp.ReadabilityRules", "SA1649:FileNameMustMatchTypeName", Justification = "Temporary exception, needs to be adjusted on 1-Cloud R3.")]
    [DataContract]
    public class BatchInventoryPriceUpdateResultDataContract
    {
        /// <summary>
        /// PackSizeUniqueId is the only field this result shares with
        /// BatchInventoryPriceUpdateDataContract, so it is what ties a result back to its input
        /// line.
        /// </summary>
        [DataMember]
        public Guid PackSizeUniqueId { get; set; }

        [DataMember]
        public BatchInventoryUpdateErrorState ErrorState { get; set; }

        [DataMember]
        public BatchInventoryUpdateUpdateState AacUpdateState { get; set; }

        [DataMember]
        public BatchInventoryUpdateUpdateState PersonalUpdateState { get; set; }
    }
}
