using System;
using Infrastructure.DataContract.Attributes;
using Infrastructure.DataContract.Resources.Enum;

namespace Infrastructure.DataContract.Enum
{
    /// <summary>
    /// States of the consent
    /// </summary>
    [EnumResource(typeof(ConsentFormStateRes))]
    [Flags]
    public enum ConsentFormState : short
    {
        /// <summary>
        /// This is a flags type with bits from 1 to 256, so several states can be set together. A
        /// test for any state must be a bit test, not an equality test.
        /// </summary>
        Undefined = 0,

        /// <summary>
        /// Status of new consent of status
        /// </summary>
        Active = 1,

        /// <summary>
        /// The value is a single bit. It can be ORed with other states and read back with HasFlag.
        /// </summary>
        Stop = 2,

        /// <summary>
        /// Patient provide consent, but conditions after no changesthe evaluation date or is not longer completed
        /// </summary>
        ContinueConditionsNotChanged = 4,

        /// <summary>
        /// Patient provide consent, but conditions after changes the evaluation date or is not longer completed
        /// </summary>
        ContinueConditionsChanged = 8,

        /// <summary>
        /// consent is past the reevaluation date and is no longer complete
        /// It can always be completed in the future
        /// </summary>
        Expired = 16,

        /// <summary>
        /// Consent in which the pharmacist and patient agreed to not share the information 
        /// and not to consider the sources surveyed
        /// </summary>
        Inactive = 32,

        /// <summary>
        /// The value is bit 6, 64.
        /// </summary>
        Revoke = 64,

        InReevaluation = 128,

        /// <summary>
        /// Refused is bit 8, 256. A short still has room for bits 9 to 14.
        /// </summary>
        Refused = 256
    }
}
