/*
 * Wraps one pre-authorized refill contract for display as a row in the refill list. The
 * constructor builds a child view model for each detail entry. The text properties are recomputed
 * from the contract on every read, some using the application context's active culture or active
 * patient. IsVisible is set by the parent list's filtering and IsExpanded by the UI. A language
 * change re-raises the culture-dependent texts so bindings read them again.
 */
#region

using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Infrastructure.DataContract.Helper;
using Microsoft.Practices.Prism.Commands;
using Pharmacy.DataContract.Patient;
using Pharmacy.DataContract.Patient.Enum;
using Pharmacy.Presentation.Container;
using Pharmacy.Presentation.Helpers;

#endregion

namespace Pharmacy.Presentation.ViewModel
{
    public class PreAuthorizedRefillListItemViewModel : ContainerViewModel
    {
        #region Constructor

        public PreAuthorizedRefillListItemViewModel(PreAuthorizedRefillDataContract preAuthorizedRefill) : base(
            typeof(PreAuthorizedRefillListItemViewModel).Name)
        {
            PreAuthorizedRefill = preAuthorizedRefill;

            // The collection is created before the null checks, so a null contract or one with a
            // null or empty detail list still yields an empty, non-null ItemDetails.
            ItemDetails = new ObservableConcurrentCollection<PreAuthorizedRefillListItemDetailViewModel>();
            if (preAuthorizedRefill != null)
                if (preAuthorizedRefill.PreAuthorizedRefillDetails != null &&
                    preAuthorizedRefill.PreAuthorizedRefillDetails.Any())
                    ItemDetails.AddRange(
                        preAuthorizedRefill.PreAuthorizedRefillDetails.Select(i =>
                            new PreAuthorizedRefillListItemDetailViewModel(i)));
        }

        /// <summary>
        /// The getters recompute their text from the contract on each read, so raising these
        /// notifications is enough for bindings to pick up the new culture.
        /// </summary>
        public override void OnLanguageChange(CultureInfo culture)
        {
            base.OnLanguageChange(culture);

            RaisePropertyChanged(() => RecurrenceDescription);
            RaisePropertyChanged(() => NextServiceDescription);
            RaisePropertyChanged(() => LocalizedDeliveryRouteType);
            RaisePropertyChanged(() => LocalizedStatus);
        }
        #endregion

        #region Data properties

        public PreAuthorizedRefillDataContract PreAuthorizedRefill { get; }

        #endregion

        #region UI properties

        private bool _isVisible;

        public bool IsVisible
        {
            get => _isVisible;
            // Set by the parent list's ApplyFilters for every item on each filter pass; the
            // notification is raised even when the value does not change.
            set
            {
                _isVisible = value;
                RaisePropertyChanged(() => IsVisible);
            }
        }

        public PreAuthorizedRefillStatus Status => PreAuthorizedRefill.Status;

        public string LocalizedStatus => PreAuthorizedRefill.Status.GetLocalizedText();

        public string RecurrenceDescription => PreAuthorizedRefill.RecurrenceDescription();

        public string RecurrenceCompleteDescription => PreAuthorizedRefill.RecurrenceCompleteDescription(ViewModelFactory.ApplicationContext.ActiveCultureName);

        /// <summary>
        /// The route type is computed from the contract together with the application context's
        /// active patient, then localized.
        /// </summary>
        public string LocalizedDeliveryRouteType => PreAuthorizedRefill.ComputedDeliveryRouteType(ViewModelFactory.ApplicationContext.ActivePatient).GetLocalizedText();

        public string NextServiceDescription => PreAuthorizedRefill.NextServiceDescription(ViewModelFactory.ApplicationContext.ActiveCultureName);

        public string Comment => PreAuthorizedRefill.Comment;

        #endregion

        #region Expand/Collapse

        private bool _isExpanded;

        public bool IsExpanded
        {
            get => _isExpanded;
            set
            {
                // Unlike IsVisible, assigning the current value again raises no notification.
                if (value == _isExpanded)
                    return;

                _isExpanded = value;
                RaisePropertyChanged(() => IsExpanded);
            }
        }

        private ObservableConcurrentCollection<PreAuthorizedRefillListItemDetailViewModel> _itemDetails;

        public ObservableConcurrentCollection<PreAuthorizedRefillListItemDetailViewModel> ItemDetails
        {
            get => _itemDetails;
            set
            {
                _itemDetails = value;
                RaisePropertyChanged(() => ItemDetails);
            }
        }

        #endregion
    }
}
