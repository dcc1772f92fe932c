/*
 * Response to a password change; it adds no members to the fields inherited from
 * DisResponseWithUndoDataContract.
 */
using System.Runtime.Serialization;
using Infrastructure.DataContract.DIS;

namespace Pharmacy.DataContract.DIS
{
    [DataContract]
    public class DisChangePasswordResponseDataContract : DisResponseWithUndoDataContract
    {

    }
}
