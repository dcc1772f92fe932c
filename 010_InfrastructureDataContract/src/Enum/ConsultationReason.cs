/*
 * Reasons recorded for a pharmacist consultation, with display names taken from the
 * ConsultationReason resource.
 */
using Infrastructure.DataContract.Attributes;
using Infrastructure.DataContract.Resources.Enum;

namespace Infrastructure.DataContract.Enum
{
    /// <summary>
    /// ConsultationReason
    /// </summary>
    [EnumResource(typeof(Resources.Enum.ConsultationReason))]
    public enum ConsultationReason
    {
        /// <summary>
        /// Default value in grid
        /// </summary>
        Undefined = 0,

        /// <summary>
        /// Real reasons run from 1 to 7, with Undefined at 0 as the unset grid value.
        /// </summary>
        NewPrescription = 1,

        DosageOrSigChange = 2,

        ManufacturerChange = 3,

        Observance = 4,

        UndesirableEffect = 5,

        ClinicalFollowUp = 6,

        /// <summary>
        /// The catch-all reason for anything not covered by the values above.
        /// </summary>
        OtherReason = 7,
    }
}
