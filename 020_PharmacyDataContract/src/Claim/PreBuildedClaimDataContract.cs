/*
 * Pairs already built message data with its unique transaction id; both are serialized, and the
 * class has no logic.
 */
using Infrastructure.DataContract;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace Pharmacy.DataContract.Claim
{
    [DataContract]
    public class PreBuildedClaimDataContract
    {
        [DataMember]
        public string MessageData { get; set; }

        [DataMember]
        public int UniqueTransactionId { get; set; }
    }
}
