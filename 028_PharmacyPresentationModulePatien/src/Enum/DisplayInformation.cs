/*
 * Selects which of two kinds of information to display.
 */
namespace Pharmacy.Presentation.Module.Patient.Enum
{
    public enum DisplayInformation
    {
        /// <summary>
        /// Values are set explicitly to 0 and 1.
        /// </summary>
        SecondaryPhnInformation = 0,
        DifferencesInformation = 1
    }
}
