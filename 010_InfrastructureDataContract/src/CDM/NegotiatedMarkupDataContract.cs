/*
 * Carries negotiated pricing for one third party: an optional ceiling and markup, plus flags for
 * pack coverage and for applying a wholesaler markup ceiling, with its unit price.
 */
using System;
using System.Runtime.Serialization;

namespace Infrastructure.DataContract.CDM
{
    [DataContract]
    public class NegotiatedMarkupDataContract
    {
        [DataMember]
        public Guid ThirdPartyUniqueId { get; set; }

        [DataMember]
        public bool IsNegotiatedCeiling { get; set; }

        /// <summary>
        /// Nullable, so a missing value stays distinct from zero.
        /// </summary>
        [DataMember]
        public decimal? NegotiatedCeiling { get; set; }

        [DataMember]
        public decimal? NegotiatedMarkup { get; set; }

        [DataMember]
        public bool PackThirdPartyCoverageExists { get; set; }

        [DataMember]
        public bool IsPackApplyWholesalerMarkupCeiling { get; set; }

        [DataMember]
        public decimal? ApplyWholesalerMarkupCeilingUnitPrice { get; set; }
    }
}
