/*
 * Choices of enabled medication administration record options, from EmptyOnly through
 * MarChartEditor.
 */
namespace Pharmacy.Presentation.PrismEvent
{
    public enum EnabledOptionMedicationAdministrationRecord
    {
        EmptyOnly,
        EmptyAndPersonnalInfo,
        All,
        MarChartEditor
    }
}
