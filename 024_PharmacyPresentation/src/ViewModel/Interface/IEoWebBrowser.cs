/*
 * Exposes an EO.Wpf WebControl and runs script text, returning the result as an object.
 */
using EO.Wpf;

namespace Pharmacy.Presentation.ViewModel.Interface
{
    public interface IEoWebBrowser
    {
        WebControl WebControl { get; }
        object EvalScript(string scriptToRun);
    }

}
