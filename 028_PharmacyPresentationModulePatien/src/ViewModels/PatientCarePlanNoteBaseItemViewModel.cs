/*
 * Abstract base for care plan note item view models. It holds the care plan given at construction
 * and a visibility flag that raises a change notification for IsVisible each time it is set.
 */
using Infrastructure.WPF.ViewModelService.Validation;
using Pharmacy.DataContract.Patient;
using Pharmacy.Presentation.Container;

namespace Pharmacy.Presentation.Module.Patient.ViewModels
{
    public abstract class PatientCarePlanNoteBaseItemViewModel : ContainerViewModel
    {
        #region Constructors and Destructors

        protected PatientCarePlanNoteBaseItemViewModel(string viewModelName, CarePlanDataContract carePlan)
            : base(viewModelName)
        {
            CarePlan = carePlan;
        }

        #endregion

        #region Properties

        private bool _isVisible;

        /// <summary>
        /// Get-only, so the plan passed to the constructor stays fixed; the constructor does not
        /// check it for null.
        /// </summary>
        public CarePlanDataContract CarePlan { get; }

        public bool IsVisible
        {
            get
            {
                return _isVisible;
            }

            set
            {
                _isVisible = value;
                // Raised on every assignment, even when the value is unchanged.
                RaisePropertyChanged(() => IsVisible);
            }
        }

        #endregion
    }
}
