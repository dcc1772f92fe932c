using Infrastructure.DataContract.Attributes;
using Infrastructure.DataContract.Resources.Enum;

namespace Infrastructure.DataContract.Enum
{
    /// <summary>
    /// Method of consent by the patient
    /// </summary>
    [EnumResource(typeof(ConsentFormMethodRes))]
    public enum ConsentFormMethod : short
    {
        /// <summary>
        /// Undefined is 0, the default, and means no consent method was recorded.
        /// </summary>
        Undefined = 0,

        /// <summary>
        /// Consent is obtained through verbal discussions between the patient and participants
        /// </summary>
        Verbal = 1,

        /// <summary>
        /// Consent is obtained by a formal signature of the patient
        /// </summary>
        Signed = 2,

        /// <summary>
        /// In an urgency, the professional believe the clinical interest of the patient is greater than 
        /// to express his refusal in a timely manner
        /// </summary>
        Implicit = 3
    }
}
