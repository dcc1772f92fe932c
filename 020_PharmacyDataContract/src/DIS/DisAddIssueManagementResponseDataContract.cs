/*
 * Response for adding issue management; it adds no members to DisResponseWithUndoDataContract.
 */
using System.Runtime.Serialization;

namespace Pharmacy.DataContract.DIS
{
    [DataContract]
    public class DisAddIssueManagementResponseDataContract : DisResponseWithUndoDataContract
    {
    }
}
