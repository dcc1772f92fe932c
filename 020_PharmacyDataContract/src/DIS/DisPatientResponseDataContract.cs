/*
 * Response that returns the DIS patient as an ExternalPatientDataContract, alongside the members
 * of DisResponseWithUndoDataContract.
 */
using System.Runtime.Serialization;
using Infrastructure.DataContract.Common;
using Pharmacy.DataContract.Patient;

namespace Pharmacy.DataContract.DIS
{
    [DataContract]
    public class DisPatientResponseDataContract : DisResponseWithUndoDataContract
    {
        [DataMember]
        public ExternalPatientDataContract DisPatient { get; set; }
    }
}
