/*
 * Wraps the most recent note of one care plan as a group row, exposing the plan's name, alert flag
 * and status plus the note's creation date. It also keeps expansion and child-selection flags for
 * the view. AddCarePlanNoteCommand changes nothing here; it publishes a CreateCarePlanNoteEvent
 * carrying this row's care plan for whatever subscriber handles note creation. OnLanguageChange
 * re-raises LocalizedStatus so the status text follows the active culture.
 */
using System;
using System.Globalization;
using Infrastructure.Common.Extension;
using Infrastructure.DataContract.Helper;
using Microsoft.Practices.Prism.Commands;
using Pharmacy.DataContract.Patient;
using Pharmacy.DataContract.Patient.Enum;
using Pharmacy.Presentation.Module.Patient.PrismEvents;

namespace Pharmacy.Presentation.Module.Patient.ViewModels
{
    public class PatientCarePlanNoteGroupItemViewModel : PatientCarePlanNoteBaseItemViewModel
    {
        private bool _isExpanded;
        private bool _hasSelectedChild;
        /// <summary>
        /// mostRecentNote must not be null, because its CarePlan is read for the base call before
        /// the body runs; since MostRecentNote is only assigned here, the null checks below never
        /// trip for an instance built this way.
        /// </summary>
        public PatientCarePlanNoteGroupItemViewModel(CarePlanNoteDataContract mostRecentNote)
            : base(typeof(PatientCarePlanNoteGroupItemViewModel).Name, mostRecentNote.CarePlan)
        {
            MostRecentNote = mostRecentNote;

            AddCarePlanNoteCommand = new DelegateCommand(AddCarePlanNoteExecute);
        }

        #region Properties

        public CarePlanNoteDataContract MostRecentNote { get; }

        public string CarePlanName => CarePlan?.Name;

        public bool IsAlert => CarePlan != null && CarePlan.IsAlert;

        /// <summary>
        /// A row without a care plan reports CarePlanStatus.Unknown instead of throwing.
        /// </summary>
        public CarePlanStatus Status => CarePlan?.Status ?? CarePlanStatus.Unknown;

        /// <summary>
        /// Computed on each read, so it follows the current culture only when a PropertyChanged for
        /// it makes the view read it again.
        /// </summary>
        public string LocalizedStatus => EnumHelper<CarePlanStatus>.GetLocalizedText(Status, null);

        /// <summary>
        /// Empty when the note is deleted (Deleted has a value); otherwise the creation date is
        /// formatted in the active culture and local time zone, without a zone suffix.
        /// </summary>
        public string MostRecentNoteCreationDate => MostRecentNote != null && !MostRecentNote.Deleted.HasValue
                                                        ? MostRecentNote.CreationDate.GetLocalizedDateTime(new CultureInfo(ViewModelFactory.ApplicationContext.ActiveCultureName), TimeZoneInfo.Local, showTimeZone: false)
                                                        : string.Empty;

        public bool IsMostRecentNoteDeleted => MostRecentNote != null && MostRecentNote.Deleted.HasValue;

        public bool IsExpanded
        {
            get { return _isExpanded; }
            set
            {
                // Equal values return early so the view gets no redundant change notification.
                if (value == _isExpanded)
                {
                    return;
                }

                _isExpanded = value;
                RaisePropertyChanged(() => IsExpanded);
            }
        }

        public DelegateCommand AddCarePlanNoteCommand { get; }

        #endregion

        #region Methods

        private void AddCarePlanNoteExecute()
        {
            EventManager.Publish(new CreateCarePlanNoteEvent
                                     {
                                         CarePlan = CarePlan
                                     });
        }

        public override void OnLanguageChange(CultureInfo culture)
        {
            base.OnLanguageChange(culture);

            // LocalizedStatus has no backing field, so it must be announced explicitly after a
            // culture switch or the view keeps the old language.
            RaisePropertyChanged(() => LocalizedStatus);
        }

        public bool HasSelectedChild
        {
            get => _hasSelectedChild;
            set
            {
                // Unlike IsExpanded there is no equality check, so every assignment raises a
                // notification even when the value is unchanged.
                _hasSelectedChild = value;
                RaisePropertyChanged(() => HasSelectedChild);
            }
        }
        #endregion
    }
}
