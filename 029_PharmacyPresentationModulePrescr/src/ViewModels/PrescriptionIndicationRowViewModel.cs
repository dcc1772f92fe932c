/*
 * Shared tri-state enums whose first member, None, is also their default value, plus a delegate
 * type that takes an indication view model as its source.
 */
namespace Pharmacy.Presentation.Module.Prescription.ViewModels
{
    public enum BoolEnum
    {
        None,
        True,
        False
    };

    public enum IncludeExcludeEnum
    {
        None,
        Include,
        Exclude
    };

    public enum CurrentSelectionOption
    {
        None,
        KeepCurrentSelection,
        RunPreSelectionAgain
    }

    public delegate void PrescriptionIndicationRowViewModelEvent(PrescriptionIndicationViewModel source);
}
