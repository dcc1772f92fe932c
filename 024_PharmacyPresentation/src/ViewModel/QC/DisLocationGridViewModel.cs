using Pharmacy.DataContract.DIS;
using Pharmacy.Presentation.PrismEvent;
using Pharmacy.Presentation.ViewModel.Interface.QC;
using Pharmacy.Presentation.ViewModelService.Navigation;
using Pharmacy.Presentation.ViewportManager;

namespace Pharmacy.Presentation.ViewModel.QC
{
    /// <summary>
    /// Grid of the service locations found in the DIS; it is filled by a Navigate request
    /// carrying "AssingBinding" and raises the selected location.
    /// </summary>
    public class DisLocationGridViewModel : GridViewModelNoEditor<IDisLocationGridViewItemModel, DisServiceLocationSummaryDataContract>, IDisLocationViewModel
    {
        #region Constructor

        public DisLocationGridViewModel() : base(typeof(DisLocationGridViewModel).Name)
        {
        }

        #endregion

        #region Properties

        /// <summary>
        /// Each new selection is raised with its location, or null when cleared.
        /// </summary>
        public override IDisLocationGridViewItemModel CurrentItem
        {
            get { return base.CurrentItem; }
            set
            {
                if (base.CurrentItem == value)
                    return;
                base.CurrentItem = value;
                Raise(new DisLocationSelectionEvent(this, value != null ? GetDataContract(value) : null));
            }
        }

        #endregion

        #region Methods

        public void AssignDataContext(ref DisServiceLocationSummaryDataContract dataContract)
        {
        }

        protected override bool IsNavigationTarget(NavigationRequestType requestType, ViewParameterCollection parameterCollection)
        {
            return requestType == NavigationRequestType.Navigate && parameterCollection.ContainsKey("AssingBinding");
        }

        protected override NavigationResult OnNavigatedTo(NavigationRequestType requestType, ViewParameterCollection parameterCollection)
        {
            AssignCollection(parameterCollection["AssingBinding"] as DisServiceLocationSummaryDataContract[]);
            return new NavigationResult(true, null);
        }

        #endregion
    }
}
