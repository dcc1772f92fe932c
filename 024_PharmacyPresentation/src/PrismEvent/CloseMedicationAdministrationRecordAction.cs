/*
 * Lists the actions with which a medication administration record view closes.
 */
namespace Pharmacy.Presentation.PrismEvent
{
    public enum CloseMedicationAdministrationRecordAction
    {
        Print,
        Cancel,
        SavePrintingPreference,
        DeletePrintingPreference
    }
}
