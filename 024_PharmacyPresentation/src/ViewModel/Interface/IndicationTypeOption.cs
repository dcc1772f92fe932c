namespace Pharmacy.Presentation.ViewModel.Interface
{
    /// <summary>
    /// Enumeration for the indication type option.
    /// </summary>
    public enum IndicationTypeOption
    {
        /// <summary>
        /// The diagnosis
        /// </summary>
        Diagnosis,

        /// <summary>
        /// The symptom
        /// </summary>
        Symptom,

        /// <summary>
        /// The other
        /// </summary>
        Other,

        /// <summary>
        /// The assertion
        /// </summary>
        Assertion
    }
}
