/*
 * Declares no members; all its search criteria come from SearchCriteriaDataContract.
 */
using System.Runtime.Serialization;
using Infrastructure.DataContract.Search;

namespace Pharmacy.DataContract.Patient
{
    [DataContract]
    public class PersonalAllergenSearchCriteriaDataContract : SearchCriteriaDataContract
    {
    }
}
