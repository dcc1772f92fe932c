/*
 * Treats work orders as active when at least one of two on-demand service flags is set in the
 * given combination.
 */
using System;

namespace Infrastructure.DataContract.Enum
{
    public static class OnDemandServiceExtensions
    {
        public static bool IsWorkOrderActive(this OnDemandService onDemandServices)
        {
            return onDemandServices.HasFlag(OnDemandService.WorkOrderPharmacistAddition) || onDemandServices.HasFlag(OnDemandService.PatientPortalPharmacyLink);
        }
    }
}
