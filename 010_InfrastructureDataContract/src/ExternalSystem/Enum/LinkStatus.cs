/*
 * States of a link, tagged with EnumResource naming a LinkStatus resource type under the Resources
 * namespace.
 */
namespace Infrastructure.DataContract.ExternalSystem.Enum
{
    using Infrastructure.DataContract.Attributes;

    [EnumResource(typeof(Infrastructure.DataContract.Resources.ExternalSystem.Enum.LinkStatus))]
    public enum LinkStatus
    {
        /// <summary>
        /// RegistrationPending is 0, so an unset LinkStatus field reads as RegistrationPending.
        /// </summary>
        RegistrationPending = 0,
        Registered = 1,
        PreSelfRegistration = 2,
        Blocked = 3,
        AdtInReview = 4,
        Failed = 5,

        InReview = 6,

        RegistrationApproved = 7,

        AccountDeclinedByUser = 8,

        AssociationCompleted = 9
    }
}
