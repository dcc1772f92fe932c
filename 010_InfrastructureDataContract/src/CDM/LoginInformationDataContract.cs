/*
 * Bundles the application user, workstation, workstation tenant and configuration list with the
 * inherited audit and hierarchy fields.
 */
using System.Runtime.Serialization;

namespace Infrastructure.DataContract.CDM
{
    public class LoginInformationDataContract : CdmDataContractBase
    {
        [DataMember]
        public ApplicationUserDataContract ApplicationUser { get; set; }
        [DataMember]
        public WorkStationDataContract Workstation { get; set; }
        [DataMember]
        public TenantDataContract WorkStationTenant { get; set; }
        [DataMember]
        public ConfigurationsDataContract Configurations { get; set; }
    }
}
