/*
 * Represents one linked pharmacy as a checkable list row, copying its member id, name and address
 * from a search result and raising property-change notifications for the view. Every setter
 * returns early when the value is unchanged, so notifications fire only on real changes. Changing
 * IsChecked also publishes a LinkedPharmacyCheckedEvent through EventManager, so other parts of
 * the module can react when the selection changes.
 */
using Pharmacy.DataContract.USS;
using Pharmacy.Presentation.Composite;
using Pharmacy.Presentation.Module.Patient.PrismEvents;
using System.Linq.Expressions;

namespace Pharmacy.Presentation.Module.Patient.ViewModels
{
    public class LinkedPharmacyListItemViewModel : CompositeViewModel
    {
        /// <summary>
        /// Assigning IsChecked here goes through its setter. With isChecked true, the field changes
        /// from its default false, so a LinkedPharmacyCheckedEvent is published during
        /// construction. With false, the setter returns early and nothing is published.
        /// EstablishmentActive starts as true.
        /// </summary>
        public LinkedPharmacyListItemViewModel(LinkedMembersSearchResultDataContract pharmacy, bool isChecked) 
        {
            MemberId = pharmacy.MemberId;
            PharmacyName = pharmacy.Name;
            PharmacyAddress = pharmacy.Address;
            IsChecked = isChecked;
            EstablishmentActive = true;
        }

        private bool _isChecked;
        public bool IsChecked
        {
            get { return _isChecked; }
            set
            {
                if (_isChecked == value) return;
                _isChecked = value;
                RaisePropertyChanged(() => IsChecked);

                // Published after the property-change notification, and only when the value really
                // changed. The event carries no data, so a subscriber has to read the items'
                // IsChecked values itself.
                EventManager.Publish(new LinkedPharmacyCheckedEvent());
            }
        }

        private string _memberId;
        public string MemberId
        {
            get { return _memberId; }
            set
            {
                if (_memberId == value) return;
                _memberId = value;
                RaisePropertyChanged(() => MemberId);
            }
        }

        private string _pharmacyName;
        public string PharmacyName
        {
            get { return _pharmacyName; }
            set
            {
                if (_pharmacyName == value) return;
                _pharmacyName = value;
                RaisePropertyChanged(() => PharmacyName);
            }
        }

        private string _pharmacyAddress;
        public string PharmacyAddress
        {
            get { return _pharmacyAddress; }
            set
            {
                if (_pharmacyAddress == value) return;
                _pharmacyAddress = value;
                RaisePropertyChanged(() => PharmacyAddress);
            }
        }

        private bool _pharmacyHasTimeout;
        public bool PharmacyHasTimeout
        {
            get { return _pharmacyHasTimeout; }
            set
            {
                if (_pharmacyHasTimeout == value) return;
                _pharmacyHasTimeout = value;
                RaisePropertyChanged(() => PharmacyHasTimeout);
            }
        }

        private bool _establishmentActive;
        public bool EstablishmentActive
        {
            get { return _establishmentActive; }
            set
            {
                if (_establishmentActive == value) return;
                _establishmentActive = value;
                RaisePropertyChanged(() => EstablishmentActive);
            }
        }
    }
}
