/*
 * Holds aggregated prescription sales: money totals split into taxes, fees and costs, a
 * prescription count, and a per-third-party breakdown in ThirdParties. The type and its list carry
 * KeyLess, and each member is tagged for serialization, the web API and resource-based display
 * names. The constructor gives ThirdParties an empty list, so code that builds the object can add
 * to it without a null check.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;
using Infrastructure.DataContract.Commerce.Attributes;
using Infrastructure.DataContract.Resources.Commerce;

namespace Infrastructure.DataContract.Commerce
{
    [DataContract]
    [KeyLess]
    public class PrescriptionSalesSummaryDataContract : CommerceDataContractBase
    {
        public PrescriptionSalesSummaryDataContract()
        {
            // Serializers that create objects without running constructors, as
            // DataContractSerializer does, skip this line. After deserialization ThirdParties can
            // therefore be null when the payload omits it, and the public setter can also replace
            // it with null.
            ThirdParties = new List<ThirdPartyReceivableSummaryDataContract>();
        }

        /// <summary>
        /// Money members are decimal, so sums of cents add exactly without binary rounding; each
        /// defaults to 0 when unset.
        /// </summary>
        [WebApi]
        [DataMember]
        [Display(ResourceType = typeof(PrescriptionSalesSummaryDataContractRes), Name = "Total")]
        public decimal Total
        {
            get; set;
        }

        [WebApi]
        [DataMember]
        [Display(ResourceType = typeof(PrescriptionSalesSummaryDataContractRes), Name = "TotalGST")]
        public decimal TotalGST
        {
            get; set;
        }


        [WebApi]
        [DataMember]
        [Display(ResourceType = typeof(PrescriptionSalesSummaryDataContractRes), Name = "TotalPST")]
        public decimal TotalPST
        {
            get; set;
        }

        [WebApi]
        [DataMember]
        [Display(ResourceType = typeof(PrescriptionSalesSummaryDataContractRes), Name = "TotalMarkupFee")]
        public decimal TotalMarkupFee
        {
            get; set;
        }

        [WebApi]
        [DataMember]
        [Display(ResourceType = typeof(PrescriptionSalesSummaryDataContractRes), Name = "TotalUpchargeFee")]
        public decimal TotalUpchargeFee
        {
            get; set;
        }

        [WebApi]
        [DataMember]
        [Display(ResourceType = typeof(PrescriptionSalesSummaryDataContractRes), Name = "TotalProfessionalFee")]
        public decimal TotalProfessionalFee
        {
            get; set;
        }

        [WebApi]
        [DataMember]
        [Display(ResourceType = typeof(PrescriptionSalesSummaryDataContractRes), Name = "TotalAcquisitionCost")]
        public decimal TotalAcquisitionCost
        {
            get; set;
        }

        [WebApi]
        [DataMember]
        [Display(ResourceType = typeof(PrescriptionSalesSummaryDataContractRes), Name = "TotalSellingCost")]
        public decimal TotalSellingCost
        {
            get; set;
        }

        /// <summary>
        /// PrescriptionCount is an int kept apart from the decimal totals, and no code here ties it
        /// to the list length or to any total.
        /// </summary>
        [WebApi]
        [DataMember]
        [Display(ResourceType = typeof(PrescriptionSalesSummaryDataContractRes), Name = "PrescriptionCount")]
        public int PrescriptionCount
        {
            get; set;
        }

        [WebApi]
        [DataMember]
        [Display(ResourceType = typeof(PrescriptionSalesSummaryDataContractRes), Name = "ThirdParties")]
        [KeyLess]
        public List<ThirdPartyReceivableSummaryDataContract> ThirdParties { get; set; }
    }
}
