using Microsoft.Practices.Prism.Commands;
using Pharmacy.Presentation.ViewportManager;

namespace Pharmacy.Presentation.Module.Patient.CompositeViewModels
{
    /// <summary>
    /// Ribbon button of the lab tests view, as ShellLabTestView binds it.
    /// </summary>
    public interface IShellLabTestViewModel
    {
        DelegateCommand ShowLabTestsCommand { get; }
        bool IsChecked { get; set; }
        ViewportIdType CurrentState { get; set; }
        bool IsVisible { get; }
        bool HasIndicator { get; set; }
    }
}
