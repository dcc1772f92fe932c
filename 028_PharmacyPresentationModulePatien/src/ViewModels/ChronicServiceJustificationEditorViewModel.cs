/*
 * Edits one chronic service justification record. SetCurrentChronicServiceJustification copies a
 * data contract into bindable properties. The user then ticks primary criteria, their sub-options
 * and optional text fields. CanDoSave gates saving on completeness rules, and nearly every setter
 * that feeds those rules calls RaiseCanExecuteSaveChanged. DoSave writes the properties back,
 * dropping any sub-option whose parent criterion is off, and hands the edited record plus a clone
 * taken at load time to the grid view model. EditorMode decides which statuses are offered and how
 * the record and its clone are marked, and in Copy mode the original closes while a new Active
 * record is added.
 */
using Infrastructure.DataContract.Enum;
using Infrastructure.WPF.ViewModelService.Validation;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.ViewModel;
using Pharmacy.DataContract.Patient;
using Pharmacy.DataContract.Patient.Enum;
using Pharmacy.Presentation.Container.Interface.Patient;
using Pharmacy.Presentation.Controller;
using Pharmacy.Presentation.Controller.Params;
using Pharmacy.Presentation.Helpers;
using Pharmacy.Presentation.Module.Patient.ViewModels.Resources;
using Pharmacy.Presentation.ViewModel;
using Pharmacy.Presentation.ViewModelService.Converter;
using Pharmacy.Presentation.ViewModelService.Navigation;
using Pharmacy.Presentation.ViewportManager;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Linq;

