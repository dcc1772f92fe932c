using System;
using System.Runtime.Serialization;

namespace Infrastructure.DataContract.CDM
{
    /// <summary>
    /// Tenant Module Data Contract
    /// </summary>
    [DataContract]
    public class TenantModuleDataContract : DataContractBase
    {
        /// <summary>
        /// Gets or sets the pharmacy.
        /// </summary>
        /// <value>
        /// The Tenant.
        /// </value>
        [IgnoreDataMember]
        public TenantDataContract Tenant { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether [TorsaTro account is active].
        /// </summary>
        /// <value>
        /// <c>true</c> if [account is active]; otherwise, <c>false</c>.
        /// </value>
        [DataMember]
        public bool TorsaTroActive { get; set; }

        /// <summary>
        /// Gets or sets the torsatro next validation.
        /// </summary>
        /// <value>
        /// The torsatro next validation.
        /// </value>
        [DataMember]
        public DateTime? TorsaTroNextValidation { get; set; }
    }
}
