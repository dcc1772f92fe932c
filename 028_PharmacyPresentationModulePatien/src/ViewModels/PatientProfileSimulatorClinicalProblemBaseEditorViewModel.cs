/*
 * Provides shared state for clinical problem editors of any clinical information item type. This
 * state is an allergen collection and a condition collection, both created empty at construction,
 * plus a token search provider, a list of invalid strings, an active date, a reaction description
 * and an end date. Setters that raise change notification let bound views update, and
 * ReactionDescription also asks the save command to check again whether it can run.
 */
using System;

using Infrastructure.Common;
using Infrastructure.WPF.TokenizedTextBox.Implementation;
using Infrastructure.WPF.ViewModelService.Validation;
using Unity;

using Pharmacy.DataContract.Patient;
using Pharmacy.Presentation.Container.Interface.Note;
using Pharmacy.Presentation.Controller;

namespace Pharmacy.Presentation.Module.Patient.ViewModels
{
    public abstract class PatientProfileSimulatorClinicalProblemBaseEditorViewModel<TDataContract>
        : PatientClinicalInformationBaseEditorViewModel<TDataContract, INoteGridViewModel>
        where TDataContract : ClinicalInformationItemDataContract, new()
    {
        #region Properties

        public Pharmacy.Presentation.Helpers.ObservableConcurrentCollection<object> AllergensList { get; set; }

        public Pharmacy.Presentation.Helpers.ObservableConcurrentCollection<object> ConditionsList { get; set; }

        private ITokenSearchProvider _searchprovider;

        public ITokenSearchProvider SearchProvider
        {
            get { return _searchprovider; }
            set
            {
                _searchprovider = value;
                RaisePropertyChanged(() => SearchProvider);
            }
        }

        public string[] ListOfInvalidString { get { return _listOfInvalidString == null ? null : _listOfInvalidString; } set { _listOfInvalidString = value; RaisePropertyChanged(() => ListOfInvalidString); } }

        private string[] _listOfInvalidString;

        #endregion

        /// <summary>
        /// Instantiates a new instance of <see cref="PatientProfileSimulatorClinicalProblemBaseEditorViewModel{TDataContract}"/>.
        /// </summary>
        protected PatientProfileSimulatorClinicalProblemBaseEditorViewModel(string viewModelName, Func<IPatientClinicalInformationController> controller)
            : base(viewModelName, controller)
        {
            // Both lists exist from construction on, so bindings see null only if a caller
            // replaces them.
            AllergensList = new Pharmacy.Presentation.Helpers.ObservableConcurrentCollection<object>();
            ConditionsList = new Pharmacy.Presentation.Helpers.ObservableConcurrentCollection<object>();
        }

        #region Overrides of PatientClinicalInformationBaseEditorViewModel<TDataContract,INoteGridViewModel>

        private DateTime _activeDate;
        public virtual DateTime ActiveDate
        {
            // An unset date (MinValue, the DateTime default) reads as the current UTC time from
            // DateTimeContext, so repeated reads before any set can return different values; once
            // a date is set, the stored value is returned.
            get { return _activeDate != DateTime.MinValue ? _activeDate : DateTimeContext.UtcNow; }
            set { _activeDate = value; RaisePropertyChanged(() => ActiveDate); }
        }

        private string _reactionDescription;
        public string ReactionDescription
        {
            get { return _reactionDescription; }
            set
            {
                _reactionDescription = value;
                RaisePropertyChanged(() => ReactionDescription);
                // Editing the description can change whether saving is allowed, so the command's
                // enabled state is refreshed on each set.
                SaveCommand.RaiseCanExecuteChanged();
            }
        }

        public DateTime? EndDate { get; set; }
        #endregion
    }
}
