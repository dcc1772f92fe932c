/*
 * Represents one entry in the refill list's status filter, pairing a status with a selection flag
 * and a localized label; changing the selection makes the parent list re-filter its items.
 */
using Infrastructure.DataContract.Helper;
using Microsoft.Practices.Prism.ViewModel;
using Pharmacy.DataContract.Patient.Enum;

namespace Pharmacy.Presentation.ViewModel
{
    public class PreAuthorizedRefillStatusDataModel : NotificationObject
    {
        #region Properties

        public PreAuthorizedRefillListViewModel ParentViewModel { get; set; }

        public PreAuthorizedRefillStatus Status { get; set; }

        public string LocalizedStatus => EnumHelper<PreAuthorizedRefillStatus>.GetLocalizedText(Status, null);

        private bool _isSelected;

        public bool IsSelected
        {
            get { return _isSelected; }
            set
            {
                // ApplyFilters runs before the notification, on every assignment including
                // same-value ones, so resetting all statuses re-filters the list once per status.
                _isSelected = value;

                if (this.ParentViewModel != null)
                    this.ParentViewModel.ApplyFilters();

                this.RaisePropertyChanged(() => this.IsSelected);
            }
        }
        #endregion Properties

        #region OnLanguageChanged
        public void OnLanguageChanged()
        {
            // Called by the parent on a language change; the getter recomputes the label, so
            // raising the notification is enough.
            RaisePropertyChanged(() => LocalizedStatus);
        }
        #endregion OnLanguageChanged
    }
}
