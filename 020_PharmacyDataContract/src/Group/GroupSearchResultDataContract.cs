/*
 * One group search result: number, type, name, address, city and phone as flat text fields, plus a
 * GroupDataContract.
 */
using Infrastructure.DataContract;
using System.Runtime.Serialization;

namespace Pharmacy.DataContract.Group
{
    [DataContract]
    public class GroupSearchResultDataContract : DataContractBase
    {
        [DataMember]
        public string Number { get; set; }

        /// <summary>
        /// Nullable, so a result can carry no group type.
        /// </summary>
        [DataMember]
        public GroupType? Type { get; set; }

        [DataMember]
        public string Name { get; set; }

        [DataMember]
        public string Address { get; set; }

        [DataMember]
        public string City { get; set; }

        [DataMember]
        public string PhoneNumber { get; set; }

        [DataMember]
        public GroupDataContract Group { get; set; }
    }
}
