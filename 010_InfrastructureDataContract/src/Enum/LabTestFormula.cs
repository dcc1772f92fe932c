using Infrastructure.DataContract.Attributes;
using Infrastructure.DataContract.Resources.Enum;
using System;

namespace Infrastructure.DataContract.Enum
{
    /// <summary>
    /// This is a bit set, so several formulas can be selected together; each new member needs an
    /// unused power of two.
    /// </summary>
    [Flags]
    [EnumResource(typeof(Resources.Enum.LabTestFormula))]
    public enum LabTestFormula
    {
        /// <summary>
        /// Zero means no formula is selected, and it is also the value of an empty combination.
        /// </summary>
        None = 0,
        /// <summary>
        /// Cockcroft-Gault (Assessment Only)
        /// </summary>
        Cockcroft_Gault = 1 << 0,
        /// <summary>
        /// MDRD
        /// </summary>
        MDRD = 1 << 1,
        /// <summary>
        /// MDRD175
        /// </summary>
        MDRD175 = 1 << 2,
        /// <summary>
        /// Schwartz (for Renal Dosing)
        /// </summary>
        Schwartz = 1 << 3,
        /// <summary>
        /// CKD-EPI Creat
        /// </summary>
        CKD_EPI = 1 << 4
    }
}
