/*
 * Slim patient summary holding only the names and the inherited UniqueId, copied from a full
 * PatientDataContract by the second constructor. The parameterless constructor leaves every member
 * at its default.
 */
using Infrastructure.DataContract;
using Infrastructure.DataContract.Interface;
using Pharmacy.DataContract.Patient;
using System.Runtime.Serialization;

namespace Pharmacy.DataContract.TorsaTro
{
    [DataContract]
    public class TorsaTroNewRequestPatientDataContract : DataContractBase, IPersonDataContract
    {
        public TorsaTroNewRequestPatientDataContract()
        {

        }

        public TorsaTroNewRequestPatientDataContract(PatientDataContract patient)
        {
            // A null patient is not an error: the object is returned with all names null and
            // UniqueId at its default.
            if (patient == null)
                return;

            UniqueId = patient.UniqueId;
            FirstName = patient.FirstName;
            AlternateFirstName = patient.AlternateFirstName;
            LastName = patient.LastName;
            AlternateLastName = patient.AlternateLastName;
            
        }
        [DataMember] public string FirstName { get; set; }
        [DataMember] public string AlternateFirstName { get; set; }
        [DataMember] public string LastName { get; set; }
        [DataMember] public string AlternateLastName { get; set; }
    }
}
