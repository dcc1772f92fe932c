/*
 * Holds one compliance-pack template as a row of the manager grid: Binding keeps the
 * printing-preference contract, and TemplateName and TemplateType read from it on demand. Binding
 * is set either by a Navigate request that carries a contract or by SetCurrentModel, and both
 * paths call RefreshDataModel so the bound view re-reads the two computed properties.
 */
using Infrastructure.Common;
using Infrastructure.Common.Collection;
using Infrastructure.DataContract.Helper;
using Infrastructure.WPF.ViewModelService.Validation;
using Pharmacy.DataContract.Printing;
using Pharmacy.Presentation.Container.Interface.Prescription;
using Pharmacy.Presentation.Helpers;
using Pharmacy.Presentation.ViewModelService.Navigation;
using Pharmacy.Presentation.ViewportManager;

namespace Pharmacy.Presentation.ViewModel
{
    public class CompliancePackTemplateManagerGridItemViewModel : GridViewItemModel<PrintCompliancePackParamDataContract>, ICompliancePackTemplateManagerGridItemViewModel
    {
        public CompliancePackTemplateManagerGridItemViewModel():base(typeof(CompliancePackTemplateManagerGridItemViewModel).Name)
        {
        }

        /// <summary>
        /// Hands the caller this row's current contract through the ref parameter and replaces
        /// whatever it held before.
        /// </summary>
        public override void AssignDataContext(ref PrintCompliancePackParamDataContract dataContract)
        {
            dataContract = Binding;
        }

        public string TemplateName
        {
            // Both display properties return an empty string while Binding is null.
            get { return Binding == null ? string.Empty : Binding.PrintingPreferenceName; }
        }

        public string TemplateType
        {
            // The document type enum is shown as localized text, not as its raw name.
            get { return Binding == null ? string.Empty : EnumHelper.GetLocalizedText(Binding.DocumentType); }
        }

        /// <summary>
        /// These properties have no backing fields, so the change notices are the only way the view
        /// learns that Binding was replaced.
        /// </summary>
        public override void RefreshDataModel()
        {
            RaisePropertyChanged(() => TemplateName);
            RaisePropertyChanged(() => TemplateType);
        }

        /// <summary>
        /// The row claims only Navigate requests whose parameters include a compliance-pack
        /// contract.
        /// </summary>
        protected override bool IsNavigationTarget(NavigationRequestType requestType, ViewParameterCollection parameterCollection)
        {
            return requestType == NavigationRequestType.Navigate && parameterCollection.Count > 0 && (parameterCollection.Contains<PrintCompliancePackParamDataContract>() || parameterCollection.Contains<PrintCompliancePackParamDataContract>());
        }

        protected override NavigationResult OnNavigatedTo(NavigationRequestType requestType, ViewParameterCollection parameterCollection)
        {
            var navigationSucceeded = false;

            // Any Navigate request counts as success, even without a contract, in which case
            // Binding is left as it was. Every other request type reports failure.
            if (requestType == NavigationRequestType.Navigate)
            {
                if (parameterCollection.Contains<PrintCompliancePackParamDataContract>())
                {
                    Binding = parameterCollection.Item<PrintCompliancePackParamDataContract>();
                    RefreshDataModel();
                }
                navigationSucceeded = true;
            }

            return new NavigationResult(navigationSucceeded);
        }

        public override void SetDirtyRow()
        {
        }

        /// <summary>
        /// Dirty flags are cleared and the row is marked inactive and loading while Binding is
        /// swapped. Active and Loading are restored only after the refresh.
        /// </summary>
        public override void SetCurrentModel(PrintCompliancePackParamDataContract model)
        {
            Active = false;
            Loading = true;

            ClearDirtyFlags();

            Binding = model;
            RefreshDataModel();

            Active = true;
            Loading = false;
        }

    }
}
