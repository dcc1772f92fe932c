/*
 * Plain result of a logon: the user contract plus flags for cancellation and for whether a
 * pharmacist was found for the tenant.
 */
using Infrastructure.DataContract.CDM;

namespace Infrastructure.DataContract.Common
{
    public class LogonResponseDataContract
    {
        public ApplicationUserDataContract ApplicationUserDataContract { get; set; }
        public bool IsCancel { get; set; }
        public bool FoundPharmacist { get; set; }
        public bool NoPharmacistForTenant { get; set; }
    }
}
