/*
 * Data contract whose only serialized member is a Name string.
 */
using System.Runtime.Serialization;

namespace Infrastructure.DataContract.Session
{
    [DataContract]
    public class UserCyvivexAccessDataContract
    {
        [DataMember]
        public string Name { get; set; }
    }
}
