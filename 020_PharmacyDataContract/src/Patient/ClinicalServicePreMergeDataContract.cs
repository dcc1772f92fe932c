/*
 * Pairs the professional services of a merge source with those of a merge destination for
 * serialization. The parameterless constructor leaves both null; the two-argument constructor
 * stores the given objects as they are, so later changes to them show through this contract.
 */
using System.Runtime.Serialization;
using Pharmacy.DataContract.ProfessionalService;
using Infrastructure.DataContract;

namespace Pharmacy.DataContract.Patient
{
    [DataContract]
    public class ClinicalServicePreMergeDataContract : DataContractBase
    {
        public ClinicalServicePreMergeDataContract()
        {
        }

        public ClinicalServicePreMergeDataContract(
            ProfessionalServicesDataContract sourceProfessionalServices,
            ProfessionalServicesDataContract destinationProfessionalServices)
        {
            this.SourceProfessionalServices = sourceProfessionalServices;
            this.DestinationProfessionalServices = destinationProfessionalServices;
        }

        [DataMember]
        public ProfessionalServicesDataContract SourceProfessionalServices { get; set; }

        [DataMember]
        public ProfessionalServicesDataContract DestinationProfessionalServices { get; set; }

    }

}
