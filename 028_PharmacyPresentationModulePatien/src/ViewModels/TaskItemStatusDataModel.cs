/*
 * Holds one task status option for a selectable list: the Status value, a Description whose
 * replacement notifies bindings, and a selection flag that asks ParentViewModel to refresh its
 * collection whenever it is assigned.
 */
using System.Linq.Expressions;
using Infrastructure.DataContract.Common;
using Infrastructure.DataContract.Enum;
using Pharmacy.Presentation.ViewModel;

namespace Pharmacy.Presentation.Module.Patient.ViewModels
{
    public class TaskItemStatusDataModel : BaseViewModel
    {
        public PatientTaskItemsViewModel ParentViewModel { get; set; }

        public TaskItemStatus Status { get; set; }

        private StringDataContract _description;
        public StringDataContract Description
        {
            get { return _description; }
            set
            {
                _description = value;
                RaisePropertyChanged(() => Description);
            }
        }

        private bool _isSelected;
        public bool IsSelected
        {
            get
            {
                return _isSelected;
            }
            set
            {
                _isSelected = value;
                // The refresh runs on every assignment, even when the value is unchanged. It runs
                // before the IsSelected notification, so the parent already sees the new field
                // value.
                if (ParentViewModel != null)
                    ParentViewModel.RefreshCollection();

                RaisePropertyChanged(() => IsSelected);
            }
        }

        /// <summary>
        /// Raises Description without replacing it, so that bound views re-read the description
        /// text after a language change.
        /// </summary>
        public void OnLanguageChanged()
        {
            RaisePropertyChanged(() => Description);
        }
    }
}
