/*
 * Lets a view model request keyboard focus.
 */
namespace Pharmacy.Presentation.Module.Patient.Interface
{
    public interface IFocusHandler
    {
        void SetFocus();
    }
}
