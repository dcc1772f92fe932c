/*
 * Holds the party ids and money members shared by per-line sales details and sales totals:
 * optional third-party and card ids, and decimal amounts from acquisition cost to amount received.
 */
using System;
using System.Runtime.Serialization;

namespace Infrastructure.DataContract.Commerce
{
    [DataContract]
    public abstract class SalesDataContractBase
    {
        /// <summary>
        /// Both ids are nullable, so a sale without a third party or card carries null rather than
        /// an id.
        /// </summary>
        [DataMember] public Guid? ThirdPartyUniqueId { get; set; }
        [DataMember] public Guid? CardUniqueId { get; set; }

        [DataMember] public decimal AcquisitionCost { get; set; }
        [DataMember] public decimal Profit { get; set; }
        [DataMember] public decimal ProfessionalFee { get; set; }
        [DataMember] public decimal Total { get; set; }
        [DataMember] public decimal CobAmount { get; set; }
        [DataMember] public decimal AmountToReceive { get; set; }
        [DataMember] public decimal AmountReceived { get; set; }
    }
}
