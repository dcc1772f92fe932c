/*
 * Holds one third party's receivable total and is the element type of
 * PrescriptionSalesSummaryDataContract.ThirdParties. ThirdPartyUniqueId is nullable, so an entry
 * may carry no third party.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;
using Infrastructure.DataContract.Commerce.Attributes;
using Infrastructure.DataContract.Resources.Commerce;

namespace Infrastructure.DataContract.Commerce
{
    [DataContract]
    public class ThirdPartyReceivableSummaryDataContract : CommerceDataContractBase
    {
        /// <summary>
        /// Total defaults to 0, so an entry built without setting it reports zero rather than
        /// failing.
        /// </summary>
        [WebApi]
        [DataMember]
        [Display(ResourceType = typeof(ThirdPartyReceivablesSummaryDataContractRes), Name = "Total")]
        public decimal Total { get; set; }

        [WebApi]
        [DataMember]
        [Display(ResourceType = typeof(ThirdPartyReceivablesSummaryDataContractRes), Name = "ThirdPartyUniqueId")]
        public Guid? ThirdPartyUniqueId { get; set; }
    }
}
