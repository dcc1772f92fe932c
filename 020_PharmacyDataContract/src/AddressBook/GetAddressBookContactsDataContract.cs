/*
 * Serializable query for address-book contacts: a user name, a keyword and a boolean switch, sent
 * as data members with no validation attributes.
 */
using System.Runtime.Serialization;
using Infrastructure.DataContract;
using Infrastructure.DataContract.Attributes;

namespace Pharmacy.DataContract.AddressBook
{
    [DataContract]
    public class GetAddressBookContactsDataContract : DataContractBase
    {
        [DataMember]
        public string Username { get; set; }
        [DataMember]
        public string Keyword { get; set; }
        [DataMember]
        public bool IsFilterByUsername { get; set; }
    }
}
