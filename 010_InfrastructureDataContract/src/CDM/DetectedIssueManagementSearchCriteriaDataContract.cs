/*
 * Gives detected issue management searches their own serializable criteria type, with no members
 * beyond the inherited ones.
 */
using Infrastructure.DataContract.Search;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace Infrastructure.DataContract.CDM
{
    [DataContract]
    public class DetectedIssueManagementSearchCriteriaDataContract : SearchCriteriaDataContract
    {
    }
}
