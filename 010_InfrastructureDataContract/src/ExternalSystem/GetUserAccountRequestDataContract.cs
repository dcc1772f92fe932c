/*
 * Serializable pharmacy-link task request carrying a user account token. As an IPharmacyLinkTask
 * it reports the fixed get-user-account progression type.
 */
using System;
using System.Runtime.Serialization;
using Infrastructure.DataContract.Enum;
using Infrastructure.DataContract.ExternalSystem.Interface;

namespace Infrastructure.DataContract.ExternalSystem
{
    [DataContract]
    public class GetUserAccountRequestDataContract : DataContractBase, IPharmacyLinkTask
    {
        /// <summary>
        /// Get Type of task progress from IPharmacyLinkTask
        /// </summary>
        public TaskProgressionType TaskProgressionType
        {
            get { return TaskProgressionType.PharmacyLinkGetUserAccountTask; }
        }

        /// <summary>
        /// Only this token is serialized; TaskProgressionType has no DataMember.
        /// </summary>
        [DataMember]
        public string UserAccountToken { set; get; }
    }
}
