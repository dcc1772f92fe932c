/*
 * Patient demographic search request: a BaseDisRequest plus the demographic search parameters,
 * sent as one data member.
 */
using System.Runtime.Serialization;
using Infrastructure.DataContract.Enum;
using Infrastructure.DataContract.Message;

namespace Pharmacy.DataContract.DIS
{
    [DataContract]
    public class DisPatientDemographicSearchRequestDataContract : BaseDisRequest
    {
        [DataMember]
        public PatientDemographicSearchParametersDataContract SearchParameters { get; set; }
    }
}
