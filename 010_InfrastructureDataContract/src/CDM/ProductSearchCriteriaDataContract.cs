/*
 * Extends the shared search criteria with product filters: a date, plus an active filter whose
 * nullable type gives it a third, unset state.
 */
using System;
using System.Runtime.Serialization;
using Infrastructure.DataContract.Search;
using Infrastructure.DataContract.Validator;
using Infrastructure.DataContract.Resources;
using Infrastructure.DataContract.CDM;

namespace Infrastructure.DataContract.CDM
{
	[DataContract]
    public class ProductSearchCriteriaDataContract : SearchCriteriaDataContract
    {
		[DataMember]
		public DateTime Date { get; set; }

        [DataMember]
        public bool? FilterByActive { get; set; }
    }
}
