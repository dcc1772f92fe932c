/*
 * Adds a health professional and that professional's DIS license string to the
 * DisRequestDataContract fields, both sent as data members.
 */
using Infrastructure.DataContract.CDM;
using System.Runtime.Serialization;

namespace Pharmacy.DataContract.DIS
{
    [DataContract]
    public class DisValidateInformationDataContract:DisRequestDataContract
    {
        [DataMember]
        public HealthProfessionalDataContract HealthProfessional { get; set; }

        [DataMember]
        public string HealthProfessionalDisLicense { get; set; }

    }
}
