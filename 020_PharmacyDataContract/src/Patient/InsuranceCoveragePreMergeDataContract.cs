/*
 * Holds the patient cards of a merge source and a merge destination side by side; the
 * parameterless constructor leaves both arrays null, and the other keeps the references it is
 * given.
 */
using System.Runtime.Serialization;
using Infrastructure.DataContract;

namespace Pharmacy.DataContract.Patient
{
    [DataContract]
    public class InsuranceCoveragePreMergeDataContract : DataContractBase
    {
        public InsuranceCoveragePreMergeDataContract()
        {
        }

        public InsuranceCoveragePreMergeDataContract(
            PatientCardDataContract[] sourcePatientCards,
            PatientCardDataContract[] destinationPatientCards)
        {
            this.SourcePatientCards = sourcePatientCards;
            this.DestinationPatientCards = destinationPatientCards;
        }

        [DataMember]
        public PatientCardDataContract[] SourcePatientCards { get; set; }

        [DataMember]
        public PatientCardDataContract[] DestinationPatientCards { get; set; }
    }
}
