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
        Pharmacy
    }
}
