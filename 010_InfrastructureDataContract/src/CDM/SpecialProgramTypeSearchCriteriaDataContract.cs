/*
 * Adds nothing to SearchCriteriaDataContract; it gives these searches a serializable type of their
 * own.
 */
using Infrastructure.DataContract.Search;
using System.Runtime.Serialization;

namespace Infrastructure.DataContract.CDM
{
    [DataContract]
    public class SpecialProgramTypeSearchCriteriaDataContract : SearchCriteriaDataContract
    {
    }
}
