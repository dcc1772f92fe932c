/*
 * Groups one physician, as a HealthProfessionalDataContract, with a list of clinics, each a
 * ClinicDataContract holding an establishment and an ERar flag.
 */
using Infrastructure.DataContract;
using Infrastructure.DataContract.CDM;
using Infrastructure.DataContract.Common;
using System.Collections.Generic;
using System.Runtime.Serialization;


namespace Pharmacy.DataContract.TorsaTro
{
    [DataContract]
    public class TorsaTroListPhysiciansHeaderDataContract : DataContractBase
    {
        [DataMember]
        public HealthProfessionalDataContract Physician { get; set; }

        [DataMember]
        public List<ClinicDataContract> Clinics { get; set; } 
    }
}
