/*
 * Username and password pair; each property carries its own PrintingMetaData item, one for the
 * account information and one for the password.
 */
using System.Runtime.Serialization;
using Infrastructure.DataContract.Attributes;
using Pharmacy.DataContract.TorsaTro.Enum;

namespace Pharmacy.DataContract.TorsaTro
{
    [DataContract]
    public class TorsaTroAccountInformationDataContract
    {
        [DataMember] [PrintingMetaData(Infrastructure.DataContract.Enum.PrintingMetaDataItem.TorsaTroAccountInformation)]
        public string Username { get; set; }
        [DataMember] [PrintingMetaData(Infrastructure.DataContract.Enum.PrintingMetaDataItem.TorsaTroAccountInformationPassword)]
        public string Password { get; set; }
    }
}
