/*
 * Search criteria for patient demographics, holding the Phn, patient key and ECID as strings on a
 * DataContractBase.
 */
using System;
using System.Runtime.Serialization;
using Infrastructure.DataContract;
using Pharmacy.DataContract.Search;

namespace Pharmacy.DataContract.DIS
{
    [DataContract]
    public class PatientDemographicSearchParametersDataContract : DataContractBase
    {
        [DataMember] public String Phn { get; set; }
        [DataMember] public String PatientKey { get; set; }

        [DataMember] public String ECID { get; set; }
    }
}
