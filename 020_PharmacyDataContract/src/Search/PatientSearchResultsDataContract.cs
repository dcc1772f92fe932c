/*
 * Serializable wrapper that carries search results as a list of full PatientDataContract objects,
 * not as search-row contracts.
 */
using Pharmacy.DataContract.Common;
using Pharmacy.DataContract.Patient;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Pharmacy.DataContract.Search
{
    [DataContract()]
    public class PatientSearchResultsDataContract : Infrastructure.DataContract.DataContractBase
    {
        [DataMember]
        public List<PatientDataContract> Results { get; set; }
    }
}
