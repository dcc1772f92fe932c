/*
 * Serializable health provider record: the professional, establishment, specialties and a
 * RegisteredServices value. The three Enabled properties are computed from RegisteredServices and
 * carry no [DataMember], so they are not serialized; the receiver recomputes them from the
 * RegisteredServices value it got.
 */
using Infrastructure.DataContract;
using Infrastructure.DataContract.CDM;
using Infrastructure.DataContract.Enum;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Pharmacy.DataContract.TorsaTro
{
    [DataContract]
    public class HealthProviderDataContract : DataContractBase
    {
        [DataMember]
        public HealthProfessionalDataContract HealthProfessional { get; set; }

        [DataMember]
        public EstablishmentDataContract Establishment { get; set; }

        [DataMember]
        public string GabOid { get; set; }

        [DataMember]
        public RegisteredServices RegisteredServices { get; set; }

        [DataMember]
        public bool IsFavorite { get; set; }
        [DataMember]
        public List<Specialty> Specialties { get; set; }
        
        /// <summary>
        /// HasFlag checks the bits of one member, so a value holding both the EReferal and Fax bits
        /// reports EReferalEnabled and FaxEnabled as true while ErarEnabled stays false.
        /// </summary>
        public bool EReferalEnabled => RegisteredServices.HasFlag(RegisteredServices.EReferal);
        public bool ErarEnabled => RegisteredServices.HasFlag(RegisteredServices.ERar);

        public bool FaxEnabled => RegisteredServices.HasFlag(RegisteredServices.Fax);
    }
}
