/*
 * Carries one short Feature value as its only serialized member.
 */
using System.Runtime.Serialization;

namespace Infrastructure.DataContract.Session
{
    [DataContract]
    public class ReadUserCyvivexAccessDataContract
    {
        [DataMember]
        public short Feature { get; set; }
    }
}
