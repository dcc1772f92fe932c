/*
 * Links a payer to a consumer by their two unique ids, with display names taken from
 * FundingDataContractRes.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;
using Infrastructure.DataContract.Commerce.Attributes;
using Infrastructure.DataContract.Resources.Commerce;

namespace Infrastructure.DataContract.Commerce
{
    [DataContract]
    public class FundingDataContract : CommerceDataContractBase
    {
        /// <summary>
        /// Neither id is nullable or marked required, so an unset id keeps the Guid default rather
        /// than null.
        /// </summary>
        [WebApi]
        [DataMember]
        [Display(ResourceType = typeof(FundingDataContractRes), Name = "PayerUniqueId")]
        public Guid PayerUniqueId { get; set; }

        [WebApi]
        [DataMember]
        [Display(ResourceType = typeof(FundingDataContractRes), Name = "ConsumerUniqueId")]
        public Guid ConsumerUniqueId { get; set; }
    }
}
