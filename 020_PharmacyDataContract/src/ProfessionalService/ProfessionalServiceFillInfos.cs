/*
 * Flags that pick which related data to fill for a professional service; callers combine them with
 * bitwise OR and test them with AND.
 */
using System;

namespace Pharmacy.DataContract.ProfessionalService
{
    [Flags]
    public enum ProfessionalServiceFillInfos
    {
        None = 0,
        ClaimTransaction = 1 << 0,
        /// <summary>
        /// Bit value 2 is unused, so the flags are 1, 4, 8 and 16, and All equals 29.
        /// </summary>
        SpecialConsiderations = 1 << 2,
        ClinicalServiceSubType = 1 << 3,
        ProfessionalServiceGroup = 1 << 4,
        All = ClaimTransaction | SpecialConsiderations | ClinicalServiceSubType | ProfessionalServiceGroup
    }
}
