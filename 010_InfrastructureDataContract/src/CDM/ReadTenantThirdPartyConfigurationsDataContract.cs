/*
 * Groups a sequence of tenant contracts with a single third-party contract in a plain class that
 * has no DataContract or DataMember attributes.
 */
using System.Collections.Generic;

namespace Infrastructure.DataContract.CDM
{
    public class ReadTenantThirdPartyConfigurationsDataContract
    {
        /// <summary>
        /// Établissement(s) concerné(s).
        /// </summary>
        public IEnumerable<DataContractBase> Tenants { get; set; }

        /// <summary>
        /// Tiers/partenaire concerné.
        /// </summary>
        public DataContractBase ThirdParty { get; set; }
    }
}
