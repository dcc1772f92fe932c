/*
 * Edits one stakeholder signature record of a prescription. It shows who signed it, when, and who
 * supervised, along with the patient's response and a note grid. When the stakeholder type is
 * PatientAdvice, it also shows a questionnaire of three enum choices and thirteen
 * yes/no/not-applicable answers. SetCurrentModel binds the record, points the note grid at the
 * record's note, and calls Load, which copies the stored advice into a working PatientAdvice and
 * into the selection view models. DoSave copies selections back, attaches the advice, commits the
 * note grid and turns it into note details, then raises UpdateBindingEvent. DoCancel only raises
 * CancelEvent.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Reflection;
using System.Windows.Input;
using System.Windows.Threading;
using Infrastructure.Common;
using Infrastructure.Common.Exception;
using Infrastructure.Common.Resources;
using Infrastructure.Client.Context;
using Pharmacy.DataContract.Common;
using Pharmacy.DataContract.Note;
using Pharmacy.Presentation.ViewModel;
using static Pharmacy.Presentation.Container.Event.Prescription.StakeHoldersEditorViewModelEvent;
using Pharmacy.Presentation.Container.Interface.Note;
using Pharmacy.Presentation.Container.Interface.Prescription;
using Pharmacy.Presentation.Converter;
using Pharmacy.Presentation.ViewModel.Interface;
using Pharmacy.Presentation.ViewModelService.Converter;
using Pharmacy.Presentation.ViewModelService.Navigation;
using NavigationResult = Pharmacy.Presentation.ViewModelService.Navigation.NavigationResult;
using Pharmacy.Presentation.ViewModelService.Persistence;
using Pharmacy.Presentation.ViewportManager;
using Pharmacy.DataContract.Prescription;
using Infrastructure.DataContract.Enum;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Interactivity.InteractionRequest;
using Microsoft.Practices.Prism.Regions;
using Pharmacy.Presentation.Container.Interface;
using Infrastructure.WPF.ViewModelService.DirtyFlag;
using Infrastructure.WPF.ViewModelService.Event;
using Infrastructure.WPF.ViewModelService.Validation;

#endregion

namespace Pharmacy.Presentation.Module.Prescription.ViewModels
{
    /// <summary>
    /// Keeps a working PatientAdvice contract apart from Binding and only puts it back into
    /// Binding.PatientAdvice on save, so advice edits reach the record only through DoSave.
    /// </summary>
    [TypeConverter(typeof(ViewModelConverter<PrescriptionStakeHolderEditorViewModel, IPrescriptionStakeHolderEditorViewModel>))]
    public class PrescriptionStakeHolderEditorViewModel : GridViewItemModel<PrescriptionServiceSignatureDataContract>, IPrescriptionStakeHolderEditorViewModel, IParentNoteGridViewModel
    {
        #region Members

        /// <summary>
        /// Backing field for NoteDetail; the setter stores any value, null included, and raises
        /// change notification.
        /// </summary>
        private string _noteDetail;

        /// <summary>
        /// Converters used to build the localised option lists below; they are created once in the
        /// constructor and reused after every language change.
        /// </summary>
        protected readonly PatientResponseConverter PatientResponseConverter;
        protected readonly ConsultationReasonConverter ConsultationReasonConverterMember;
        protected readonly AdviceModeConverter AdviceModeConverterMember;
        protected readonly AdviceRecipientConverter _adviceRecipientConverterMember;
        protected readonly YesNoNotApplicableConverter YesNoNotApplicableMember;

        /// <summary>
        /// Option lists cached on first read and dropped by OnLanguageChange, so the next read
        /// rebuilds them through the converters.
        /// </summary>
        private List<EnumViewModel<PatientResponse>> _patientResponseList;
        /// <summary>
        /// Working advice contract; the PatientAdvice getter creates an empty one whenever this is
        /// null.
        /// </summary>
        private PatientAdviceDataContract _patientAdvice;
        private List<EnumViewModel<ConsultationReason>> _consultationReasonList;
        private List<EnumViewModel<AdviceRecipient>> _adviceRecipientList;
        private List<EnumViewModel<AdviceTransmissionMode>> _adviceTransmissionModeList;
        /// <summary>
        /// Lazy holder of the note grid; the grid is only created and wired to this view model when
        /// NoteGridViewModel is first read.
        /// </summary>
        private readonly Lazy<INoteGridViewModel> _noteGridViewModelFactory;
        private readonly DelegateCommand _saveCommand;
        private readonly DelegateCommand _cancelCommand;
        /// <summary>
        /// Set by callers through IsNewOne; this class only stores it and raises change
        /// notification.
        /// </summary>
        private bool _isNewOne = false;

        #endregion

        /// <summary>
        /// The base receives the class name. All thirteen selection view models are created here,
        /// so LoadPatientAdvice and UpdatePatienAdviceData can read and write their Selection
        /// without null checks.
        /// </summary>
        public PrescriptionStakeHolderEditorViewModel()
            : base(typeof(PrescriptionStakeHolderEditorViewModel).Name)
        {
            // Only the factory is obtained here; the grid itself stays uncreated until
            // NoteGridViewModel is read, first in SetCurrentPrescriptionServiceSignature.
            _noteGridViewModelFactory = GetViewModelFactory<INoteGridViewModel>();
            PatientResponseConverter = new PatientResponseConverter();
            ConsultationReasonConverterMember = new ConsultationReasonConverter();
            _adviceRecipientConverterMember = new AdviceRecipientConverter();
            AdviceModeConverterMember = new AdviceModeConverter();
            _cancelCommand = new DelegateCommand(DoCancel);
            // Save is tied to CanDoSave, which the UI re-queries whenever HandleDirtyFlag or
            // NewNoteDetailChanged runs.
            _saveCommand = new DelegateCommand(DoSave, CanDoSave);
            SelectedAdviceAlreadyTakenInThePastVm = new YesNoNotApplicableSelectionViewModel();
            SelectedAdvicePatientKnowsWhatDrugIsForVm = new YesNoNotApplicableSelectionViewModel();
            SelectedPatientKnowHowToTakeMedicationVm = new YesNoNotApplicableSelectionViewModel();
            SelectedPatientKnowWhenToObserveChangeInStateVm = new YesNoNotApplicableSelectionViewModel();
            SelectedPatientKnowWhatToDoInCaseOfChangeVm = new YesNoNotApplicableSelectionViewModel();
            SelectedPatientKnowWhatToObserveVm = new YesNoNotApplicableSelectionViewModel();
            SelectedPatientKnowsUndesirableEffectVm = new YesNoNotApplicableSelectionViewModel();
            SelectedPatientKnowsPrecautionToTakeVm = new YesNoNotApplicableSelectionViewModel();
            SelectedPatientKnowsPossibleInteractionVm = new YesNoNotApplicableSelectionViewModel();
            SelectedPatientKnowWhatToDoIfMissedDoseVm = new YesNoNotApplicableSelectionViewModel();
            SelectedPatientKnowsHowToStoreMedicationVm = new YesNoNotApplicableSelectionViewModel();
            SelectedAdviceSheetWasGivenVm = new YesNoNotApplicableSelectionViewModel();
            SelectedIsFollowUpRequiredVm = new YesNoNotApplicableSelectionViewModel();
        }

        #region Properties

        public string NoteDetail
        {
            get { return _noteDetail; }
            set
            {
                _noteDetail = value;
                RaisePropertyChanged(() => NoteDetail);
            }
        }
        #endregion

        #region Overrides of GridViewItemModel<PrescriptionServiceSignatureDataContract>

        /// <summary>
        /// Leaves the passed contract untouched; the record arrives through SetCurrentModel and
        /// SetCurrentPrescriptionServiceSignature instead.
        /// </summary>
        public override void AssignDataContext(ref PrescriptionServiceSignatureDataContract dataContract)
        {

        }

        #endregion

        #region Methods

        /// <summary>
        /// Refreshes every bound property after Binding changes. The header fields are announced
        /// first. Then the advice is taken from Binding and spread into the selections, and those
        /// are announced last, so views read the values that were just loaded.
        /// </summary>
        public void Load()
        {
            RaisePropertyChanged(() => Date);
            RaisePropertyChanged(() => UserName);
            RaisePropertyChanged(() => SupervisorName);
            RaisePropertyChanged(() => IsVisible);

           
            // With no Binding, or a Binding without advice, PatientAdvice ends up null here, and
            // the next read of the getter makes a fresh empty contract. LoadPatientAdvice then
            // resets every selection to Undefined.
            PatientAdvice = Binding == null ? null : (Binding).PatientAdvice;
            LoadPatientAdvice();
            RaisePropertyChanged(() => SelectedPatientResponse);
            RaisePropertyChanged(() => SelectedConsultationReason);
            RaisePropertyChanged(() => SelectedAdviceRecipient);
            RaisePropertyChanged(() => SelectedAdviceTransmissionMode);
            RaisePropertyChanged(() => SelectedAdviceAlreadyTakenInThePastVm);
            RaisePropertyChanged(() => SelectedAdvicePatientKnowsWhatDrugIsForVm);
            RaisePropertyChanged(() => SelectedPatientKnowHowToTakeMedicationVm);
            RaisePropertyChanged(() => SelectedPatientKnowWhenToObserveChangeInStateVm);
            RaisePropertyChanged(() => SelectedPatientKnowWhatToDoInCaseOfChangeVm);
            RaisePropertyChanged(() => SelectedPatientKnowWhatToObserveVm);
            RaisePropertyChanged(() => SelectedPatientKnowsUndesirableEffectVm);
            RaisePropertyChanged(() => SelectedPatientKnowsPrecautionToTakeVm);
            RaisePropertyChanged(() => SelectedPatientKnowsPossibleInteractionVm);
            RaisePropertyChanged(() => SelectedPatientKnowsPossibleInteractionVm);
            RaisePropertyChanged(() => SelectedPatientKnowWhatToDoIfMissedDoseVm);
            RaisePropertyChanged(() => SelectedPatientKnowsHowToStoreMedicationVm);
            RaisePropertyChanged(() => SelectedAdviceSheetWasGivenVm);
            RaisePropertyChanged(() => SelectedIsFollowUpRequiredVm);
            
        }


        /// <summary>
        /// Built once from PatientResponse through its converter, then served from the cache until
        /// the UI language changes.
        /// </summary>
        public IEnumerable<EnumViewModel<PatientResponse>> PatientResponseList
        {
            get
            {
                return _patientResponseList ??
                       (_patientResponseList = new List<EnumViewModel<PatientResponse>>(EnumViewModel<PatientResponse>.GetItems(PatientResponseConverter)));
            }
        }
        
        /// <summary>
        /// Private and never null when read: a null backing field is replaced by a new empty
        /// contract on first access, and that contract is not attached to Binding until DoSave.
        /// </summary>
        private PatientAdviceDataContract PatientAdvice
        {
            get
            {
                // This lazy creation is what lets the Selected* getters and setters dereference
                // PatientAdvice without null checks.
                if (_patientAdvice == null)
                {
                    _patientAdvice = new PatientAdviceDataContract();
                }
                return _patientAdvice;
            }
            set
            {
                _patientAdvice = value;
            }
        }

        /// <summary>
        /// Same cache scheme as PatientResponseList, using the consultation reason converter.
        /// </summary>
        public IEnumerable<EnumViewModel<ConsultationReason>> ConsultationReasonList
        {
            get
            {
                return _consultationReasonList ??
                       (_consultationReasonList =
                        new List<EnumViewModel<ConsultationReason>>(
                            EnumViewModel<ConsultationReason>.GetItems(ConsultationReasonConverterMember)));
            }
        }

        /// <summary>
        /// A missing reason reads as Undefined. The setter writes straight into PatientAdvice,
        /// so the contract always holds what is on screen.
        /// </summary>
        public ConsultationReason SelectedConsultationReason
        {
            get
            {
                return PatientAdvice.ConsultationReason == null ? ConsultationReason.Undefined : PatientAdvice.ConsultationReason.Value;
            }

            set
            {
                PatientAdvice.ConsultationReason = value;
                RaisePropertyChanged(() => SelectedConsultationReason);
            }
        }

        /// <summary>
        /// Same cache scheme, using the advice recipient converter.
        /// </summary>
        public IEnumerable<EnumViewModel<AdviceRecipient>> AdviceRecipientList
        {
            get
            {
                return _adviceRecipientList ??
                       (_adviceRecipientList =
                        new List<EnumViewModel<AdviceRecipient>>(
                            EnumViewModel<AdviceRecipient>.GetItems(_adviceRecipientConverterMember)));
            }
        }

        /// <summary>
        /// A missing recipient reads as Undefined. Setting it writes into PatientAdvice at once.
        /// </summary>
        public AdviceRecipient SelectedAdviceRecipient
        {
            get
            {
                return PatientAdvice.AdviceRecipient == null ? AdviceRecipient.Undefined : PatientAdvice.AdviceRecipient.Value;
            }

            set
            {
                PatientAdvice.AdviceRecipient = value;
                RaisePropertyChanged(() => SelectedAdviceRecipient);
            }
        }

        /// <summary>
        /// Same cache scheme, using the advice mode converter.
        /// </summary>
        public IEnumerable<EnumViewModel<AdviceTransmissionMode>> AdviceTransmissionModeList
        {
            get
            {
                return _adviceTransmissionModeList ??
                       (_adviceTransmissionModeList =
                        new List<EnumViewModel<AdviceTransmissionMode>>(
                            EnumViewModel<AdviceTransmissionMode>.GetItems(AdviceModeConverterMember)));
            }
        }

        
        /// <summary>
        /// A missing mode reads as Undefined. Setting it writes into PatientAdvice at once.
        /// </summary>
        public AdviceTransmissionMode SelectedAdviceTransmissionMode
        {
            get
            {
                return PatientAdvice.TransmissionMode == null ? AdviceTransmissionMode.Undefined : PatientAdvice.TransmissionMode.Value;
            }

            set
            {
                PatientAdvice.TransmissionMode = value;
                RaisePropertyChanged(() => SelectedAdviceTransmissionMode);
            }
        }

        /// <summary>
        /// The thirteen answer view models below are created once in the constructor.
        /// LoadPatientAdvice fills their Selection, and UpdatePatienAdviceData reads it back on
        /// save.
        /// </summary>
        public YesNoNotApplicableSelectionViewModel SelectedAdviceAlreadyTakenInThePastVm { get; set;  }

        public YesNoNotApplicableSelectionViewModel SelectedAdvicePatientKnowsWhatDrugIsForVm { get; set; }

        public YesNoNotApplicableSelectionViewModel SelectedPatientKnowHowToTakeMedicationVm { get; set; }

        public YesNoNotApplicableSelectionViewModel SelectedPatientKnowWhenToObserveChangeInStateVm { get; set; }

        public YesNoNotApplicableSelectionViewModel SelectedPatientKnowWhatToDoInCaseOfChangeVm { get; set; }

        public YesNoNotApplicableSelectionViewModel SelectedPatientKnowWhatToObserveVm { get; set; }

        public YesNoNotApplicableSelectionViewModel SelectedPatientKnowsUndesirableEffectVm { get; set; }

        public YesNoNotApplicableSelectionViewModel SelectedPatientKnowsPrecautionToTakeVm { get; set; }

        public YesNoNotApplicableSelectionViewModel SelectedPatientKnowsPossibleInteractionVm { get; set; }

        public YesNoNotApplicableSelectionViewModel SelectedPatientKnowWhatToDoIfMissedDoseVm { get; set; }

        public YesNoNotApplicableSelectionViewModel SelectedPatientKnowsHowToStoreMedicationVm { get; set; }

        public YesNoNotApplicableSelectionViewModel SelectedAdviceSheetWasGivenVm { get; set; }

        public YesNoNotApplicableSelectionViewModel SelectedIsFollowUpRequiredVm { get; set; }

        /// <summary>
        /// On the first read, the getter creates the grid, shows its note button and registers this
        /// view model as its parent, so the grid can call NewNoteDetailChanged. Later reads return
        /// the same instance without reconfiguring it.
        /// </summary>
        public INoteGridViewModel NoteGridViewModel
        {
            get
            {
                // IsValueCreated is checked before Value is touched, so the setup runs exactly
                // once, on the access that creates the grid.
                if (!_noteGridViewModelFactory.IsValueCreated)
                {
                    _noteGridViewModelFactory.Value.IsBtnNoteVisible = true;
                    _noteGridViewModelFactory.Value.ParentNoteGridViewModel = this;
                }

                return _noteGridViewModelFactory.Value;
            }
        }

        public ICommand SaveCommand
        {
            get { return _saveCommand; }
        }

        public ICommand CancelCommand
        {
            get { return _cancelCommand; }
        }

        /// <summary>
        /// Swaps in a new record. Active is false and Loading is true for the whole swap, and both
        /// are restored only after Load has republished every property. Dirty flags are cleared
        /// before the new Binding is set.
        /// </summary>
        public void SetCurrentPrescriptionServiceSignature(PrescriptionServiceSignatureDataContract prescriptionServiceSignatureDataContract)
        {
            Active = false;
            Loading = true;
            ClearDirtyFlags();
            Binding = prescriptionServiceSignatureDataContract;
            // Gives the grid the record's note, or null when there is no record or no note.
            NoteGridViewModel.SetCurrentNote(Binding != null && (Binding).Note != null ? (Binding).Note : null);
            if (Binding == null || (Binding).Note == null)
            {
                // With no note, the grid's data is also cleared, so notes from the previous record
                // do not carry over.
                NoteGridViewModel.ClearDataModel();
            }
            Load();
            Active = true;
            Loading = false;
        }

        /// <summary>
        /// Only announces the cancel to listeners. The working PatientAdvice and the note grid keep
        /// any unsaved edits until the next SetCurrentModel reloads them.
        /// </summary>
        public void DoCancel()
        {
            Raise(new CancelEvent(this));
        }
        #endregion

        public bool IsNewOne
        {
            get { return _isNewOne; }
            set
            {
                _isNewOne = value;
                RaisePropertyChanged(()=>IsNewOne);
            }
        }

        public string UserName
        {
            // Null when no record is bound.
            get { return Binding == null ? null: (Binding).UserFullName; }
        }

        public string SupervisorName
        {
            get { return Binding == null ? null : (Binding).SupervisorFullName; }
        }
        
        /// <summary>
        /// Null when there is no record or no stored date. Otherwise the stored value goes through
        /// DateTime.ToLocalTime, which treats a Kind of Utc or Unspecified as UTC; for example,
        /// 10:00 Utc shows as 12:00 in a UTC+2 zone.
        /// </summary>
        public DateTime? Date
        {
            get { return Binding == null ? null : ((Binding).Date == null ? null : (Binding).Date.Value.ToLocalTime() as DateTime?); }
        }

        public bool IsVisible
        {
            // True only for a bound record whose stakeholder type is PatientAdvice. This is the
            // same type test that DoSave and UpdatePatienAdviceData use before touching advice
            // data.
            get { return Binding != null && (Binding).Type == Infrastructure.DataContract.CDM.Enum.StakeholderType.PatientAdvice; }
        }

        /// <summary>
        /// Unlike the advice choices, this reads and writes Binding directly. With no record it
        /// reads as NotSpecified, and the setter needs Binding to be set.
        /// </summary>
        public PatientResponse SelectedPatientResponse
        {
            get { return Binding == null || Binding.PatientResponse == null ? PatientResponse.NotSpecified : Binding.PatientResponse.Value; }
            set
            {
                Binding.PatientResponse = value;
                RaisePropertyChanged(() => SelectedPatientResponse);
            }
        }

        #region Patient Advice

        /// <summary>
        /// Copies the on-screen answers into the working contract before save. It does nothing
        /// unless a PatientAdvice record is bound.
        /// </summary>
        private void UpdatePatienAdviceData()
        {
            if (Binding == null || Binding.Type != Infrastructure.DataContract.CDM.Enum.StakeholderType.PatientAdvice)
            {
                return;
            }

            // These three getters read from PatientAdvice itself, so each assignment stores the
            // same value, except that null becomes Undefined. For example, a null
            // ConsultationReason reads as Undefined and is stored back as Undefined.
            PatientAdvice.ConsultationReason = SelectedConsultationReason;
            PatientAdvice.AdviceRecipient = SelectedAdviceRecipient;
            PatientAdvice.TransmissionMode = SelectedAdviceTransmissionMode;
            // Each answer is copied from its selection view model, overwriting whatever the
            // contract held for that question.
            PatientAdvice.AlreadyTakenInThePast = SelectedAdviceAlreadyTakenInThePastVm.Selection;
            PatientAdvice.PatientKnowsWhatDrugIsFor = SelectedAdvicePatientKnowsWhatDrugIsForVm.Selection;
            PatientAdvice.PatientKnowsHowToTakeMedication = SelectedPatientKnowHowToTakeMedicationVm.Selection;
            PatientAdvice.PatientKnowsWhenToObserveChangeInState = SelectedPatientKnowWhenToObserveChangeInStateVm.Selection;
            PatientAdvice.PatientKnowsWhatToDoInCaseOfChange = SelectedPatientKnowWhatToDoInCaseOfChangeVm.Selection;
            PatientAdvice.PatientKnowsWhatToObserve = SelectedPatientKnowWhatToObserveVm.Selection;
            PatientAdvice.PatientKnowsUndesirableEffect = SelectedPatientKnowsUndesirableEffectVm.Selection;
            PatientAdvice.PatientKnowsPrecautionToTake = SelectedPatientKnowsPrecautionToTakeVm.Selection;
            PatientAdvice.PatientKnowsPossibleInteraction = SelectedPatientKnowsPossibleInteractionVm.Selection;
            PatientAdvice.PatientKnowsWhatToDoIfMissedDose = SelectedPatientKnowWhatToDoIfMissedDoseVm.Selection;
            PatientAdvice.PatientKnowsHowToStoreMedication = SelectedPatientKnowsHowToStoreMedicationVm.Selection;
            PatientAdvice.AdviceSheetWasGiven = SelectedAdviceSheetWasGivenVm.Selection;
            PatientAdvice.IsFollowUpRequired = SelectedIsFollowUpRequiredVm.Selection;
        }

        /// <summary>
        /// Reverses UpdatePatienAdviceData. Each nullable stored value becomes Undefined when
        /// missing. Through the setters, this also writes the normalised values back into
        /// PatientAdvice.
        /// </summary>
        private void LoadPatientAdvice()
        {
            // The PatientAdvice getter creates a contract when the field is null, so in practice
            // every selection is assigned, with a missing record giving Undefined throughout.
            if (PatientAdvice == null)
            {
                return;
            }

            SelectedConsultationReason = PatientAdvice.ConsultationReason == null ? ConsultationReason.Undefined : PatientAdvice.ConsultationReason.Value;
            SelectedAdviceRecipient = PatientAdvice.AdviceRecipient == null ? AdviceRecipient.Undefined : PatientAdvice.AdviceRecipient.Value;
            SelectedAdviceTransmissionMode = PatientAdvice.TransmissionMode == null ? AdviceTransmissionMode.Undefined : PatientAdvice.TransmissionMode.Value;
            // Each nullable answer maps to its value, or to Undefined when unset, so the selection
            // view models never hold null.
            SelectedAdviceAlreadyTakenInThePastVm.Selection = PatientAdvice.AlreadyTakenInThePast == null ? YesNoNotApplicable.Undefined : PatientAdvice.AlreadyTakenInThePast.Value;
            SelectedAdvicePatientKnowsWhatDrugIsForVm.Selection = PatientAdvice.PatientKnowsWhatDrugIsFor == null ? YesNoNotApplicable.Undefined : PatientAdvice.PatientKnowsWhatDrugIsFor.Value;
            SelectedPatientKnowHowToTakeMedicationVm.Selection = PatientAdvice.PatientKnowsHowToTakeMedication == null ? YesNoNotApplicable.Undefined : PatientAdvice.PatientKnowsHowToTakeMedication.Value;
            SelectedPatientKnowWhenToObserveChangeInStateVm.Selection = PatientAdvice.PatientKnowsWhenToObserveChangeInState == null ? YesNoNotApplicable.Undefined : PatientAdvice.PatientKnowsWhenToObserveChangeInState.Value;
            SelectedPatientKnowWhatToDoInCaseOfChangeVm.Selection = PatientAdvice.PatientKnowsWhatToDoInCaseOfChange == null ? YesNoNotApplicable.Undefined : PatientAdvice.PatientKnowsWhatToDoInCaseOfChange.Value;
            SelectedPatientKnowWhatToObserveVm.Selection = PatientAdvice.PatientKnowsWhatToObserve == null ? YesNoNotApplicable.Undefined : PatientAdvice.PatientKnowsWhatToObserve.Value;
            SelectedPatientKnowsUndesirableEffectVm.Selection = PatientAdvice.PatientKnowsUndesirableEffect == null ? YesNoNotApplicable.Undefined : PatientAdvice.PatientKnowsUndesirableEffect.Value;
            SelectedPatientKnowsPrecautionToTakeVm.Selection = PatientAdvice.PatientKnowsPrecautionToTake == null ? YesNoNotApplicable.Undefined : PatientAdvice.PatientKnowsPrecautionToTake.Value;
            SelectedPatientKnowsPossibleInteractionVm.Selection = PatientAdvice.PatientKnowsPossibleInteraction == null ? YesNoNotApplicable.Undefined : PatientAdvice.PatientKnowsPossibleInteraction.Value;
            SelectedPatientKnowWhatToDoIfMissedDoseVm.Selection = PatientAdvice.PatientKnowsWhatToDoIfMissedDose == null ? YesNoNotApplicable.Undefined : PatientAdvice.PatientKnowsWhatToDoIfMissedDose.Value;
            SelectedPatientKnowsHowToStoreMedicationVm.Selection = PatientAdvice.PatientKnowsHowToStoreMedication == null ? YesNoNotApplicable.Undefined : PatientAdvice.PatientKnowsHowToStoreMedication.Value;
            SelectedAdviceSheetWasGivenVm.Selection = PatientAdvice.AdviceSheetWasGiven == null ? YesNoNotApplicable.Undefined : PatientAdvice.AdviceSheetWasGiven.Value;
            SelectedIsFollowUpRequiredVm.Selection = PatientAdvice.IsFollowUpRequired == null ? YesNoNotApplicable.Undefined : PatientAdvice.IsFollowUpRequired.Value;
        }

        /// <summary>
        /// Requires a bound record, since Binding.Type is read first. Advice is copied back and
        /// attached only for PatientAdvice records. The note grid then commits edited notes and
        /// adds any new one before its content is turned into note details, so details include
        /// both. UpdateBindingEvent is raised last, with the updated Binding.
        /// </summary>
        [ValidationErrorHandling]
        public virtual void DoSave()
        {
            if (Binding.Type == Infrastructure.DataContract.CDM.Enum.StakeholderType.PatientAdvice)
            {
                UpdatePatienAdviceData();
                Binding.PatientAdvice = PatientAdvice;
            }
            // Pending edits to existing notes are saved before the new note is added; both must
            // happen before the details are gathered below.
            NoteGridViewModel.SaveModifiedNote();
            NoteGridViewModel.DoAddNote();
            IsInError = false;
            if ((Binding).Note != null)
            {
                // The empty array is passed by ref and replaced with the grid's details by the
                // base AssignDataContext overload, then put onto the existing note.
                var noteDetails = new NoteDetailDataContract[0];
                AssignDataContext(NoteGridViewModel, ref noteDetails);
                (Binding).Note.NoteDetails = noteDetails;
            }
            else
            {
                // With no note on the record, the gathered details go into a note created here.
                var newNoteDetails = new NoteDetailDataContract[0];
                AssignDataContext(NoteGridViewModel, ref newNoteDetails);
                // The new note gets a UTC creation date, Active status and a subject made of the
                // stakeholder type name plus a trailing space; a PatientAdvice record gives
                // "PatientAdvice ".
                var note = Binding.Note ?? (Binding.Note =
                                                                                    new NoteDataContract
                                                                                    {
                                                                                        CreationDate = DateTimeContext.UtcNow,
                                                                                        Subject = new SubjectDataContract { Name = string.Format("{0} ",Binding.Type)},
                                                                                        Status = TypeState.Active,
                                                                                        NoteDetails = newNoteDetails
                                                                                    });
                note.NoteDetails = newNoteDetails;
                
            }
            // Listeners receive the same Binding instance, now holding the advice and note
            // changes.
            Raise(new UpdateBindingEvent(this, Binding));
        }

        /// <summary>
        /// Save is always enabled; the RaiseCanExecuteChanged calls elsewhere only make the UI
        /// re-query this.
        /// </summary>
        private bool CanDoSave()
        {
            return true;
        }
        #endregion
        
        #region Overrides of InteractivityViewModelBase

        /// <summary>
        /// The base handles the flag first, then the save command is re-queried.
        /// </summary>
        public override void HandleDirtyFlag(string propertyName)
        {
            base.HandleDirtyFlag(propertyName);
            _saveCommand.RaiseCanExecuteChanged();
        }
        #endregion
        #region IParentNoteGridViewModel Members

        /// <summary>
        /// Called back by the note grid, which this view model registers as its parent in
        /// NoteGridViewModel.
        /// </summary>
        public void NewNoteDetailChanged()
        {
            _saveCommand.RaiseCanExecuteChanged();
        }
        #endregion

        #region Implementation of IGridViewItemViewModel<PrescriptionServiceSignatureDataContract>
        /// <summary>
        /// No row-level dirty marking is done for this item.
        /// </summary>
        public override void SetDirtyRow()
        {
        }
        /// <summary>
        /// Entry point used by the hosting grid; every record change goes through
        /// SetCurrentPrescriptionServiceSignature.
        /// </summary>
        public override void SetCurrentModel(PrescriptionServiceSignatureDataContract model)
        {
            SetCurrentPrescriptionServiceSignature(model);
        }
        #endregion

        #region Implementation of ILanguageAware

        /// <summary>
        /// Drops all four cached option lists and announces them, so bound views read them again
        /// and get lists rebuilt through the converters for the new culture.
        /// </summary>
        public override void OnLanguageChange(CultureInfo culture)
        {

            base.OnLanguageChange(culture);
            _patientResponseList = null;
            _consultationReasonList = null;
            _adviceRecipientList = null;
            _adviceTransmissionModeList = null;

            RaisePropertyChanged(() => PatientResponseList);
            RaisePropertyChanged(() => ConsultationReasonList);
            RaisePropertyChanged(() => AdviceRecipientList);
            RaisePropertyChanged(() => AdviceTransmissionModeList);
            
         }

        #endregion

        #region Implementation of ICommonViewModel

        /// <summary>
        /// No-op; data is refreshed only by setting a new model.
        /// </summary>
        public override void RefreshDataModel()
        {
        }

        #endregion

        #region Implementation of INavigationService

        /// <summary>
        /// Any navigation request to this view model throws; it is populated through
        /// SetCurrentModel instead.
        /// </summary>
        protected override bool IsNavigationTarget(NavigationRequestType requestType, ViewParameterCollection parameterCollection)
        {
            throw new RequestNavigateDeprecatedException(GetType(), requestType.ToString());
        }

        /// <summary>
        /// Navigation into this view model throws as well, for the same reason.
        /// </summary>
        protected override NavigationResult OnNavigatedTo(NavigationRequestType requestType, ViewParameterCollection parameterCollection)
        {
            throw new RequestNavigateDeprecatedException(GetType(), requestType.ToString());
        }
        #endregion
    }
}
