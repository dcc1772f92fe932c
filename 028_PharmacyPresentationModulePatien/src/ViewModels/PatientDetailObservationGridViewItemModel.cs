/*
 * Wraps one patient observation record (Binding) as a grid row, exposing localized type and unit
 * text, date, a formatted value, the source system and the note. Setting Note or ShowNote raises
 * change notifications and, when a parent observation view model is assigned, asks it to refresh
 * its grid. The row's record is swapped through SetCurrentModel or SetCurrentObservation, which
 * clear dirty flags and toggle Active and Loading around the swap; navigation into the item throws
 * instead. A language change re-raises Type and Unit so their localized text is read again.
 */
using System.ComponentModel;
using Infrastructure.Common.Exception;
using Infrastructure.DataContract.Helper;
using Infrastructure.WPF;
using Infrastructure.WPF.ViewModelService.Event;
using Pharmacy.Presentation.Converter;
using Pharmacy.Presentation.ViewModel;
using Pharmacy.Presentation.ViewModelService;
using Pharmacy.Presentation.ViewModelService.Navigation;
using Pharmacy.Presentation.ViewModelService.Persistence;
using System;
using System.Globalization;
using System.Linq.Expressions;
using System.Windows.Threading;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.ViewModel;
using Pharmacy.DataContract.Note;
using Pharmacy.DataContract.Patient;
using Pharmacy.DataContract.Patient.Enum;
using Observation = Pharmacy.DataContract.Patient.ObservationDataContract;

namespace Pharmacy.Presentation.Module.Patient.ViewModels
{
    [TypeConverter(typeof(ViewModelService.Converter.ViewModelConverter<PatientDetailObservationGridViewItemModel, Container.Interface.Patient.IPatientDetailObservationGridViewItemModel>))]
    public class PatientDetailObservationGridViewItemModel : GridViewItemModel<Observation>, Container.Interface.Patient.IPatientDetailObservationGridViewItemModel
    {
        #region Private variables

        /// <summary>
        /// Held only by this item, not on the bound observation, and SetCurrentObservation does not
        /// reset it, so its value survives a change of Binding.
        /// </summary>
        private bool _showNote;

        #endregion Private variables

        public PatientDetailObservationGridViewItemModel()
            : base(typeof(PatientDetailObservationGridViewItemModel).Name)
        {
        }

        public void Load()
        {
        }

        #region Public properties

        /// <summary>
        /// Optional parent; both setters below check it for null before calling RefreshGrid, so the
        /// item also works unattached.
        /// </summary>
        public Container.Interface.Patient.IPatientDetailObservationViewModel PatientDetailObservationViewModel { get; set; }

        #endregion Public properties

        #region Override IViewModel - used in GridViewItemModel

        public override void RefreshDataModel()
        {
        }

        /// <summary>
        /// Handles the application language change
        /// </summary>
        /// <param name="culture">Selected culture</param>
        public override void OnLanguageChange(CultureInfo culture)
        {
            // Base handling runs first, then only the two language-dependent texts are re-raised;
            // Date, Value and Note do not depend on the culture.
            base.OnLanguageChange(culture);

            // Update all bound properties, that are using the current language
            RaisePropertyChanged(() => Type);
            RaisePropertyChanged(() => Unit);
        }

        /// <summary>
        /// Sets all properties of the container proxy dirty
        /// </summary>
        public override void SetDirtyRow()
        {
            // Each property is flagged dirty and then raised so bindings re-read it; ShowNote is
            // included although its value lives on this item rather than on Binding.
            HandleDirtyFlag(PropertySupport.ExtractPropertyName(() => Type));
            RaisePropertyChanged(() => Type);

            HandleDirtyFlag(PropertySupport.ExtractPropertyName(() => Unit));
            RaisePropertyChanged(() => Unit);

            HandleDirtyFlag(PropertySupport.ExtractPropertyName(() => Date));
            RaisePropertyChanged(() => Date);

            HandleDirtyFlag(PropertySupport.ExtractPropertyName(() => Value));
            RaisePropertyChanged(() => Value);

            HandleDirtyFlag(PropertySupport.ExtractPropertyName(() => Note));
            RaisePropertyChanged(() => Note);

            HandleDirtyFlag(PropertySupport.ExtractPropertyName(() => ShowNote));
            RaisePropertyChanged(() => ShowNote);
        }

        #endregion Override IViewModel - used in GridViewItemModel

