/*
 * Extends establishment search criteria with an IncludeInactive flag, built by copying a caller's
 * keywords, paging and exceptions and adding the flag alongside them.
 */
using Infrastructure.DataContract.Search;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace Infrastructure.DataContract.CDM
{
    public class EstablishmentSearchCriteriaInternalDataContract : EstablishmentSearchCriteriaDataContract
    {
        public EstablishmentSearchCriteriaInternalDataContract() { }


        /// <summary>
        /// Copies only Keywords, PageSize, PageNumber and Exceptions from criteria; a null criteria
        /// throws NullReferenceException at the first read.
        /// </summary>
        public EstablishmentSearchCriteriaInternalDataContract(EstablishmentSearchCriteriaDataContract criteria, bool includeInactive)
        {
            Keywords = criteria.Keywords;
            PageSize = criteria.PageSize;
            PageNumber = criteria.PageNumber;
            Exceptions = criteria.Exceptions;
            IncludeInactive = includeInactive;
        }

        public bool IncludeInactive { get; set; }
    }
}
