/*
 * Describes one entry in a sign-off list: its stakeholder type and display order, localized name
 * and notification texts, notification switches, and the role accesses that apply. It also holds
 * resource keys for the action and default reason, plus the user's selection and acceptance.
 * StringDataContract carries the localized texts, while the resource keys are plain strings.
 */
using System;
using System.Runtime.Serialization;
using Infrastructure.DataContract.Common;
using Infrastructure.DataContract.CDM.Enum;
using Infrastructure.DataContract.Enum;

namespace Infrastructure.DataContract.CDM
{
    [DataContract]
    public class SignOffListItemDataContract : CdmDataContractBase
    {
        [DataMember]
        public StakeholderType Type { get; set; }

        /// <summary>
        /// DisplayIndex is a short, so order positions can go up to 32767.
        /// </summary>
        [DataMember]
        public short DisplayIndex { get; set; }

        [DataMember]
        public StringDataContract Name { get; set; }

        [DataMember]
        public bool ShowNotification { get; set; }

        [DataMember]
        public bool Automatic { get; set; }

        [DataMember]
        public StringDataContract Notification { get; set; }

        [DataMember]
        public StringDataContract NotificationDescription { get; set; }

        [DataMember]
        public Guid? Configuration { get; set; }

        [DataMember]
        public bool UseOnlySupervisor { get; set; }

        [DataMember]
        public bool NotificationEnabled { get; set; }

        /// <summary>
        /// RoleAccesses is an array that is not initialized here, so it is null unless the sender
        /// supplies it.
        /// </summary>
        [DataMember]
        public RoleAccessSignoff[] RoleAccesses { get; set; }

        [DataMember]
        public string ActionNameResourceKey { get; set; }

        [DataMember]
        public string DefaultReasonNameResourceKey { get; set; }

        [DataMember]
        public bool IsDefaultSelection { get; set; }

        [DataMember]
        public SignOffUserSelection ListValue { get; set; }

        [DataMember]
        public bool SignOffAccept { get; set; }
    }
}
