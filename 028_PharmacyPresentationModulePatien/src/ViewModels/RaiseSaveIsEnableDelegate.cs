/*
 * Declares a void callback type that takes no parameters at all.
 */
namespace Pharmacy.Presentation.Module.Patient.ViewModels
{
    public delegate void RaiseSaveIsEnableDelegate();
}
