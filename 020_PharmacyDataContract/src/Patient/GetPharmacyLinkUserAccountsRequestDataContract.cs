/*
 * Serializable request that carries a sequence of user account Guids. The constructor stores the
 * given sequence as it is, so a null or empty sequence passes through unchanged.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Pharmacy.DataContract.Patient;

namespace Pharmacy.DataContract.Patient
{
    [DataContract]
    public class GetPharmacyLinkUserAccountsRequestDataContract : BaseGetPharmacyLinkUserAccountRequestDataContract
    {
        public GetPharmacyLinkUserAccountsRequestDataContract(IEnumerable<Guid> userAccountGuids)
        {
            UserAccountGuids = userAccountGuids;
        }

        [DataMember]
        public IEnumerable<Guid> UserAccountGuids { get; set; }
    }
}
