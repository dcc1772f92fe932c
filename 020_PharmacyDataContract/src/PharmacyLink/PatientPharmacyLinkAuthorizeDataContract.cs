/*
 * Carries a unique id together with an optional user account guid and an optional patient id.
 */
using System;

namespace Pharmacy.DataContract.PharmacyLink
{
    public class PatientPharmacyLinkAuthorizeDataContract
    {
        public Guid UniqueId { get; set; }

        public Guid? UserAccountGuid { get; set; }

        public long? PatientId { get; set; }
    }
}
