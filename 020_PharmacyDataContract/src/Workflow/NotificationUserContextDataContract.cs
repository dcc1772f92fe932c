/*
 * Carries a user's UserName, FirstName and LastName as a serializable data contract built on
 * DataContractBase.
 */
using Infrastructure.DataContract;

namespace Pharmacy.DataContract.Workflow
{
    [System.Runtime.Serialization.DataContract]
    public class NotificationUserContextDataContract : DataContractBase
    {
        [System.Runtime.Serialization.DataMember]
        public string UserName { get; set; }
        [System.Runtime.Serialization.DataMember]
        public string FirstName { get; set; }
        [System.Runtime.Serialization.DataMember]
        public string LastName { get; set; }
    }
}
