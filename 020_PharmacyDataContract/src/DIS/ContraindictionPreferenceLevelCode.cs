namespace Pharmacy.DataContract.DIS
{
    /// <summary>
    /// DIS level codes; the numbers are not a severity order, since SV for minor comes before MO
    /// for moderate, so compare codes rather than values.
    /// </summary>
    public enum ContraindictionPreferenceLevelCode
    {
        /// <summary>
        /// Not defined
        /// </summary>
        None = 0,

        /// <summary>
        /// (SV) Minor
        /// </summary>
        SV = 1,

        /// <summary>
        /// (UN) Uncertain
        /// </summary>
        UN = 2,

        /// <summary>
        /// (MO) Moderate
        /// </summary>
        MO = 3,

        /// <summary>
        /// (MI) Mild
        /// </summary>
        MI = 4,

        /// <summary>
        /// (CS) Class
        /// </summary>
        CS = 5,

        /// <summary>
        /// (REFUTE) 
        /// </summary>
        REFUTE = 6,

        /// <summary>
        /// (CONTRA) Contraindicated
        /// </summary>
        CONTRA = 7,

        /// <summary>
        /// (HD) High Dose
        /// </summary>
        HD = 8,

        /// <summary>
        /// (LD) Low Dose
        /// </summary>
        LD = 9
    }
}
