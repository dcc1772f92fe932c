/*
 * Describes a sales-summary extraction request as entered, adding OTC inclusion, a date range, an
 * expensive-Rx limit and third-party identifiers to the inherited extraction fields. The Display
 * attributes take their labels from the resource class that the executing request also uses for
 * its criteria text.
 */
using System;
using Infrastructure.DataContract.Helper;
using System.Runtime.Serialization;

namespace Infrastructure.DataContract.ExternalSystem
{
    [DataContract]
    public class ExtractSalesSummaryDataContract : ExtractPharmacyDataContract
    {
        [DataMember]
        [System.ComponentModel.DataAnnotations.Display(ResourceType = typeof(Resources.ExternalSystem.ExtractSalesSummaryDataContractRes), Name = "IncludeOtc")]
        public bool IncludeOtc { get; set; }

        [DataMember]
        [System.ComponentModel.DataAnnotations.Display(ResourceType = typeof(Resources.ExternalSystem.ExtractSalesSummaryDataContractRes), Name = "StartDate")]
        public DateTime StartDate { get; set; }

        [DataMember]
        [System.ComponentModel.DataAnnotations.Display(ResourceType = typeof(Resources.ExternalSystem.ExtractSalesSummaryDataContractRes), Name = "EndDate")]
        public DateTime EndDate { get; set; }

        /// <summary>
        /// Nullable here, while the executing request's limit is a plain decimal, so copying it
        /// across needs a value for the null case.
        /// </summary>
        [DataMember]
        [System.ComponentModel.DataAnnotations.Display(ResourceType = typeof(Resources.ExternalSystem.ExtractSalesSummaryDataContractRes), Name = "ExpensiveRxLimit")]
        public decimal? ExpensiveRxLimit { get; set; }

        /// <summary>
        /// Has no Display attribute, so no resource label is attached; the executing request names
        /// its counterpart ThirdPartyUniqueIds.
        /// </summary>
        [DataMember]
        public Guid[] ThirdPartiesUniqueIds { get; set; }
    }
}
