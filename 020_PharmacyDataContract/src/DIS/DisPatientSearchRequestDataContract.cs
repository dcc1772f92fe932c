/*
 * Extends BaseDisRequest with patient search parameters of type
 * PatientSearchParametersDataContract, unlike the demographic search request.
 */
using Infrastructure.DataContract.Message;
using Pharmacy.DataContract.Patient;
using System.Runtime.Serialization;

namespace Pharmacy.DataContract.DIS
{
    /// <summary>
    /// Contract representing a Patient Search request 
    /// </summary>
    [DataContract]
    public class DisPatientSearchRequestDataContract : BaseDisRequest
    {
        [DataMember]
        public PatientSearchParametersDataContract SearchParameters { get; set; }
    }
}
