using Infrastructure.WPF.ViewModelService;
using Pharmacy.Presentation.Container.Interface;
using Pharmacy.Presentation.ViewModelService.Navigation;

namespace Pharmacy.Presentation.ViewModel.Interface
{
    /// <summary>
    /// Interface that defines the IGroupBatchModifyParametersViewModel.
    /// </summary>
    public interface IGroupBatchModifyParametersViewModel : IContainerViewModel, ILanguageAware, INavigationService
    {
        /// <summary>
        /// Set the GroupBatchModifyParametersViewModel data.
        /// </summary>
        /// <param name="parameterBinding">Parameter binding info.</param>
        void SetGroupBatchModifyParametersData(object parameterBinding);
    }
}
