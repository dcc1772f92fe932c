using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;
using Infrastructure.DataContract.Commerce.Attributes;
using Infrastructure.DataContract.Resources.Commerce;

namespace Infrastructure.DataContract.Commerce
{
    /// <summary>
    /// Automatic distribution information data contract
    /// </summary>
    [DataContract]
    public class AutomaticDistributionDataContract
    {
        /// <summary>
        /// Gets or sets the unique identifiers of the affected payment batches.
        /// </summary>
        /// <value>
        /// The unique identifiers of the affected payment batches.
        /// </value>
        [WebApi]
        [DataMember]
        [Display(
            ResourceType = typeof (AutomaticDistributionDataContractRes),
            Name = "AffectedPaymentBatchUniqueIds")]
        public IEnumerable<Guid> AffectedPaymentBatchUniqueIds { get; set; }

        /// <summary>
        /// Gets or sets the affected receivables.
        /// </summary>
        /// <value>
        /// The affected receivables.
        /// </value>
        [WebApi]
        [DataMember]
        [Display(
            ResourceType = typeof (AutomaticDistributionDataContractRes),
            Name = "AffectedReceivables")]
        public IEnumerable<ReceivableInfoDataContract> AffectedReceivables { get; set; }

        /// <summary>
        /// Gets or sets the distribution time.
        /// </summary>
        /// <value>
        /// The distribution time.
        /// </value>
        [WebApi]
        [DataMember]
        [Display(
            ResourceType = typeof (AutomaticDistributionDataContractRes),
            Name = "DistributionTime")]
        public DateTime DistributionTime { get; set; }
    }
}
