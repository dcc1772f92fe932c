/*
 * Lists the outcomes a code lookup can report; Undefined comes first, so it is the default value
 * of an unset field.
 */
namespace Pharmacy.Presentation.Module.Patient.ViewModels
{
    public enum EnumCodeLookupResult
    {
        Undefined,
        UserNotFound,
        UserAccountTokenForMainAccountOnly,
        UserAccountTokenForDependentOnly,
        UserAccountTokenCorrespondsToCurrentPatient,
        UserAccountTokenAlreadyCaregiverToCurrentPatient,
        CodeIsValid
    }
}
