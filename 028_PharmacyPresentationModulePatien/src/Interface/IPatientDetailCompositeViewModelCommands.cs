/*
 * Exposes the patient detail composite's save and cancel-save commands as ICommand properties.
 */
using System.Windows.Input;

namespace Pharmacy.Presentation.Module.Patient.Interface
{
    public interface IPatientDetailCompositeViewModelCommands
    {
        ICommand CancelSavePatient { get; }
        ICommand SavePatient { get; }
    }
}
