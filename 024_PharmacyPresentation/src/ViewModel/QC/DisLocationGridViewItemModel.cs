/*
 * Shows one DIS service location summary as a row in a grid, with read-only properties for name,
 * address, city, a formatted postal code and facility id. Navigate requests that carry a location
 * contract, and SetCurrentModel, both go through SetCurrentDisServiceLocation. That method swaps
 * the wrapped contract while the row is marked loading and inactive, then raises change
 * notifications for each displayed property. Refresh requests are accepted with any parameters,
 * and Focus changes nothing.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Text.RegularExpressions;
using Infrastructure.Common.Collection;
using Pharmacy.DataContract.DIS;
using Pharmacy.Presentation.ViewModel.Interface.QC;
using Pharmacy.Presentation.ViewModelService.Navigation;

namespace Pharmacy.Presentation.ViewModel.QC
{
    public class DisLocationGridViewItemModel: GridViewItemModel<DisServiceLocationSummaryDataContract>, IDisLocationGridViewItemModel
    {
        #region Constructor

        public DisLocationGridViewItemModel() : base(typeof(DisLocationGridViewItemModel).Name)
        {
        }

        #endregion

        #region Override Methode

        public override void AssignDataContext(ref DisServiceLocationSummaryDataContract dataContract)
        {
            // Hands the wrapped contract back through the ref parameter instead of copying values
            // into the caller's object.
            dataContract = Binding;
        }

        #endregion

        #region Properties
        public string LocationName
        {
            get { return Binding.Name; }
        }

        public string Address
        {
            get { return Binding.Address; }
        }

        public string City
        {
            get { return Binding.City; }

        }

        public string PostalCode
        {
            // Puts a space between the first two runs of three word characters; for example
            // "H2X1Y4" becomes "H2X 1Y4", while an already spaced "H2X 1Y4" has no match and stays
            // the same.
            get { return Regex.Replace(Binding.PostalCode, @"(\w{3})(\w{3})", "$1 $2"); }
        }

        public string NIU
        {
            get { return Binding.FacilityId; }
        }

        #endregion

        #region Navigation

        protected override bool IsNavigationTarget(NavigationRequestType requestType, ViewportManager.ViewParameterCollection parameterCollection)
        {
            switch (requestType)
            {
                case NavigationRequestType.Navigate:
                    // Navigate is accepted only when a location contract is present, because
                    // OnNavigatedTo reads it with Item.
                    return parameterCollection.Contains<DisServiceLocationSummaryDataContract>();

                case NavigationRequestType.Refresh:
                    // Refresh is accepted for any non-empty parameter collection.
                    return parameterCollection.Any();

                default:
                    return false;
            }
        }

        public override void RefreshDataModel()
        {
            // Every bound property must be listed here to update on the view when a new contract
            // is bound.
            RaisePropertyChanged(() => LocationName);
            RaisePropertyChanged(() => Address);
            RaisePropertyChanged(() => City);
            RaisePropertyChanged(() => PostalCode);
            RaisePropertyChanged(() => NIU);
        }

        protected override NavigationResult OnNavigatedTo(NavigationRequestType requestType, ViewportManager.ViewParameterCollection parameterCollection)
        {
            // Focus and any unlisted request type return false.
            var returnValue = false;

            switch (requestType)
            {
                case NavigationRequestType.Navigate:
                    SetCurrentDisServiceLocation(parameterCollection.Item<DisServiceLocationSummaryDataContract>());
                    returnValue = true;
                    break;

                case NavigationRequestType.Refresh:
                    returnValue = true;
                    break;

                case NavigationRequestType.Focus:
                    break;
            }

            return new NavigationResult(returnValue, null);
        }

        public void SetCurrentDisServiceLocation(DisServiceLocationSummaryDataContract disServiceLocationSummaryDataContract)
        {
            // The row is inactive and loading while Binding is replaced, and dirty flags are
            // cleared first, so the new contract starts without changes carried over.
            Active = false;
            Loading = true;

            ClearDirtyFlags();

            Binding = disServiceLocationSummaryDataContract;

            RefreshDataModel();

            Active = true;
            Loading = false;
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Empty override: these rows are never marked dirty.
        /// </summary>
        public override void SetDirtyRow()
        {
        }

        public override void SetCurrentModel(DisServiceLocationSummaryDataContract model)
        {
            SetCurrentDisServiceLocation(model);
        }

        #endregion
    }
}
