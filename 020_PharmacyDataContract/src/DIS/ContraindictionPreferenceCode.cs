namespace Pharmacy.DataContract.DIS
{
    /// <summary>
    /// Defines the InteractonAlert type used when searching for it in DIS.
    /// </summary>
    public enum ContraindictionPreferenceCode
    {
        /// <summary>
        /// Not defined
        /// </summary>
        None = 0,

        /// <summary>
        /// Defines an Allergy Interacton Alert (AL).
        /// </summary>
        AL = 1,

        /// <summary>
        /// Defines an Intolerance Interacton Alert (IN).
        /// </summary>
        IN = 2,

        /// <summary>
        /// Defines an Drug to Drug Interacton Alert (DDI).
        /// </summary>
        DDI = 3,

        /// <summary>
        /// Defines an High/Low Dosage Alert (DOSE).
        /// </summary>
        DOSE = 4
    }
}