        public virtual string Type => Binding.Type.GetLocalizedText();

        public virtual string Unit => ObservationUnitConverter.GetLocalizeText(Binding.Unit);

        public virtual DateTime Date => Binding.ActiveDate;

        /// <summary>
        /// Blood pressure is stored as two numbers, so systolic 120 and diastolic 80 give "120 /
        /// 80"; every other type shows the stored Value string unchanged.
        /// </summary>
        public virtual string Value => Binding.Type is ObservationType.BloodPressure
            ? string.Format("{0} / {1}", Binding.Systolic, Binding.Diastolic)
            : Binding.Value;

        public InformationSystem System => Binding.System;

        public string SystemName => EnumHelper<InformationSystem>.GetLocalizedText(System, null);

        /// <summary>
        /// Only the DIS system gets a label; any other system yields an empty string.
        /// </summary>
        public string EhrSystemLabel => System is InformationSystem.DIS ? EnumHelper<InformationSystem>.GetLocalizedText(InformationSystem.DIS, null) : string.Empty;

        /// <summary>
        /// Observation note.
        /// </summary>
        public virtual NoteDataContract Note
        {
            get { return Binding.Note; }
            [NotifyWhenDirty]
            set
            {
                // Unlike ShowNote there is no equality check, so every assignment, even of the
                // same note, notifies and refreshes the parent grid.
                Binding.Note = value;
                RaisePropertyChanged(() => Note);
                // HasNote is computed from Note, so it has to be raised together with it or its
                // bindings would show the old state.
                RaisePropertyChanged(() => HasNote);

                if (PatientDetailObservationViewModel != null)
                {
                    PatientDetailObservationViewModel.RefreshGrid();
                }
            }
        }

        public bool HasNote => Note.HasActiveNoteDetails();

        public bool ShowNote
        {
            get { return _showNote; }
            [NotifyWhenDirty]
            set
            {
                // Returning early on an unchanged value avoids redundant notifications and grid
                // refreshes.
                if (_showNote == value)
                {
                    return;
                }

                _showNote = value;
                RaisePropertyChanged(() => ShowNote);
                if (PatientDetailObservationViewModel != null)
                {
                    PatientDetailObservationViewModel.RefreshGrid();
                }
            }
        }

        #region Override ContainerViewModel - used in ItemViewModel

        public override void AssignDataContext(ref Observation dataContract)
        {
            // Replaces whatever the caller passed with the bound observation, so the caller ends
            // up holding this item's own record.
            dataContract = Binding;
        }

        #endregion Override ContainerViewModel - used in ItemViewModel

        #region Override INavigationService - used in GridViewItemModel

        protected override bool IsNavigationTarget(NavigationRequestType requestType, ViewportManager.ViewParameterCollection parameterCollection)
        {
            // Always claims to be a target, yet OnNavigatedTo throws, so an actual navigation
            // request to this item fails.
            return true;
        }

        protected override NavigationResult OnNavigatedTo(NavigationRequestType requestType, ViewportManager.ViewParameterCollection parameterCollection)
        {
            // Navigation into this item is rejected; the record has to be set through
            // SetCurrentModel or SetCurrentObservation.
            throw new RequestNavigateDeprecatedException(GetType(), requestType.ToString());
        }

        #endregion Override INavigationService - used in GridViewItemModel

        /// <summary>
        /// Sets the current detail of the grid item model, which is actually shown in the item view model
        /// </summary>
        /// <remarks>
        /// This method should be used instead of navigation, because it is not controlled by the navigation service, so we have more control over the process itself
        /// </remarks>
        /// <param name="observationDataContract">The new current context</param>
        public void SetCurrentObservation(Observation observationDataContract)
        {
            // The swap is bracketed by Active false with Loading true and then the reverse, and
            // dirty flags are cleared before Binding changes so flags raised for the previous
            // observation do not carry over to the new one.
            Active = false;
            Loading = true;
            ClearDirtyFlags();

            Binding = observationDataContract;

            Active = true;
            Loading = false;
        }

        /// <summary>
        /// Sets the new current model of the grid item model, which is actually shown in the parent view model's details item
        /// </summary>
        /// <param name="model">The new current model</param>
        public override void SetCurrentModel(Observation model)
        {
            // Routes the base class's model change through the same bracketed swap as direct
            // callers use.
            SetCurrentObservation(model);
        }
    }
}
