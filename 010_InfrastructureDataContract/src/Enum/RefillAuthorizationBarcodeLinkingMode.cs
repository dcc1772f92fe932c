/*
 * Choices for what a refill authorization barcode links to: nothing, a prescription or a patient.
 * None is zero and so is the default; labels come from RefillAuthorizationBarcodeLinkingModeRes.
 */
using Infrastructure.DataContract.Attributes;
using RefillAuthorizationBarcodeLinkingModeRes = Infrastructure.DataContract.Resources.Enum.RefillAuthorizationBarcodeLinkingMode;

namespace Infrastructure.DataContract.Enum
{
    [EnumResource(typeof(RefillAuthorizationBarcodeLinkingModeRes))]
    public enum RefillAuthorizationBarcodeLinkingMode
    {
        /// <summary>
        /// None
        /// </summary>
        None = 0,

        /// <summary>
        /// Prescription
        /// </summary>
        Prescription = 1,

        /// <summary>
        /// Patient
        /// </summary>
        Patient = 2,
    }
}
