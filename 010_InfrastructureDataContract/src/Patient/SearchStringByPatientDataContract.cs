/*
 * A search string tied to one patient's unique id, plus a search criteria subclass that carries
 * that pair as its single added member.
 */
#region Using Directives

using Infrastructure.DataContract.Search;
using System;
using System.Runtime.Serialization;

#endregion

namespace Infrastructure.DataContract.Patient
{
    [DataContract]
    public class SearchStringByPatientDataContract
    {
        [DataMember]
        public Guid PatientUniqueId { get; set; }

        [DataMember]
        public String SearchString { get; set; }
    }

    [DataContract]
    public class SearchStringByPatientSearchCriteriaDataContract : SearchCriteriaDataContract
    {
        [DataMember]
        public SearchStringByPatientDataContract SearchStringByPatientDataContract { get; set; }
    }
}
