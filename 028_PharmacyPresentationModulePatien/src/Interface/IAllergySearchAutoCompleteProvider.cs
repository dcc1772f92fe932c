using Infrastructure.WPF.TokenizedTextBox.Implementation;

namespace Pharmacy.Presentation.Module.Patient.Interface
{
    /// <summary>
    /// Token search provider of the patient's allergy and intolerance field.
    /// </summary>
    public interface IAllergySearchAutoCompleteProvider : ITokenSearchProvider
    {
    }
}
