/*
 * Serializable pairing of a clinic establishment with its ERar flag;
 * TorsaTroListPhysiciansHeaderDataContract carries a list of these per physician.
 */
using Infrastructure.DataContract;
using Infrastructure.DataContract.CDM;
using System.Runtime.Serialization;

namespace Pharmacy.DataContract.TorsaTro
{
    [DataContract]
    public class ClinicDataContract : DataContractBase
    {
        [DataMember]
        public EstablishmentDataContract Clinic { get; set; }

        [DataMember]
        public bool ErarEnabled { get; set; }
    }
}
