/*
 * Links an application user to a tenant, by tenant id and unique id, with a role and an optional
 * health professional.
 */
using System;

namespace Infrastructure.DataContract.CDM
{
    public class ApplicationUserTenantDataContract : CdmDataContractBase
    {
        public Guid ApplicationUserUniqueId { get; set; }
        public Guid TenantUniqueId { get; set; }
        public long TenantId { get; set; }
        public Guid? HealthProfessionalUniqueId { get; set; }
        public Guid RoleUniqueId { get; set; }
    }
}
