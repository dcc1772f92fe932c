using System;
using Pharmacy.Presentation.ViewModelService.Navigation;
using Pharmacy.Presentation.ViewportManager;

namespace Pharmacy.Presentation.Module.ProfessionalService.CompositeViewModels
{
    /// <summary>
    /// The members of the composite that its other pieces use and no piece holds.
    /// </summary>
    public partial class ProfessionalServiceCompositeViewModel
    {
        #region INavigationService

        public bool Loading { get; set; }

        /// <summary>
        /// Always allows navigation, so leaving this view is never blocked.
        /// </summary>
        public NavigationResult RequestNavigate(NavigationRequestType requestType, ViewParameterCollection parameterCollection)
        {
            return new NavigationResult(true, null);
        }

        public void AsyncRequestNavigate(NavigationRequestType requestType, ViewParameterCollection parameterCollection, Action<NavigationResult> navigationResultCallback)
        {
            navigationResultCallback?.Invoke(RequestNavigate(requestType, parameterCollection));
        }

        #endregion
    }
}
