/*
 * Requests third-party coverage for several products at once, under one third party and one
 * classification.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.Serialization;

namespace Infrastructure.DataContract.CDM
{
    [SuppressMessage("StyleCop.CSharp.ReadabilityRules", "SA1649:FileNameMustMatchTypeName", Justification = "Temporary, needs to be adjusted in 1-Cloud R3.")]
    [DataContract]
    public class ReadProductsThirdPartyCoverageDataContract
    {
        /// <summary>
        /// Every product identifier in this array shares the single ThirdPartyUniqueId and
        /// ClassificationUniqueId below.
        /// </summary>
        [DataMember]
        public Guid[] ProductUniqueIds { get; set; }

        [DataMember]
        public Guid ThirdPartyUniqueId { get; set; }

        [DataMember]
        public Guid ClassificationUniqueId { get; set; }
    }
}
