/*
 * IsThirdPartyDeactivated returns true once the third-party deactivation day is today or earlier
 * in UTC, and false when no date is set.
 */
using System;

namespace Pharmacy.DataContract.Patient
{
    public static class InsuranceDataContractExtensions
    {
        public static bool IsThirdPartyDeactivated(this InsuranceDataContract insurance)
        {
            if (insurance.ThirdPartyDeactivationDate.HasValue)
                return insurance.ThirdPartyDeactivationDate.Value.Date <= DateTime.UtcNow.Date;

            return false;
        }
    }
}
