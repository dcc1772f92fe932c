/*
 * Carries a professional service's optional type and its source. Both are Infrastructure enums,
 * and a null ServiceType means no type was set.
 */
using Infrastructure.DataContract.ProfessionalService.Enum;
using System.Runtime.Serialization;

namespace Pharmacy.DataContract.ProfessionalService
{
    [DataContract]
    public class DisplayProfessionalServiceDataContract
    {
        [DataMember]
        public ProfessionalServiceType? ServiceType { get; set; }

        [DataMember]
        public Infrastructure.DataContract.ProfessionalService.Enum.ProfessionalServiceSource ProfessionalServiceSource { get; set; }
    }
}
