using Infrastructure.DataContract.Attributes;
using ProfessionalServiceSaveAutomaticallyRxGeneratedRes = Infrastructure.DataContract.Resources.Enum.ProfessionalServiceSaveAutomaticallyRxGenerated;

namespace Infrastructure.DataContract.Enum
{
    /// <summary>
    /// Represents whether the Rx that are saved and signed automatically by the professional service.
    /// </summary>
    [EnumResource(typeof(ProfessionalServiceSaveAutomaticallyRxGeneratedRes))]
    public enum ProfessionalServiceSaveAutomaticallyRxGenerated
    {
        /// <summary>
        /// The professional service will never save and sign the Rx
        /// </summary>
        Never = 0,
        /// <summary>
        /// The professional service with automatically save and sign the Rx, only for renewal
        /// </summary>
        ForRenewalOnly = 1,
        /// <summary>
        /// The professional service with automatically save and sign the Rx, for all professional service resulting of a prescription generation
        /// </summary>
        ForAllThatGenerateRx = 2
    }
}
