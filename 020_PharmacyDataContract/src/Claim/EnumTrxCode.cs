/*
 * Transaction codes 31 to 33. Because the enum is a DataContract, only these EnumMember values
 * serialize, and the unset value 0 matches no member.
 */
using Infrastructure.DataContract.Attributes;
using Pharmacy.DataContract.Ressource;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace Pharmacy.DataContract.Claim
{
    [EnumResource(typeof(Ressource.EnumTrxCode))]
    [DataContract]
    public enum EnumTrxCode
    {
        [EnumMember]
        Requested = 31,
        [EnumMember]
        Cancelled = 32,
        [EnumMember]
        PreviousCancelled = 33
    }
}
