namespace Pharmacy.DataContract.Prescription.Enum
{
    public enum RxAuthoritativeSource
    {
        /// <summary>
        /// Paper is 0 and the default.
        /// </summary>
        Paper,
        Electronic,
        Rls,
        Pharmacy,
        /// <summary>
        /// The patient's record in the registry (a registered patient with a PHN).
        /// </summary>
        Pat = 4
    }
}
