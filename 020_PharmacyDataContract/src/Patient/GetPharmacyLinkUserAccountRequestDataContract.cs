/*
 * Serializable request that carries a single user account Guid, set through the constructor; the
 * multi-account request derives from the same base type.
 */
using System;
using System.Runtime.Serialization;
using Pharmacy.DataContract.Patient;

namespace Pharmacy.DataContract.Patient
{
    [DataContract]
    public class GetPharmacyLinkUserAccountRequestDataContract : BaseGetPharmacyLinkUserAccountRequestDataContract
    {
        public GetPharmacyLinkUserAccountRequestDataContract(Guid userAccountGuid)
        {
            UserAccountGuid = userAccountGuid;
        }

        [DataMember]
        public Guid UserAccountGuid { get; set; }
    }
}
