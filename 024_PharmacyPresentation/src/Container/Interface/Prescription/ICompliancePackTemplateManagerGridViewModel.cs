/*
 * Contract for the compliance pack template manager grid, which persists an array of print
 * compliance pack parameters and exposes an editor view model, bindable rows and a current row.
 */
using Infrastructure.Interface;
using Pharmacy.DataContract.Printing;
using Pharmacy.Presentation.Extension;
using Pharmacy.Presentation.Helpers;
using Pharmacy.Presentation.ViewModelService.Persistence;
using System;
using System.ComponentModel;

namespace Pharmacy.Presentation.Container.Interface.Prescription
{
    /// <summary>
    /// Interface for the Compliance Pack Template Manager Grid ViewModel.
    /// </summary>
    public interface ICompliancePackTemplateManagerGridViewModel : IContainerViewModel, IPersistenceService<PrintCompliancePackParamDataContract[]>
    {
        ICompliancePackTemplateEditorViewModel EditorViewModel { get;  }
        ObservableConcurrentCollection<ICompliancePackTemplateManagerGridItemViewModel> BindingItems { get; set; }
        ICompliancePackTemplateManagerGridItemViewModel CurrentItem { get; set; }
        PrintCompliancePackParamDataContract[] TemplateBinding { get; }
        /// <summary>
        /// Takes the row to delete and returns a string rather than a success flag.
        /// </summary>
        string DeleteTemplate(ICompliancePackTemplateManagerGridItemViewModel item);
        /// <summary>
        /// Loading hands the template array to the callback instead of returning it.
        /// </summary>
        void LoadTemplates(Action<PrintCompliancePackParamDataContract[]> callback);
    }
}
