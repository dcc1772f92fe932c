/*
 * Data contract holding a tenant's fax account settings, an establishment, and the default subject
 * and body text for faxes.
 */
using Infrastructure.DataContract.CDM;
using System.Runtime.Serialization;
namespace Infrastructure.DataContract.Messaging.Fax
{
    [DataContract]
    public class ConfigurationFaxDataContract : DataContractBase
    {
        [DataMember]
        public short TenantId { get; set; }

        [DataMember]
        public string AccountNumber { get; set; }

        [DataMember]
        public string Password { get; set; }

        [DataMember]
        public string Email { get; set; }

        [DataMember]
        public EstablishmentDataContract Establishment { get; set; }

        [DataMember]
        public string FaxSubject { get; set; }

        [DataMember]
        public string FaxBody { get; set; }
    }
}
