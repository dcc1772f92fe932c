using Infrastructure.DataContract.Attributes;
using Infrastructure.DataContract.Resources.Enum;

namespace Infrastructure.DataContract.Enum
{
    /// <summary>
    /// The DIS Display Options
    /// </summary>
    [EnumResource(typeof(Resources.Enum.DisDisplayOption))]
    public enum DisDisplayOption : short
    {
        /// <summary>
        /// Options : All prescriptions located in the patient file
        /// </summary>
        AllPrescriptions = 0,

        /// <summary>
        /// Options : Only prescriptions found in the clinical information system (EHR) and no local ones
        /// </summary>
        PrescriptionsOnEHROnly = 1,

        /// <summary>
        /// Option : Only local prescriptions linked to EHR. The prescriptions without link with any EHR prescription will not be displayed
        /// </summary>
        LocalPrescriptionsLinkedToEHR = 2
    }
}
