/*
 * Six flags recording which groupings are open: validation, Dur, communication, billing, sign-off
 * and misc. It does not derive from DataContractBase and is carried by GroupStateDataContract.
 */
using System.Runtime.Serialization;

namespace Pharmacy.DataContract.Group
{
    [DataContract]
    public class GroupingOpenStateDataContract
    {
        [DataMember]
        public bool IsValidationGroupingOpen { get; set; }

        [DataMember]
        public bool IsDurGroupingOpen { get; set; }

        [DataMember]
        public bool IsCommunicationGroupingOpen { get; set; }

        [DataMember]
        public bool IsBillingGroupingOpen { get; set; }

        [DataMember]
        public bool IsSignOffGroupingOpen { get; set; }

        [DataMember]
        public bool IsMiscGroupingOpen { get; set; }
    }
}
