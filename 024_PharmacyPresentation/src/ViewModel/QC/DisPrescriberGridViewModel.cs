using Pharmacy.DataContract.DIS;
using Pharmacy.Presentation.ViewModel.Interface.QC;
using Pharmacy.Presentation.ViewModelService.Navigation;
using Pharmacy.Presentation.ViewportManager;

namespace Pharmacy.Presentation.ViewModel.QC
{
    /// <summary>
    /// Grid of the health professionals found in the DIS; it is filled by a Navigate request
    /// carrying "AssingBinding" and raises the selected professional.
    /// </summary>
    public class DisPrescriberGridViewModel : GridViewModelNoEditor<IDisPrescriberGridViewItemModel, DisHealthProviderDetailDataContract>, IDisPrescriberGridViewModel
    {
        #region Constructor

        public DisPrescriberGridViewModel() : base(typeof(DisPrescriberGridViewModel).Name)
        {
        }

        #endregion

        #region Properties

        /// <summary>
        /// Each new selection is raised with its health professional, or null when cleared.
        /// </summary>
        public override IDisPrescriberGridViewItemModel CurrentItem
        {
            get { return base.CurrentItem; }
            set
            {
                if (base.CurrentItem == value)
                    return;
                base.CurrentItem = value;
                Raise(new DisPrescriberGridViewModelSelectionEvent(this, value != null ? GetDataContract(value) : null));
            }
        }

        #endregion

        #region Methods

        public void AssignDataContext(ref DisHealthProviderDetailDataContract dataContract)
        {
        }

        protected override bool IsNavigationTarget(NavigationRequestType requestType, ViewParameterCollection parameterCollection)
        {
            return requestType == NavigationRequestType.Navigate && parameterCollection.ContainsKey("AssingBinding");
        }

        protected override NavigationResult OnNavigatedTo(NavigationRequestType requestType, ViewParameterCollection parameterCollection)
        {
            AssignCollection(parameterCollection["AssingBinding"] as DisHealthProviderDetailDataContract[]);
            return new NavigationResult(true, null);
        }

        #endregion
    }
}
