using System;

namespace Pharmacy.DataContract.Prescription.Enum
{
    /// <summary>
    /// DataType defining special flag availables in a prescription
    /// </summary>
    [Flags]
    public enum SpecialFlag : short
    {
        /// <summary>
        /// Both initial therapy flags may be set together, giving 3.
        /// </summary>
        None = 0,
        InitialTherapy1 = 1,
        InitialTherapy2 = 2
    }
}
