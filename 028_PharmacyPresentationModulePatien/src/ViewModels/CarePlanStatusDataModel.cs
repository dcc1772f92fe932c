/*
 * Represents one selectable care plan status filter with localized text. Toggling it makes the
 * parent note list re-apply its filters.
 */
using Infrastructure.DataContract.Helper;
using Pharmacy.DataContract.Patient.Enum;
using Pharmacy.Presentation.ViewModel;
using System.Linq.Expressions;

namespace Pharmacy.Presentation.Module.Patient.ViewModels
{
    public class CarePlanStatusDataModel : BaseViewModel
    {
        private bool _isSelected;

        public PatientCarePlanNoteListViewModel ParentViewModel { get; set; }
        public CarePlanStatus Status { get; set; }
        public string LocalizedStatus => EnumHelper<CarePlanStatus>.GetLocalizedText(Status);

        public bool IsSelected
        {
            get => _isSelected;
            set
            {
                _isSelected = value;
                // The value is stored before ApplyFilters runs, so the parent filters with the new
                // selection. A model without a parent only updates itself.
                ParentViewModel?.ApplyFilters();
                RaisePropertyChanged(()=> IsSelected);
            }
        }

        public void OnLanguageChanged()
        {
            // Only notifies the view, so bindings re-read the localized text for the current
            // culture.
            RaisePropertyChanged(() => LocalizedStatus);
        }
    }
}
