/*
 * Adds the new password to the fields that DisRequestDataContract already carries, for a password
 * change request.
 */
using Infrastructure.DataContract.Message;
using System.Runtime.Serialization;

namespace Pharmacy.DataContract.DIS
{
    [DataContract]
    public class DisChangePasswordRequestDataContract:DisRequestDataContract
    {
        [DataMember]
        public string Password { get; set; }
    }
}
