/*
 * A plain user record with unique id, user name, first and last name, role id and language code.
 * The unique id is kept as a string, not a Guid.
 */
using Infrastructure.DataContract.Interface;
using System.Runtime.Serialization;

namespace Pharmacy.DataContract.Common
{
    [DataContract]
    public class UserDataContract : IDataContract
    {
        [DataMember]
        public string UniqueId { get; set; }
        [DataMember]
        public string UserName { get; set; }
        [DataMember]
        public string FirstName { get; set; }
        [DataMember]
        public string LastName { get; set; }
        [DataMember]
        public short RoleId { get; set; }
        [DataMember]
        public string LanguageCode { get; set; }
    }
}
