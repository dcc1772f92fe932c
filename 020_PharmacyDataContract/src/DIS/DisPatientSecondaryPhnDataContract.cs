/*
 * Pairs a patient with a secondary PHN and the SecondaryPhnRequestedInformation value that goes
 * with it, all sent as data members.
 */
using Infrastructure.DataContract;
using Pharmacy.DataContract.Patient;
using System.Runtime.Serialization;

namespace Pharmacy.DataContract.DIS
{
    [DataContract]
    public class DisPatientSecondaryPhnDataContract : DataContractBase
    {
        [DataMember]
        public PatientDataContract Patient { get; set; }

        [DataMember]
        public PhnDataContract SecondaryPhn { get; set; }

        [DataMember]
        public SecondaryPhnRequestedInformation SecondaryPhnRequestedInformation { get; set; }
    }
}
