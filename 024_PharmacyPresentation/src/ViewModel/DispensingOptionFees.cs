namespace Pharmacy.Presentation.ViewModel
{
    /// <summary>
    /// The different types of dispensing option fees selection
    /// </summary>
    public enum DispensingOptionFees
    {
        /// <summary>
        /// NoFee
        /// </summary>
        NoFee = 0,
        /// <summary>
        /// Rule24
        /// </summary>
        Rule24 = 1,
        /// <summary>
        /// Rule25
        /// </summary>
        Rule25 = 2,
        /// <summary>
        /// Rule25 Fee At Patient File
        /// </summary>
        Rule25FeeAtPatientFile = 3,
        /// <summary>
        /// None
        /// </summary>
        None = 4
    }
}