namespace Pharmacy.Presentation.Module.Patient.ViewModels
{
    /// <summary>
    /// Editor view model behind a justification form. The save command's availability comes from
    /// CanDoSave, and the result of a save or cancel is pushed to
    /// ChronicServiceJustificationGridViewModel when one is set.
    /// </summary>
    [TypeConverter(typeof(ViewModelConverter<ChronicServiceJustificationEditorViewModel, IChronicServiceJustificationEditorViewModel>))]
    public class ChronicServiceJustificationEditorViewModel : ConsentBaseEditorViewModel<ChronicServiceJustificationDataContract>,
        IChronicServiceJustificationEditorViewModel
    {
        #region Fields

        /// <summary>
        /// Raw statuses offered for the current EditorMode. SetStatuses replaces this list, and in
        /// Update mode SetCurrentChronicServiceJustification may append the record's own closed
        /// status so it can still be displayed.
        /// </summary>
        private List<PatientConsentStatus> _enumStatuses = new List<PatientConsentStatus>();
        /// <summary>
        /// Wrapped form of _enumStatuses that the view binds to. The Statuses getter rebuilds it
        /// only when it is null or empty.
        /// </summary>
        private ObservableConcurrentCollection<EnumViewModel<PatientConsentStatus>> _statuses;
        private bool _isReadOnly;
        private EditorMode _editorMode;
        private PatientConsentStatus _status;
        private DateTime? _justificationDate;
        private DateTime? _reEvaluationDate;
        private DateTime? _endDate;
        private string _comment;

        // Params pour justification
        private bool _provenOverconsumption;
        /// <summary>
        /// The LessThan7DaysPrescription flags are sub-options. DoSave keeps each one only when its
        /// parent criterion is true, and CanDoSave never reads them.
        /// </summary>
        private bool _provenOverconsumptionLessThan7DaysPrescription;
        /// <summary>
        /// Each Is...Checked flag pairs a checkbox with a text field. It is not stored in the
        /// contract: on load it is derived from whether the text is non-blank, and when it is true
        /// CanDoSave requires that text.
        /// </summary>
        private bool _isProvenOverconsumptionServiceJustificationChecked;
        private string _provenOverconsumptionServiceJustification;
        private bool _hiv;
        private bool _hivLessThan7DaysPrescription;
        private bool _tuberculosis;
        private bool _tuberculosisLessThan7DaysPrescription;
        private bool _opioidDependence;
        private bool _opioidDependenceLessThan7DaysPrescription;
        private bool _judgmentOrder;
        private bool _hasJudgmentCopy;
        private bool _writtenRequestByPhysician;
        private bool _pillboxTestCannotBeConsidered;
        private string _pillboxTestCannotBeConsideredReason;
        private bool _patientLivesAlone;
        private bool _notAllowingTheUseOfThePillbox;
        private string _reasonsNotAllowingTheUseOfThePillbox;
        private bool _isCohabitingPersonNameChecked;
        private string _cohabitingPersonName;
        private bool _isCohabitingPersonDisabilitiesChecked;
        private string _cohabitingPersonDisabilities;
        private bool _socialWorkerOrNurseIsInContact;
        private bool _monthlyReminderWithSocialWorkerOrNurse;

        /// <summary>
        /// When true, IsRespondentValid requires both on-behalf names, and DoSave builds an
        /// OnBehalf contract instead of storing null.
        /// </summary>
        private bool _patientIsNotTheRespondent;
        #endregion

        #region Constructor
        public ChronicServiceJustificationEditorViewModel(Func<IPatientModuleController> patientController)
            : base(typeof(ChronicServiceJustificationEditorViewModel).Name, patientController)
        {
        }
        #endregion

        #region Properties
        /// <summary>
        /// Changing the mode only raises a change for Statuses. The getter rebuilds the list only
        /// when the cached one is null or empty, so SetCurrentChronicServiceJustification calls
        /// SetStatuses explicitly after setting the mode.
        /// </summary>
        public EditorMode EditorMode
        {
            get { return _editorMode; }
            set
            {
                if (_editorMode == value)
                {
                    return;
                }
                _editorMode = value;
                RaisePropertyChanged(() => Statuses);
            }
        }

        /// <summary>
        /// Chooses the statuses by mode. Update offers Active and Inactive. Copy offers Expired and
        /// Stop, and DoSave later moves the chosen one onto the original record. Add, like any
        /// other value, offers Active alone.
        /// </summary>
        private void SetStatuses()
        {
            // Starting a new list discards a closed status appended by an earlier Update load, so
            // it does not leak into the next record's choices.
            _enumStatuses = new List<PatientConsentStatus>();
            switch (_editorMode)
            {
                case EditorMode.Update:
                    {
                        _enumStatuses.AddRange(new List<PatientConsentStatus>
                               {
                                   PatientConsentStatus.Active,
                                   PatientConsentStatus.Inactive
                               });
                        break;
                    }
                case EditorMode.Copy:
                    {
                        _enumStatuses.AddRange(new List<PatientConsentStatus>
                               {
                                   PatientConsentStatus.Expired,
                                   PatientConsentStatus.Stop
                               });
                        break;
                    }
                case EditorMode.Add:
                // Any unlisted mode falls through to the Add branch, so the list is never empty
                // after this switch.
                default:
                    {
                        _enumStatuses.AddRange(new List<PatientConsentStatus>
                               {
                                   PatientConsentStatus.Active
                               });
                        break;
                    }
            }
            // The wrapper collection is replaced rather than updated in place, so the change
            // notification below is needed for bound controls to pick up the new instance.
            _statuses = EnumViewModel<PatientConsentStatus>.GetItems(_enumStatuses);
            RaisePropertyChanged(() => Statuses);

        }

        public ObservableConcurrentCollection<EnumViewModel<PatientConsentStatus>> Statuses
        {
            get
            {
                // This lazy rebuild yields at least one item, because every branch of SetStatuses
                // adds one.
                if (_statuses == null || _statuses.Count == 0)
                    SetStatuses();
                return _statuses;
            }
        }

        public PatientConsentStatus SelectedStatus
        {
            get
            {
                return _status;
            }
            // There is no equality check, so every assignment re-raises notifications, re-runs the
            // Active rule and re-checks the save gate.
            set
            {
                _status = value;
                RaisePropertyChanged(() => SelectedStatus);
                // The end-date field shows only for Inactive, so its visibility must be refreshed
                // with each status change.
                RaisePropertyChanged(() => IsEndDateRequiredFieldVisible);

                // Switching to Active discards an end date entered while Inactive was selected, so
                // an Active record is saved with no end date.
                if (SelectedStatus == PatientConsentStatus.Active)
                {
                    EndDate = null;
                }
                RaiseCanExecuteSaveChanged();
            }
        }

        public DateTime? JustificationDate
        {
            get
            {
                return _justificationDate;
            }
            set
            {
                if (_justificationDate == value)
                {
                    return;
                }
                _justificationDate = value;
                RaisePropertyChanged(() => JustificationDate);

                // A non-null start date always overwrites ReEvaluationDate with the same day one
                // year later. For example, 10 June gives 10 June of the next year, and AddYears
                // turns 29 February into 28 February. Clearing the start date leaves
                // ReEvaluationDate as it was.
                if (_justificationDate != null)
                    // Ajouter un an pour la date de réévaluation
                    ReEvaluationDate = _justificationDate.Value.AddYears(1);

                // _justificationDate is already updated when ReEvaluationDate's setter runs above,
                // so that setter's comparison uses the new start date.
                RaiseCanExecuteSaveChanged();
            }
        }

        public DateTime? ReEvaluationDate
        {
            get { return _reEvaluationDate; }
            set
            {
                if (_reEvaluationDate == value)
                    return;

                _reEvaluationDate = value;
                RaisePropertyChanged(() => ReEvaluationDate);

                // The error applies only when both dates exist and the re-evaluation is strictly
                // earlier, so equal dates pass. The error makes HasErrors true, and CanDoSave then
                // refuses to save until a later value clears it.
                if (ReEvaluationDate != null && JustificationDate != null &&
                    ReEvaluationDate < JustificationDate)
                    AddError(PropertySupport.ExtractPropertyName(() => ReEvaluationDate), Pharmacy.Presentation.Module.Patient.ViewModels.Resources.ChronicServiceJustificationEditorViewModel.ReEvaluationDateMustBeMoreRecentThanTheJustificationDate);
                else
                    RemoveError(PropertySupport.ExtractPropertyName(() => ReEvaluationDate));

                RaiseCanExecuteSaveChanged();
            }
        }

        public DateTime? EndDate
        {
            get
            {
                return _endDate;
            }
            set
            {
                if (_endDate == value)
                {
                    return;
                }
                _endDate = value;
                RaisePropertyChanged(() => EndDate);
                RaiseCanExecuteSaveChanged();
            }
        }

        public bool IsEndDateRequiredFieldVisible
        {
            get
            {
                // Only Inactive needs an end date. Active clears it, and Expired or Stop leave it
                // optional.
                return SelectedStatus == PatientConsentStatus.Inactive;
            }
        }

        public bool IsEndDateValid
        {
            get
            {
                // Without Inactive the end date is always valid. With Inactive a null end date
                // blocks saving through CanDoSave.
                return IsEndDateRequiredFieldVisible ? EndDate != null : true;
            }
        }

        [SuppressMessage("Microsoft.Globalization", "CA1303:Do not pass literals as localized parameters", MessageId = "Pharmacy.Presentation.ViewModelService.Validation.ValidationNotifier.RegisterValidatableProperty<T>(System.String,System.Func<T,System.Boolean>,System.String)",
            Justification = "NA: Error message added in the DataContract.")]
        public string Comment
        {
            get { return _comment; }
            // The comment takes no part in CanDoSave, so this setter does not re-check the save
            // gate.
            set
            {
                if (_comment == value)
                    return;

                _comment = value;
                RaisePropertyChanged(() => Comment);
            }
        }

        /// <summary>
        /// One of the six primary criteria. CanDoSave requires at least one of them, so this setter
        /// refreshes both the save gate and AtLeastOneJustificationSelected.
        /// </summary>
        public bool ProvenOverconsumption
        {
            get { return _provenOverconsumption; }
            set
            {
                if (_provenOverconsumption == value)
                    return;

                _provenOverconsumption = value;
                RaisePropertyChanged(() => ProvenOverconsumption);
                RaiseCanExecuteSaveChanged();
                RaisePropertyChanged(() => AtLeastOneJustificationSelected);
            }
        }

        /// <summary>
        /// Sub-option of ProvenOverconsumption. It does not affect CanDoSave, so only a property
        /// change is raised.
        /// </summary>
        public bool ProvenOverconsumptionLessThan7DaysPrescription
        {
            get { return _provenOverconsumptionLessThan7DaysPrescription; }
            set
            {
                if (_provenOverconsumptionLessThan7DaysPrescription == value)
                    return;

                _provenOverconsumptionLessThan7DaysPrescription = value;
                RaisePropertyChanged(() => ProvenOverconsumptionLessThan7DaysPrescription);
            }
        }

        /// <summary>
        /// Checking this box without filling ProvenOverconsumptionServiceJustification blocks
        /// saving. DoSave also drops the text unless ProvenOverconsumption is on.
        /// </summary>
        public bool IsProvenOverconsumptionServiceJustificationChecked
        {
            get { return _isProvenOverconsumptionServiceJustificationChecked; }
            set
            {
                if (_isProvenOverconsumptionServiceJustificationChecked == value)
                    return;

                _isProvenOverconsumptionServiceJustificationChecked = value;
                RaisePropertyChanged(() => IsProvenOverconsumptionServiceJustificationChecked);
                RaiseCanExecuteSaveChanged();
            }
        }

        public string ProvenOverconsumptionServiceJustification
        {
            get { return _provenOverconsumptionServiceJustification; }
            // The text is re-checked on each change because a blank or whitespace-only value fails
            // CanDoSave while the checkbox is on.
            set
            {
                if (_provenOverconsumptionServiceJustification == value)
                    return;

                _provenOverconsumptionServiceJustification = value;
                RaisePropertyChanged(() => ProvenOverconsumptionServiceJustification);
                RaiseCanExecuteSaveChanged();
            }
        }

        /// <summary>
        /// Primary criterion following the same pattern as ProvenOverconsumption.
        /// </summary>
        public bool Hiv
        {
            get { return _hiv; }
            set
            {
                if (_hiv == value)
                    return;

                _hiv = value;
                RaisePropertyChanged(() => Hiv);
                RaiseCanExecuteSaveChanged();
                RaisePropertyChanged(() => AtLeastOneJustificationSelected);
            }
        }

        /// <summary>
        /// Saved as false whenever Hiv is off, whatever the user ticked here.
        /// </summary>
        public bool HivLessThan7DaysPrescription
        {
            get { return _hivLessThan7DaysPrescription; }
            set
            {
                if (_hivLessThan7DaysPrescription == value)
                    return;

                _hivLessThan7DaysPrescription = value;
                RaisePropertyChanged(() => HivLessThan7DaysPrescription);
            }
        }

        /// <summary>
        /// Primary criterion. Its sub-option TuberculosisLessThan7DaysPrescription is kept only
        /// while this is true.
        /// </summary>
        public bool Tuberculosis
        {
            get { return _tuberculosis; }
            set
            {
                if (_tuberculosis == value)
                    return;

                _tuberculosis = value;
                RaisePropertyChanged(() => Tuberculosis);
                RaiseCanExecuteSaveChanged();
                RaisePropertyChanged(() => AtLeastOneJustificationSelected);
            }
        }

        public bool TuberculosisLessThan7DaysPrescription
        {
            get { return _tuberculosisLessThan7DaysPrescription; }
            set
            {
                if (_tuberculosisLessThan7DaysPrescription == value)
                    return;

                _tuberculosisLessThan7DaysPrescription = value;
                RaisePropertyChanged(() => TuberculosisLessThan7DaysPrescription);
            }
        }

        /// <summary>
        /// Primary criterion. Its sub-option is stored only while this is true.
        /// </summary>
        public bool OpioidDependence
        {
            get { return _opioidDependence; }
            set
            {
                if (_opioidDependence == value)
                    return;

                _opioidDependence = value;
                RaisePropertyChanged(() => OpioidDependence);
                RaiseCanExecuteSaveChanged();
                RaisePropertyChanged(() => AtLeastOneJustificationSelected);
            }
        }

        public bool OpioidDependenceLessThan7DaysPrescription
        {
            get { return _opioidDependenceLessThan7DaysPrescription; }
            set
            {
                if (_opioidDependenceLessThan7DaysPrescription == value)
                    return;

                _opioidDependenceLessThan7DaysPrescription = value;
                RaisePropertyChanged(() => OpioidDependenceLessThan7DaysPrescription);
            }
        }

        /// <summary>
        /// Primary criterion, and the parent of HasJudgmentCopy.
        /// </summary>
        public bool JudgmentOrder
        {
            get { return _judgmentOrder; }
            set
            {
                if (_judgmentOrder == value)
                    return;

                _judgmentOrder = value;
                RaisePropertyChanged(() => JudgmentOrder);
                RaiseCanExecuteSaveChanged();
                RaisePropertyChanged(() => AtLeastOneJustificationSelected);
            }
        }

        /// <summary>
        /// DoSave stores this only when JudgmentOrder is true. It does not affect the save gate.
        /// </summary>
        public bool HasJudgmentCopy
        {
            get { return _hasJudgmentCopy; }
            set
            {
                if (_hasJudgmentCopy == value)
                    return;

                _hasJudgmentCopy = value;
                RaisePropertyChanged(() => HasJudgmentCopy);
            }
        }

        /// <summary>
        /// Primary criterion, and the root of the pillbox, living-alone, cohabitant and
        /// social-worker group. When it is false, DoSave blanks or clears every field in that
        /// group.
        /// </summary>
        public bool WrittenRequestByPhysician
        {
            get { return _writtenRequestByPhysician; }
            set
            {
                if (_writtenRequestByPhysician == value)
                    return;

                _writtenRequestByPhysician = value;
                RaisePropertyChanged(() => WrittenRequestByPhysician);
                RaiseCanExecuteSaveChanged();
                RaisePropertyChanged(() => AtLeastOneJustificationSelected);
            }
        }

        /// <summary>
        /// On load this is derived from a non-blank PillboxTestCannotBeConsideredReason. When it is
        /// checked, CanDoSave requires that reason even if WrittenRequestByPhysician is off.
        /// </summary>
        public bool PillboxTestCannotBeConsidered
        {
            get { return _pillboxTestCannotBeConsidered; }
            set
            {
                if (_pillboxTestCannotBeConsidered == value)
                    return;

                _pillboxTestCannotBeConsidered = value;
                RaisePropertyChanged(() => PillboxTestCannotBeConsidered);
                RaiseCanExecuteSaveChanged();
            }
        }

        public string PillboxTestCannotBeConsideredReason
        {
            get { return _pillboxTestCannotBeConsideredReason; }
            set
            {
                if (_pillboxTestCannotBeConsideredReason == value)
                    return;

                _pillboxTestCannotBeConsideredReason = value;
                RaisePropertyChanged(() => PillboxTestCannotBeConsideredReason);
                RaiseCanExecuteSaveChanged();
            }
        }

        /// <summary>
        /// Nested parent inside the WrittenRequestByPhysician group. NotAllowingTheUseOfThePillbox
        /// and both cohabitant fields are saved only when this and WrittenRequestByPhysician are
        /// both true.
        /// </summary>
        public bool PatientLivesAlone
        {
            get { return _patientLivesAlone; }
            set
            {
                if (_patientLivesAlone == value)
                    return;

                _patientLivesAlone = value;
                RaisePropertyChanged(() => PatientLivesAlone);
            }
        }

        /// <summary>
        /// Checkbox for ReasonsNotAllowingTheUseOfThePillbox. When it is checked, the reasons text
        /// must be non-blank before saving.
        /// </summary>
        public bool NotAllowingTheUseOfThePillbox
        {
            get { return _notAllowingTheUseOfThePillbox; }
            set
            {
                if (_notAllowingTheUseOfThePillbox == value)
                    return;

                _notAllowingTheUseOfThePillbox = value;
                RaisePropertyChanged(() => NotAllowingTheUseOfThePillbox);
                RaiseCanExecuteSaveChanged();
            }
        }

        public string ReasonsNotAllowingTheUseOfThePillbox
        {
            get { return _reasonsNotAllowingTheUseOfThePillbox; }
            set
            {
                if (_reasonsNotAllowingTheUseOfThePillbox == value)
                    return;

                _reasonsNotAllowingTheUseOfThePillbox = value;
                RaisePropertyChanged(() => ReasonsNotAllowingTheUseOfThePillbox);
                RaiseCanExecuteSaveChanged();
            }
        }

        /// <summary>
        /// Checkbox for CohabitingPersonName. It follows the same non-blank rule in CanDoSave and
        /// the same nesting under PatientLivesAlone in DoSave.
        /// </summary>
        public bool IsCohabitingPersonNameChecked
        {
            get { return _isCohabitingPersonNameChecked; }
            set
            {
                if (_isCohabitingPersonNameChecked == value)
                    return;

                _isCohabitingPersonNameChecked = value;
                RaisePropertyChanged(() => IsCohabitingPersonNameChecked);
                RaiseCanExecuteSaveChanged();
            }
        }

        public string CohabitingPersonName
        {
            get { return _cohabitingPersonName; }
            set
            {
                if (_cohabitingPersonName == value)
                    return;

                _cohabitingPersonName = value;
                RaisePropertyChanged(() => CohabitingPersonName);
                RaiseCanExecuteSaveChanged();
            }
        }

        /// <summary>
        /// Checkbox for CohabitingPersonDisabilities. It follows the same pattern as the cohabitant
        /// name.
        /// </summary>
        public bool IsCohabitingPersonDisabilitiesChecked
        {
            get { return _isCohabitingPersonDisabilitiesChecked; }
            set
            {
                if (_isCohabitingPersonDisabilitiesChecked == value)
                    return;

                _isCohabitingPersonDisabilitiesChecked = value;
                RaisePropertyChanged(() => IsCohabitingPersonDisabilitiesChecked);
                RaiseCanExecuteSaveChanged();
            }
        }

        public string CohabitingPersonDisabilities
        {
            get { return _cohabitingPersonDisabilities; }
            set
            {
                if (_cohabitingPersonDisabilities == value)
                    return;

                _cohabitingPersonDisabilities = value;
                RaisePropertyChanged(() => CohabitingPersonDisabilities);
                RaiseCanExecuteSaveChanged();
            }
        }

        /// <summary>
        /// Parent of MonthlyReminderWithSocialWorkerOrNurse, which is saved as false unless this
        /// and WrittenRequestByPhysician are both true.
        /// </summary>
        public bool SocialWorkerOrNurseIsInContact
        {
            get { return _socialWorkerOrNurseIsInContact; }
            set
            {
                if (_socialWorkerOrNurseIsInContact == value)
                    return;

                _socialWorkerOrNurseIsInContact = value;
                RaisePropertyChanged(() => SocialWorkerOrNurseIsInContact);
            }
        }

        public bool MonthlyReminderWithSocialWorkerOrNurse
        {
            get { return _monthlyReminderWithSocialWorkerOrNurse; }
            set
            {
                if (_monthlyReminderWithSocialWorkerOrNurse == value)
                    return;

                _monthlyReminderWithSocialWorkerOrNurse = value;
                RaisePropertyChanged(() => MonthlyReminderWithSocialWorkerOrNurse);
            }
        }

        public bool PatientIsNotTheRespondent
        {
            get { return _patientIsNotTheRespondent; }
            set
            {
                if (_patientIsNotTheRespondent == value)
                    return;

                // The save gate is re-checked because IsRespondentValid changes meaning with this
                // flag.
                _patientIsNotTheRespondent = value;
                RaisePropertyChanged(() => PatientIsNotTheRespondent);

                RaiseCanExecuteSaveChanged();
            }
        }

        public bool AtLeastOneJustificationSelected
        {
            get
            {
                // Only the six primary criteria count, and sub-options do not. For example, with
                // only HivLessThan7DaysPrescription ticked this returns false and saving stays
                // blocked.
                return ProvenOverconsumption || Hiv || Tuberculosis || OpioidDependence || JudgmentOrder || WrittenRequestByPhysician;
            }
        }

        public bool IsRespondentValid
        {
            get
            {
                // When someone else answers, both on-behalf names must contain non-whitespace
                // text. For example, a last name of two spaces fails. When the patient answers,
                // the rule does not apply.
                return PatientIsNotTheRespondent ? !string.IsNullOrWhiteSpace(OnBehalfLastName) && !string.IsNullOrWhiteSpace(OnBehalfFirstName) : true;
            }
        }

        /// <summary>
        /// Receives the outcome of DoSave and DoCancel. When it is null, a save only updates the
        /// Binding object.
        /// </summary>
        public IChronicServiceJustificationGridViewModel ChronicServiceJustificationGridViewModel { get; set; }
        public bool IsReadOnly
        {
            get { return _isReadOnly; }
            set
            {
                // There is no equality check. When this is true, CanDoSave refuses immediately,
                // before any other rule is checked.
                _isReadOnly = value;
                RaisePropertyChanged(() => IsReadOnly);
            }
        }
        #endregion

        #region Functions
        /// <summary>
        /// Loads a record into the form for the given mode. It must run before DoSave or CanDoSave,
        /// because they read Binding, OriginalBinding and EditorMode, which are set here.
        /// </summary>
        public void SetCurrentChronicServiceJustification(ChronicServiceJustificationDataContract chronicServiceJustificationDataContract, EditorMode mode)
        {
            // Active and Loading are switched off and on for the duration of the load, and
            // restored at the end once every field is filled.
            Active = false;
            Loading = true;

            ClearDirtyFlags();
            // The mode is set before SetStatuses runs below, so the rebuilt status list matches
            // it.
            EditorMode = mode;

            Binding = chronicServiceJustificationDataContract;
            // A clone taken before any edit. In Copy mode DoSave puts the chosen closing status on
            // this clone, and both objects go to the grid.
            OriginalBinding = (ChronicServiceJustificationDataContract)Binding.Clone();

            // Contract dates are converted to local time for display, and DoSave converts them
            // back with ToUniversalTime.
            ReEvaluationDate = Binding.ReminderDate != null && Binding.ReminderDate.HasValue ? Binding.ReminderDate.Value.ToLocalTime() : (DateTime?)null;
            EndDate = Binding.EndDate != null && Binding.EndDate.HasValue ? Binding.EndDate.Value.ToLocalTime() : (DateTime?)null;
            Comment = Binding.Comment;
            Binding.HealthProfessionalUniqueId = HealthProfessional != null ? HealthProfessional.UniqueId : Guid.Empty;
            HealthProfessional = Binding.HealthProfessional;

            ProvenOverconsumption = Binding.ProvenOverconsumption;
            ProvenOverconsumptionLessThan7DaysPrescription = Binding.ProvenOverconsumptionLessThan7DaysPrescription;
            // No checkbox state is stored. Each one is inferred from its text, so a value made
            // only of whitespace loads as unchecked.
            IsProvenOverconsumptionServiceJustificationChecked = !string.IsNullOrWhiteSpace(Binding.ProvenOverconsumptionServiceJustification);
            ProvenOverconsumptionServiceJustification = Binding.ProvenOverconsumptionServiceJustification;
            Hiv = Binding.Hiv;
            HivLessThan7DaysPrescription = Binding.HivLessThan7DaysPrescription;
            Tuberculosis = Binding.Tuberculosis;
            TuberculosisLessThan7DaysPrescription = Binding.TuberculosisLessThan7DaysPrescription;
            OpioidDependence = Binding.OpioidDependence;
            OpioidDependenceLessThan7DaysPrescription = Binding.OpioidDependenceLessThan7DaysPrescription;
            JudgmentOrder = Binding.JudgmentOrder;
            HasJudgmentCopy = Binding.HasJudgmentCopy;
            WrittenRequestByPhysician = Binding.WrittenRequestByPhysician;
            PillboxTestCannotBeConsidered = !string.IsNullOrWhiteSpace(Binding.PillboxTestCannotBeConsideredReason);
            PillboxTestCannotBeConsideredReason = Binding.PillboxTestCannotBeConsideredReason;
            PatientLivesAlone = Binding.PatientLivesAlone;
            NotAllowingTheUseOfThePillbox = !string.IsNullOrWhiteSpace(Binding.ReasonsNotAllowingTheUseOfThePillbox);
            ReasonsNotAllowingTheUseOfThePillbox = Binding.ReasonsNotAllowingTheUseOfThePillbox;
            IsCohabitingPersonNameChecked = !string.IsNullOrWhiteSpace(Binding.CohabitingPersonName);
            CohabitingPersonName = Binding.CohabitingPersonName;
            IsCohabitingPersonDisabilitiesChecked = !string.IsNullOrWhiteSpace(Binding.CohabitingPersonDisabilities);
            CohabitingPersonDisabilities = Binding.CohabitingPersonDisabilities;
            SocialWorkerOrNurseIsInContact = Binding.SocialWorkerOrNurseIsInContact;
            MonthlyReminderWithSocialWorkerOrNurse = Binding.MonthlyReminderWithSocialWorkerOrNurse;

            // The list is rebuilt now that EditorMode holds the new mode, so statuses appended for
            // a previous record are discarded.
            SetStatuses();

            switch (EditorMode)
            {
                case EditorMode.Update:
                    {
                        // An Update of a record already Expired, Stop or Inactive opens read-only.
                        // Its status is appended to the choices if missing, so the selector can
                        // show it. For example, an Expired record yields Active, Inactive,
                        // Expired, while an Inactive one adds nothing because Contains finds it.
                        if (Binding.Status == PatientConsentStatus.Expired || Binding.Status == PatientConsentStatus.Stop || Binding.Status == PatientConsentStatus.Inactive)
                        {
                            IsReadOnly = true;

                            if (_enumStatuses == null)
                            {
                                _enumStatuses = new List<PatientConsentStatus>();
                            }
                            if (!_enumStatuses.Contains(Binding.Status))
                            {
                                _enumStatuses.Add(Binding.Status);
                            }
                            _statuses = EnumViewModel<PatientConsentStatus>.GetItems(_enumStatuses);
                            RaisePropertyChanged(() => Statuses);
                        }
                        else
                        {
                            IsReadOnly = false;
                        }
                        // The status is selected after the list is final, so the value is among
                        // the offered items.
                        SelectedStatus = Binding.Status;
                        // JustificationDate's setter derives ReEvaluationDate. Whenever this start
                        // date differs from the one already held, the reminder date loaded above
                        // is replaced by the start date plus one year.
                        JustificationDate = Binding.StartDate.ToLocalTime();
                        break;
                    }
                case EditorMode.Copy:
                    {
                        IsReadOnly = false;

                        // Stop is preselected because this status is applied to the original
                        // record on save, not to the copy.
                        SelectedStatus = PatientConsentStatus.Stop;
                        // The copy starts today, which also sets its re-evaluation date to one
                        // year from today.
                        JustificationDate = DateTime.Now;

                        // Initialiser les valeurs
                        Binding.UniqueId = Guid.Empty;

                        // The copy's note, its details and its criteria lose their identifiers,
                        // along with the record itself. The copy, marked Added on save, then
                        // shares no identifier with the original.
                        if (Binding.Note != null)
                        {
                            Binding.Note.UniqueId = Guid.Empty;
                            if (Binding.Note.NoteDetails != null)
                            {
                                foreach (var det in Binding.Note.NoteDetails)
                                {
                                    det.UniqueId = Guid.Empty;
                                }
                            }
                        }

                        if (Binding.CriteriaList != null)
                        {
                            foreach (var crit in Binding.CriteriaList)
                            {
                                crit.UniqueId = Guid.Empty;
                            }
                        }
                        break;
                    }
                // A new record defaults to Active and today. It is prefilled with the responsible
                // pharmacist's health professional when the application context has one and the
                // controller read returns a result, and otherwise HealthProfessional keeps the
                // value set from Binding above.
                case EditorMode.Add:
                default:
                    {
                        IsReadOnly = false;

                        SelectedStatus = PatientConsentStatus.Active;
                        JustificationDate = DateTime.Now;

                        if (ViewModelFactory.ApplicationContext.PharmacystResponsible != null)
                        {
                            var param = new ReadHealthProfessionalParam
                            {
                                HealthProfessionalUniqueId = ViewModelFactory.ApplicationContext.PharmacystResponsible.HealthProfessional.UniqueId
                            };

                            ReadHealthProfessionalResult result = PatientModuleController.ReadHealthProfessional(param);
                            if (result != null)
                            {
                                HealthProfessional = result.HealthProfessional;
                            }
                        }
                        break;
                    }
            }

            // Runs before PatientIsNotTheRespondent is derived from whether the record has an
            // OnBehalf contract.
            LoadOnBehalfInformation();

            PatientIsNotTheRespondent = Binding.OnBehalf != null;

            // Restored only after every field has been assigned.
            Active = true;
            Loading = false;
        }

        /// <summary>
        /// Writes the form back into Binding and resolves the sync state, then hands Binding and
        /// OriginalBinding to the grid. It relies on CanDoSave having passed, since
        /// JustificationDate.Value is read without a check.
        /// </summary>
        public override void DoSave()
        {
            // Pour mettre à jour le nom du professionnel
            PrescriberSearchViewModel.SetSearchStringValue(string.Empty);

            // Assigned first, and in Copy mode replaced below by Active after being moved onto the
            // original.
            Binding.Status = SelectedStatus;
            Binding.StartDate = JustificationDate.Value.ToUniversalTime();
            Binding.ReminderDate = ReEvaluationDate != null && ReEvaluationDate.HasValue ? ReEvaluationDate.Value.ToUniversalTime() : (DateTime?)null;
            Binding.EndDate = EndDate != null && EndDate.HasValue ? EndDate.Value.ToUniversalTime() : (DateTime?)null;
            Binding.Comment = Comment;
            Binding.HealthProfessionalUniqueId = HealthProfessional != null ? HealthProfessional.UniqueId : Guid.Empty;
            Binding.HealthProfessional = HealthProfessional;
            Binding.ProvenOverconsumption = ProvenOverconsumption;
            // Sub-options survive only with their parent. For example, Hiv off with
            // HivLessThan7DaysPrescription on saves false for both.
            Binding.ProvenOverconsumptionLessThan7DaysPrescription = ProvenOverconsumption ? ProvenOverconsumptionLessThan7DaysPrescription : false;
            Binding.ProvenOverconsumptionServiceJustification = ProvenOverconsumption && IsProvenOverconsumptionServiceJustificationChecked ? ProvenOverconsumptionServiceJustification : String.Empty;
            Binding.Hiv = Hiv;
            Binding.HivLessThan7DaysPrescription = Hiv ? HivLessThan7DaysPrescription : false;
            Binding.Tuberculosis = Tuberculosis;
            Binding.TuberculosisLessThan7DaysPrescription = Tuberculosis ? TuberculosisLessThan7DaysPrescription : false;
            Binding.OpioidDependence = OpioidDependence;
            Binding.OpioidDependenceLessThan7DaysPrescription = OpioidDependence ? OpioidDependenceLessThan7DaysPrescription : false;
            Binding.JudgmentOrder = JudgmentOrder;
            Binding.HasJudgmentCopy = JudgmentOrder ? HasJudgmentCopy : false;
            Binding.WrittenRequestByPhysician = WrittenRequestByPhysician;
            // The pillbox reason needs WrittenRequestByPhysician and its own checkbox. For
            // example, with WrittenRequestByPhysician on, PatientLivesAlone off and a cohabitant
            // name checked and filled, the name is still saved as empty, because the cohabitant
            // fields also need PatientLivesAlone.
            Binding.PillboxTestCannotBeConsideredReason = WrittenRequestByPhysician && PillboxTestCannotBeConsidered ? PillboxTestCannotBeConsideredReason : string.Empty;
            Binding.PatientLivesAlone = WrittenRequestByPhysician ? PatientLivesAlone : false;
            Binding.ReasonsNotAllowingTheUseOfThePillbox = WrittenRequestByPhysician && PatientLivesAlone && NotAllowingTheUseOfThePillbox ? ReasonsNotAllowingTheUseOfThePillbox : string.Empty;
            Binding.CohabitingPersonName = WrittenRequestByPhysician && PatientLivesAlone && IsCohabitingPersonNameChecked ? CohabitingPersonName : string.Empty;
            Binding.CohabitingPersonDisabilities = WrittenRequestByPhysician && PatientLivesAlone && IsCohabitingPersonDisabilitiesChecked ? CohabitingPersonDisabilities : string.Empty;
            Binding.SocialWorkerOrNurseIsInContact = WrittenRequestByPhysician ? SocialWorkerOrNurseIsInContact : false;
            Binding.MonthlyReminderWithSocialWorkerOrNurse = WrittenRequestByPhysician && SocialWorkerOrNurseIsInContact ? MonthlyReminderWithSocialWorkerOrNurse : false;

            // A new OnBehalf contract is built on every save from the on-behalf fields. It is set
            // to null when the patient is the respondent, which removes any earlier one.
            Binding.OnBehalf = PatientIsNotTheRespondent ? new PatientConsentOnBehalfDataContract
            {
                FirstName = OnBehalfFirstName,
                LastName = OnBehalfLastName,
                StreetNumber = OnBehalfStreetNumber,
                StreetName = OnBehalfStreetName,
                StreetApp = OnBehalfStreetApp,
                City = OnBehalfCity,
                Province = SelectedProvince,
                PostalCode = OnBehalfPostalCode,
                Country = SelectedCountry.UniqueId,
                Link = OnBehalfLink
            } : null;

            // The sync state is raised only from Unchanged. A record already marked Added keeps
            // that mark when edited again, so it is not turned into Updated.
            if (Binding.SyncStatus == ConsentSyncStatus.Unchanged)
                Binding.SyncStatus = (EditorMode == EditorMode.Add ? ConsentSyncStatus.Added : ConsentSyncStatus.Updated);

            // In Copy mode the chosen Expired or Stop status moves to the original. The copy
            // becomes an Active, Added record, overriding the sync state set just above.
            if (EditorMode == EditorMode.Copy)
            {
                // Annulation de l'ancienne justification
                OriginalBinding.Status = Binding.Status;

                // Ajout d'une justification
                Binding.Status = PatientConsentStatus.Active;
                Binding.SyncStatus = ConsentSyncStatus.Added;

                // The original is marked Updated only if it had no pending change, so a pending
                // Added mark is kept.
                if (OriginalBinding.SyncStatus == ConsentSyncStatus.Unchanged)
                {
                    OriginalBinding.SyncStatus = ConsentSyncStatus.Updated;
                }
            }

            // Send changes to grid
            if (ChronicServiceJustificationGridViewModel != null)
            {
                // The grid gets the mode with both records, so in Copy mode it can add one and
                // update the other.
                ChronicServiceJustificationGridViewModel.DoSave(EditorMode, Binding, OriginalBinding);
            }
        }

        /// <summary>
        /// Decides whether saving is allowed. A read-only form never saves, and otherwise every
        /// rule below must hold.
        /// </summary>
        protected override bool CanDoSave()
        {
            if (IsReadOnly)
            {
                return false;
            }

            // Both dates, a health professional, at least one primary criterion, a valid
            // respondent and a valid end date are all required, and no validation error may be
            // present. For example, a record with only a comment and dates fails on
            // AtLeastOneJustificationSelected.
            bool baseCanDoSave = JustificationDate.HasValue && ReEvaluationDate.HasValue && !HasErrors && HealthProfessional != null && AtLeastOneJustificationSelected && IsRespondentValid && IsEndDateValid;
            // Each checkbox paired with a text field requires non-blank text when checked. These
            // checks ignore the parent criterion, so a checked box with blank text blocks saving
            // even when DoSave would discard that text.
            baseCanDoSave = baseCanDoSave && (!IsProvenOverconsumptionServiceJustificationChecked || !string.IsNullOrWhiteSpace(ProvenOverconsumptionServiceJustification));
            baseCanDoSave = baseCanDoSave && (!PillboxTestCannotBeConsidered || !string.IsNullOrWhiteSpace(PillboxTestCannotBeConsideredReason));
            baseCanDoSave = baseCanDoSave && (!NotAllowingTheUseOfThePillbox || !string.IsNullOrWhiteSpace(ReasonsNotAllowingTheUseOfThePillbox));
            baseCanDoSave = baseCanDoSave && (!IsCohabitingPersonNameChecked || !string.IsNullOrWhiteSpace(CohabitingPersonName));
            baseCanDoSave = baseCanDoSave && (!IsCohabitingPersonDisabilitiesChecked || !string.IsNullOrWhiteSpace(CohabitingPersonDisabilities));

            return baseCanDoSave;
        }

        /// <summary>
        /// Resets dirty tracking and the selected health professional, then tells the grid. Binding
        /// is left as it was.
        /// </summary>
        public override void DoCancel()
        {
            ClearDirtyFlags();

            HealthProfessional = null;

            // Send changes to grid
            if (ChronicServiceJustificationGridViewModel != null)
            {
                ChronicServiceJustificationGridViewModel.DoCancel();
            }
        }

        /// <summary>
        /// Accepts every navigation request.
        /// </summary>
        protected override bool IsNavigationTarget(NavigationRequestType requestType, ViewParameterCollection parameterCollection)
        {
            return true;
        }

        /// <summary>
        /// Opening through navigation always throws, so a record has to be loaded with
        /// SetCurrentChronicServiceJustification instead.
        /// </summary>
        protected override NavigationResult OnNavigatedTo(NavigationRequestType requestType, ViewParameterCollection parameterCollection)
        {
            throw new Infrastructure.Common.Exception.RequestNavigateDeprecatedException(GetType(), requestType.ToString());
        }
        #endregion

        #region Events
        /// <summary>
        /// Reading Statuses may first rebuild an empty list. The existing wrappers then get their
        /// labels refreshed for the new culture, and a change is raised so the view shows them.
        /// </summary>
        public override void OnLanguageChange(CultureInfo culture)
        {
            base.OnLanguageChange(culture);

            EnumViewModel<PatientConsentStatus>.RefreshLocalization(Statuses);
            RaisePropertyChanged(() => Statuses);
        }
        #endregion
    }
}
