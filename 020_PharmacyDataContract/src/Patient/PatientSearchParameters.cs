/*
 * Patient search criteria extending the shared search contract. The added members are a list of
 * sort columns, an optional status byte, patient Guids to exclude and an optional tenant id. Each
 * SortColumn pairs a column name with an OrderType direction.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Infrastructure.DataContract.Search;
using Pharmacy.DataContract.Common;

namespace Pharmacy.DataContract.Patient
{
    [DataContract]
    public class SortColumn
    {
        [DataMember]
        public string Column { get; set; }

        [DataMember]
        public OrderType Order { get; set; }
    }

    /// <summary>
    /// A named collection contract type for the sort list; it is empty when created.
    /// </summary>
    [CollectionDataContract]
    public class SortColumnCollection : List<SortColumn>
    {
        public SortColumnCollection() { }
    }

    [DataContract]
    public class PatientSearchParametersDataContract : SearchCriteriaDataContract
    {
        [DataMember]
        public SortColumnCollection Sort { get; set; }

        [DataMember]
        public byte? Status { get; set; }

        /// <summary>
        /// An array of patient Guids, kept separate from the inherited search criteria.
        /// </summary>
        [DataMember]
        public Guid[] ExcludedPatients { get; set; }

        [DataMember]
        public int? SearchTenantId { get; set; }
    }

}
