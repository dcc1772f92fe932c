/*
 * Carries a session key string together with the date and time at which it expires.
 */
using System;
using System.Runtime.Serialization;
using Infrastructure.DataContract;

namespace Pharmacy.DataContract.DUR
{
    [DataContract]
    public class SessionKeyDataContract : DataContractBase
    {
        [DataMember]
        public string Key { get; set; }

        [DataMember]
        public DateTime ExpirationDateTime { get; set; }
    }
}
