/*
 * Drives the editor for one patient consent record. SetConsentEditorData receives the record,
 * keeps a clone as the original, and Load copies its fields into bindable properties while Loading
 * is true. Choosing a consent form cascades through its setter into the expiration date, the
 * allowed status list, the available languages and the rendered HTML consent text; when the form's
 * text is not loaded yet, it is fetched through the patient module controller. The date, status
 * and method setters keep the error flags and the save command's can-execute state current. DoSave
 * writes everything back onto the binding in UTC and hands the original and edited records to the
 * owning grid; DoCancel sends a cancel result instead.
 */
namespace Pharmacy.Presentation.Module.Patient.ViewModels
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Diagnostics.CodeAnalysis;
    using System.Linq;

    using Infrastructure.Common.Exception;
    using Infrastructure.DataContract;
    using Infrastructure.DataContract.CDM;
    using Infrastructure.DataContract.Enum;
    using Infrastructure.Printing;

    using Microsoft.Practices.Prism;
    using Microsoft.Practices.Prism.Commands;

    using Unity;

    using Telerik.Windows.Controls;

    using Pharmacy.Common.Helper;
    using Infrastructure.DataContract.CDM.Enum;
    using Infrastructure.Workflow.Client.Interface.Printing;
    using Pharmacy.DataContract.File;
    using Pharmacy.DataContract.File.Enum;
    using Pharmacy.DataContract.Note;
    using Pharmacy.DataContract.Patient;
    using Pharmacy.DataContract.Patient.Enum;
    using Pharmacy.DataContract.Printing;
    using Pharmacy.Presentation.Container.Interface;
    using Pharmacy.Presentation.Container.Interface.Note;
    using Pharmacy.Presentation.Container.Interface.Patient;
    using Pharmacy.Presentation.Controller;
    using Pharmacy.Presentation.Controller.Params;
    using Pharmacy.Presentation.Converter;
    using Pharmacy.Presentation.Helpers;
    using Pharmacy.Presentation.Model;
    using Pharmacy.Presentation.Module.Patient.Interface;
    using Pharmacy.Presentation.PrismEvent;
    using Pharmacy.Presentation.ViewModel;
    using Pharmacy.Presentation.ViewModel.Interface;
    using Pharmacy.Presentation.ViewModelService.Converter;
    using Pharmacy.Presentation.ViewModelService.Navigation;
    using Pharmacy.Presentation.ViewModelService.Persistence;
    using Pharmacy.Presentation.ViewportManager;
    using Pharmacy.Presentation.Workflow;

    /// <summary>
    /// The converter is parameterized with this class and with the interface it implements.
    /// </summary>
    [TypeConverter(typeof(ViewModelConverter<PatientConsentEditorViewModel, IPatientConsentEditorViewModel>))]
    public class PatientConsentEditorViewModel : ConsentBaseEditorViewModel<PatientConsentDataContract>, IPatientConsentEditorViewModel
    {
        #region Event(s)

        #region PrintConsentCommandEvent

        /// <summary>
        /// This is a settable delegate property rather than an event field, so assigning it
        /// replaces any handler list. The constructor subscribes Print to it, so the property holds
        /// Print until someone assigns a different value.
        /// </summary>
        public EventHandler<WebBrowserArgs> PrintConsentCommandEvent
        {
            get; set;
        }

        #endregion PrintConsentCommandEvent

        #endregion Event(s)

        #region Command(s)

        /// <summary>
        ///   The attached image command.
        /// </summary>
        private readonly DelegateCommand<object> _attachedImageCommand;

        /// <summary>
        ///   Gets the attached image command.
        /// </summary>
        public DelegateCommand<object> AttachedImageCommand => _attachedImageCommand;

        #endregion Command(s)

        #region Fields

        /// <summary>
        /// Wrapped in Lazy so the workflow client controller is only obtained when
        /// WorkflowClientController is first read, which in this class happens only while printing.
        /// </summary>
        private readonly Lazy<IWorkflowClientController> _workflowClientControllerFactory;

        /// <summary>
        /// Receives the printing request built in Print.
        /// </summary>
        private readonly IPrintingWorkflowProxy _printingWorkflowProxy;

        /// <summary>
        ///   The _has validation error.
        /// </summary>
        private bool _hasValidationError;

        /// <summary>
        ///   The note grid view model.
        /// </summary>
        private readonly Lazy<INoteGridViewModel> _noteGridViewModel;

        /// <summary>
        ///   The scanned images browser view model.
        /// </summary>
        private readonly Lazy<IPatientConsentScannedImagesBrowserViewModel> _scannedImagesBrowser;

        /// <summary>
        ///   The _status.
        /// </summary>
        private PatientConsentStatus _status;

        /// <summary>
        ///   The _type.
        /// </summary>
        private ConsentFormMethod _method;

        /// <summary>
        ///   The _start date.
        /// </summary>
        private DateTime _startDate;

        /// <summary>
        ///   The _end date.
        /// </summary>
        private DateTime? _expirationDate;

        /// <summary>
        ///   The _reminder date.
        /// </summary>
        private DateTime? _reminderDate;

        /// <summary>
        ///   The _current language.
        /// </summary>
        private EnumLanguage _selectedLanguage;

        /// <summary>
        ///   The _consent text.
        /// </summary>
        private string _consentText = string.Empty;

        /// <summary>
        ///   The _selected consent form.
        /// </summary>
        private ConsentFormDataContract _selectedConsentForm;

        /// <summary>
        ///   The _status list.
        /// </summary>
        private ObservableConcurrentCollection<EnumViewModel<PatientConsentStatus>> _statusList;

        /// <summary>
        ///   The _type list.
        /// </summary>
        private ObservableConcurrentCollection<EnumViewModel<ConsentFormMethod>> _typeList;

        /// <summary>
        ///   The _display languages items.
        /// </summary>
        private ObservableConcurrentCollection<EnumViewModel<EnumLanguage>> _languageList;

        /// <summary>
        ///   The _consent forms.
        /// </summary>
        private ObservableConcurrentCollection<ConsentFormDataContract> _consentFormList;

        /// <summary>
        ///   The _expiration date error.
        /// </summary>
        private bool _expirationDateError;

        /// <summary>
        ///   The _reminder date error.
        /// </summary>
        private bool _reminderDateError;

        /// <summary>
        ///   The _allow on behalf.
        /// </summary>
        private bool _allowOnBehalf;

        /// <summary>
        /// The _consent tab control selected index
        /// </summary>
        private int _consentTabControlSelectedIndex;

        /// <summary>
        ///   The _is status required field visible.
        /// </summary>
        private bool _isStatusRequiredFieldVisible;

        #endregion Fields

        #region Constructors and Destructors

        /// <summary>
        /// Initializes a new instance of the <see cref="PatientConsentEditorViewModel"/> class.
        /// </summary>
        /// <param name="patientController">
        /// The patient Controller.
        /// </param>
        /// <param name="printingWorkflowProxy">
        /// The printing Workflow Proxy.
        /// </param>
        public PatientConsentEditorViewModel(Func<IPatientModuleController> patientController, IPrintingWorkflowProxy printingWorkflowProxy, Func<IWorkflowClientController> workflowClientControllerFactory)
            : base(typeof(PatientConsentEditorViewModel).Name, patientController)
        {
            // The command and the scanned images browser's add button both end in
            // AttachedImageExecute, so both go through the same attach popup.
            _attachedImageCommand = new DelegateCommand<object>(AttachedImageExecute);
            _noteGridViewModel = GetViewModelFactory<INoteGridViewModel>();
            _scannedImagesBrowser = GetViewModelFactory<IPatientConsentScannedImagesBrowserViewModel>(false);

            // Wiring Print here means any view that raises PrintConsentCommandEvent with browser
            // arguments triggers printing of whatever the browser currently shows.
            PrintConsentCommandEvent += Print;
            // The factory delegate is only invoked on the first read of Value, and the result is
            // reused afterwards.
            _workflowClientControllerFactory = new Lazy<IWorkflowClientController>(workflowClientControllerFactory);
            _printingWorkflowProxy = printingWorkflowProxy;
        }

        #endregion Constructors and Destructors

        #region Properties

        /// <summary>
        /// Reading this property resolves the controller on first use; Print needs it for the
        /// current master workflow identifier.
        /// </summary>
        public IWorkflowClientController WorkflowClientController
        {
            get
            {
                return _workflowClientControllerFactory.Value;
            }
        }

        /// <summary>
        /// Set by the owner of the editor. DoSave and DoCancel only report back when this holds an
        /// IPatientConsentGridViewModel; any other value, or null, means the result is not
        /// delivered anywhere.
        /// </summary>
        public IContainerViewModel PatientConsentGrid
        {
            get; set;
        }

        #endregion

        private void Print(object sender, WebBrowserArgs webBrowserArgs)
        {
            // Runs script in the browser control to read the page's full outerHTML as currently
            // rendered. If the result is not a string or is empty, nothing is printed.
            var htmlConsentDocument = webBrowserArgs.EoWebBrowser.WebControl.WebView.EvalScript("document.documentElement.outerHTML", true) as string;

            if (!string.IsNullOrEmpty(htmlConsentDocument))
            {
                // One copy of the consent template is requested, carrying the captured HTML as its
                // document.
                var param = new PrintConsentParamDataContract
                {
                    TemplateType = PrintingTemplateType.Consent,
                    NumberOfCopies = 1,
                    HtmlDocument = htmlConsentDocument
                };

                // The print job is tied to the current master workflow through its identifier;
                // reading WorkflowClientController here is what creates the lazily built
                // controller.
                _printingWorkflowProxy.ExecutePrinting(WorkflowClientController.CurrentMasterWorkflowDataContext.MasterIdentifier, param, true, false);
            }
        }

        private void AttachedImageExecute(object eventArgs)
        {
            // Opens the attach scanned images popup through the event manager, with the file
            // association set to consent. The callback runs when the popup answers, not when this
            // method returns.
            var smartPopup = new ShowShellRibbonMenuSmartPopupEventWithDataAndResponseCallback<AttachScannedImagesAdditionalData, AttachScannedImagesResponse>
            {
                Show = true,
                SmartPopupType = ShellRibbonMenuSmartPopupType.AttachScannedImages,
                AdditionalData = new AttachScannedImagesAdditionalData
                {
                    FileAssociationTableReference = FileAssociationTableReference.Consent
                },
                ResponseCallback = response =>
                {
                    // A cancelled popup, a null value or an empty image list leaves the browser
                    // unchanged.
                    if (!response.IsCancelled &&
                        response.Value?.Images != null && response.Value.Images.Any())
                    {
                        // Images whose UniqueId is already attached are filtered out first, so
                        // selecting the same scan twice does not add a duplicate.
                        ScannedImagesBrowserViewModel.AttachScannedImages(response.Value.Images.Where(i => !ScannedImagesBrowserViewModel.IsAttachedImageAlreadyAttached(i.UniqueId)).ToList(), true);
                    }
                }
            };

            EventManager.Publish<ShowShellRibbonMenuSmartPopupEvent>(smartPopup);
        }

        /// <summary>
        /// Dos the save.
        /// </summary>
        [ValidationErrorHandling]
        public override void DoSave()
        {
            // Pending note edits are saved and the new note is added before AssignDataContext
            // copies the note details below; in the other order the last edit would not reach
            // Binding.Note.
            NoteGridViewModel.SaveModifiedNote();
            NoteGridViewModel.DoAddNote();

            // Dates are shown in local time and stored in UTC; Load converts them back with
            // ToLocalTime.
            Binding.Status = Status;
            Binding.StartDate = StartDate.ToUniversalTime();
            // A reminder is only stored while IsReminderDateActive, so a Refused or Revoke consent
            // is saved with no reminder even if one was entered earlier.
            Binding.ReminderDate = IsReminderDateActive && ReminderDate.HasValue ? ReminderDate.Value.ToUniversalTime() : (DateTime?)null;
            Binding.EndDate = ExpirationDate.HasValue ? ExpirationDate.Value.ToUniversalTime() : (DateTime?)null;
            // With no health professional the id becomes Guid.Empty, but CanDoSave requires one,
            // so a save through the command always has a real id.
            Binding.HealthProfessionalUniqueId = HealthProfessional != null ? HealthProfessional.UniqueId : Guid.Empty;
            Binding.HealthProfessional = HealthProfessional;
            Binding.ConsentFormUniqueId = SelectedConsentForm != null ? SelectedConsentForm.UniqueId : Guid.Empty;
            Binding.Form = SelectedConsentForm;
            Binding.Method = Method;

            if (Binding.Note != null)
            {
                // The note subject follows the form's current-language name; with no selected form
                // or no name the subject name is null.
                Binding.Note.Subject = new SubjectDataContract { Name = SelectedConsentForm?.Name?.Current };
                var noteDetails = new NoteDetailDataContract[0];
                AssignDataContext(NoteGridViewModel, ref noteDetails);
                Binding.Note.NoteDetails = noteDetails;
            }

            AttachedImageDataContract[] images = null;
            // AssignDataContext fills images through the ref argument; if it leaves it null an
            // empty array is stored, so AttachedImages is never null after a save.
            ScannedImagesBrowserViewModel.AssignDataContext(ref images);

            Binding.AttachedImages = images != null ? images.ToArray() : new AttachedImageDataContract[0];
            // On-behalf details are only stored when IsOnBehalfEnable is true; otherwise any
            // previously stored on-behalf data is cleared to null.
            Binding.OnBehalf = !IsOnBehalfEnable
               ? null
               : new PatientConsentOnBehalfDataContract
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
            };

            // SyncStatus is only set when still Unchanged, so an existing Added status is not downgraded
            // to Updated by a later edit.
            if (Binding.SyncStatus == ConsentSyncStatus.Unchanged)
            {
                // Add mode marks the record Added and any other mode marks it Updated.
                Binding.SyncStatus = EditorMode == PatientConsentEditorMode.Add
                    ? ConsentSyncStatus.Added
                    : ConsentSyncStatus.Updated;
            }

            if (PatientConsentGrid is IPatientConsentGridViewModel iPatientConsentGridViewModel)
            {
                // The grid receives both the untouched clone from SetConsentEditorData and the
                // edited binding, along with the editor mode, so it can tell what changed.
                iPatientConsentGridViewModel.PatientConsentEditorAction(new PatientConsentModalResult<PatientConsentDataContract>(PatientConsentModalResult<PatientConsentDataContract>.Button.Save,
                                                                                                               EditorMode,
                                                                                                               OriginalBinding,
                                                                                                               Binding));
            }
        }

        public override void DoCancel()
        {
            // Dirty flags are cleared and the health professional reset so the discarded edits
            // don't linger when the editor is reused.
            ClearDirtyFlags();
            HealthProfessional = null;

            if (PatientConsentGrid is IPatientConsentGridViewModel iPatientConsentGridViewModel)
            {
                // A cancel result carries no bindings, so the grid has no record to apply.
                iPatientConsentGridViewModel.PatientConsentEditorAction(new PatientConsentModalResult<PatientConsentDataContract>(PatientConsentModalResult<PatientConsentDataContract>.Button.Cancel,
                                                                                                               EditorMode, null, null));
            }
        }

        /// <summary>
        /// The can do save.
        /// </summary>
        /// <returns> True if can save otherwise false. </returns>
        protected override bool CanDoSave()
        {
            // Save is allowed only when every check passes. Status must be chosen only while
            // StatusEnabled, so a form that offers no statuses can be saved with Undefined. For
            // example, no validation or date errors, a health professional set and Method not
            // Undefined still returns false if the on-behalf check fails.
            return !HasValidationError && !ExpirationDateError && !ReminderDateError &&
                (!StatusEnabled || (Status != PatientConsentStatus.Undefined)) && HealthProfessional != null &&
                (Method != ConsentFormMethod.Undefined) && CanDoSaveOnBehalfInformation();
        }

        /// <summary>
        /// A change in the on-behalf fields re-renders the consent text, because those fields are
        /// merged into the HTML.
        /// </summary>
        protected override void NotifyOnBehalf()
        {
            UpdateConsentText();
        }

        /// <summary>
        /// Gets the editor mode.
        /// </summary>
        public PatientConsentEditorMode EditorMode { get; private set; }

        /// <summary>
        ///   Gets or sets a value indicating whether has validation error.
        /// </summary>
        public bool HasValidationError
        {
            get
            {
                return _hasValidationError;
            }

            set
            {
                // There is no equality check here, so each assignment raises both notifications,
                // including Load setting it to false.
                _hasValidationError = value;
                RaisePropertyChanged(() => HasValidationError);
                RaiseCanExecuteSaveChanged();
            }
        }

        /// <summary>
        ///   Gets the note grid view model.
        /// </summary>
        public INoteGridViewModel NoteGridViewModel
        {
            get
            {
                return _noteGridViewModel.Value;
            }
        }

        /// <summary>
        ///   Gets the scanned images browser view model.
        /// </summary>
        public IPatientConsentScannedImagesBrowserViewModel ScannedImagesBrowserViewModel
        {
            get
            {
                // On the first read the browser is created and its add button is wired to
                // AttachedImageExecute with an always-true can-execute. Later reads skip this
                // because the value already exists.
                if (!_scannedImagesBrowser.IsValueCreated)
                {
                    _scannedImagesBrowser.Value.SetAddCommandMethod(() => AttachedImageExecute(null), () => true);
                }

                return _scannedImagesBrowser.Value;
            }
        }

        [SuppressMessage("ReSharper", "ExplicitCallerInfoArgument")]
        public virtual PatientConsentStatus Status
        {
            get
            {
                return _status;
            }

            set
            {
                if (_status == value)
                {
                    return;
                }

                _status = value;
                RaisePropertyChanged(() => Status);
                // IsReminderDateActive and StartDateLabel are computed from Status, so they are
                // re-raised here to make the view re-read them.
                RaisePropertyChanged(() => IsReminderDateActive);
                RaisePropertyChanged(() => StartDateLabel);
                RaiseCanExecuteSaveChanged();
            }
        }

        public bool StatusEnabled
        {
            get
            {
                // True when the selected form produced at least one allowed status;
                // UpdateStatusList fills the list.
                return _statusList != null && _statusList.Count > 0;
            }
        }

        public bool ConsentFormListEnabled
        {
            get
            {
                // The form can only be chosen while adding; in Update mode the stored form stays
                // fixed.
                return EditorMode == PatientConsentEditorMode.Add;
            }
        }

        [SuppressMessage("ReSharper", "ExplicitCallerInfoArgument")]
        public virtual ConsentFormMethod Method
        {
            get
            {
                return _method;
            }

            set
            {
                if (_method == value)
                {
                    return;
                }

                _method = value;
                RaisePropertyChanged(() => Method);
                RaiseCanExecuteSaveChanged();
            }
        }

        public bool IsReminderDateActive
        {
            get
            {
                // Reminders apply to every status except Refused and Revoke. DoSave uses this to
                // decide whether to store the reminder.
                return Status != PatientConsentStatus.Refused && Status != PatientConsentStatus.Revoke;
            }
        }

        [SuppressMessage("ReSharper", "ExplicitCallerInfoArgument")]
        public virtual DateTime StartDate
        {
            get
            {
                return _startDate;
            }

            set
            {
                if (value == _startDate)
                {
                    return;
                }

                _startDate = value;
                RaisePropertyChanged(() => StartDate);
                // A start date change recomputes the expiration from the form's duration, which
                // replaces a manually entered expiration whenever a form is selected. The consent
                // text is then rendered with both new dates.
                UpdateExpirationDate();
                UpdateConsentText();
                RaiseCanExecuteSaveChanged();
            }
        }

        public string StartDateLabel
        {
            get
            {
                // The same date field is labelled as a revocation or refusal date for those two
                // statuses and as a start date otherwise.
                switch (Status)
                {
                    case PatientConsentStatus.Revoke:
                        return Resources.PatientConsentEditorViewModel.RevocationDate;
                    case PatientConsentStatus.Refused:
                        return Resources.PatientConsentEditorViewModel.RefusalDate;
                    default:
                        return Resources.PatientConsentEditorViewModel.StartDate;
                }
            }
        }

        private void UpdateExpirationDate()
        {
            if (SelectedConsentForm != null)
            {
                // A form duration of 30 gives an expiration 30 days after StartDate. A null
                // duration becomes 0, so the expiration equals the start date.
                ExpirationDate = StartDate.AddDays((double)SelectedConsentForm.Duration.GetValueOrDefault());
            }
        }

        [SuppressMessage("ReSharper", "ExplicitCallerInfoArgument")]
        public virtual DateTime? ExpirationDate
        {
            get
            {
                return _expirationDate;
            }

            set
            {
                if (value == _expirationDate)
                {
                    return;
                }

                _expirationDate = value;
                RaisePropertyChanged(() => ExpirationDate);
                UpdateConsentText();
                // The flag is set when the expiration precedes the start date held at the time of
                // this assignment. A null expiration never counts as an error.
                ExpirationDateError = _expirationDate.HasValue && _expirationDate.Value < _startDate;
                RaiseCanExecuteSaveChanged();
            }
        }

        [SuppressMessage("ReSharper", "ExplicitCallerInfoArgument")]
        public virtual DateTime? ReminderDate
        {
            get
            {
                return _reminderDate;
            }

            set
            {
                if (value == _reminderDate)
                {
                    return;
                }

                _reminderDate = value;
                RaisePropertyChanged(() => ReminderDate);
                // A reminder is an error when it is earlier than the start date or later than the
                // expiration. When the expiration is null, the lifted comparison with null is
                // false, so only the lower bound applies.
                ReminderDateError = _reminderDate.HasValue &&
                    (_reminderDate.Value < _startDate || _reminderDate.Value > _expirationDate);
                RaiseCanExecuteSaveChanged();
            }
        }

        [SuppressMessage("ReSharper", "ExplicitCallerInfoArgument")]
        public virtual EnumLanguage SelectedLanguage
        {
            get
            {
                return _selectedLanguage;
            }

            set
            {
                if (_selectedLanguage == value)
                {
                    return;
                }

                _selectedLanguage = value;
                RaisePropertyChanged(() => SelectedLanguage);
                RaiseCanExecuteSaveChanged();

                // While Loading is true the text refresh is skipped; ReadConsentFormCallback sets
                // Loading around its language update and calls UpdateConsentText itself
                // afterwards.
                if (!Loading)
                {
                    UpdateConsentText();
                }
            }
        }

        /// <summary>
        /// Gets a value indicating whether is display languages items enabled.
        /// </summary>
        public bool DisplayLanguageEnabled
        {
            get
            {
                // The selector is enabled only with more than one entry, which in
                // UpdateLanguageList means the form has both English and French text.
                return _languageList != null && _languageList.Count > 1;
            }
        }

        /// <summary>
        ///   Gets or sets the consent text.
        /// </summary>
        public string ConsentText
        {
            get
            {
                return _consentText;
            }

            // Only UpdateConsentText assigns this, and an unchanged HTML string raises no
            // notification.
            private set
            {
                if (value == _consentText)
                {
                    return;
                }

                _consentText = value;
                RaisePropertyChanged(() => ConsentText);
            }
        }

        /// <summary>
        /// Gets or sets the selected consent form.
        /// </summary>
        [SuppressMessage("ReSharper", "ExplicitCallerInfoArgument")]
        public virtual ConsentFormDataContract SelectedConsentForm
        {
            get
            {
                return _selectedConsentForm;
            }

            set
            {
                if (value == _selectedConsentForm)
                {
                    return;
                }

                _selectedConsentForm = value;
                RaisePropertyChanged(() => SelectedConsentForm);
                // The steps run in this order. The on-behalf option and expiration are derived
                // first, the status and language lists are rebuilt next, and then the text is
                // rendered with whatever form text is present.
                AllowOnBehalf = _selectedConsentForm != null && _selectedConsentForm.AllowOnBehalf;
                UpdateExpirationDate();
                UpdateStatusList();
                UpdateLanguageList();
                UpdateConsentText();

                // A form with a real id but no usable text has its text read through the
                // controller, and ReadConsentFormCallback finishes the language and text setup.
                // Otherwise the language is chosen right away from the text already held.
                if (_selectedConsentForm != null && _selectedConsentForm.UniqueId != Guid.Empty &&
                    (_selectedConsentForm.Text == null || !_selectedConsentForm.Text.HasValue))
                {
                    PatientModuleController.ReadConsentForm(_selectedConsentForm.UniqueId, ReadConsentFormCallback);
                }
                else
                {
                    UpdateSelectedLanguage();
                }

                RaiseCanExecuteSaveChanged();
            }
        }

        private void UpdateStatusList()
        {
            // The status is reset to Undefined before the list is rebuilt, so a status from a
            // previous form can't survive. Load sets the stored status after selecting the form,
            // so a loaded record keeps its own status.
            Status = PatientConsentStatus.Undefined;
            StatusList.Clear();

            if (SelectedConsentForm != null && SelectedConsentForm.AllowedStates != ConsentFormState.Undefined)
            {
                // The allowed states of the form are turned into consent statuses and sorted by
                // localized text for display.
                StatusList.AddRange(
                    SelectedConsentForm.AllowedStates.ToAllowedPatientConsentStatus()
                        .Select(
                        status => new EnumViewModel<PatientConsentStatus>
                        {
                            Text = PatientConsentStatusConverter.GetLocalizeText(status),
                            Value = status,
                            AutomationId = status.ToString()
                        })
                        .OrderBy(s => s.Text));
            }

            // With exactly one allowed status it is selected automatically, so the user does not
            // have to pick the only choice.
            if (StatusList.Count == 1)
            {
                Status = StatusList.First().Value;
            }

            RaisePropertyChanged(() => StatusList);
            RaisePropertyChanged(() => Status);
            RaisePropertyChanged(() => StatusEnabled);
            // The required marker for status follows StatusEnabled, the same condition CanDoSave
            // uses to demand a status.
            IsStatusRequiredFieldVisible = StatusEnabled;
        }

        /// <summary>
        /// Gets the status list.
        /// </summary>
        public ObservableConcurrentCollection<EnumViewModel<PatientConsentStatus>> StatusList
        {
            get
            {
                // Created empty on first read and afterwards only refilled by UpdateStatusList, so
                // bindings keep the same collection instance.
                return _statusList ?? (_statusList = new ObservableConcurrentCollection<EnumViewModel<PatientConsentStatus>>());
            }
        }

        /// <summary>
        ///   Gets the consent type list.
        /// </summary>
        public ObservableConcurrentCollection<EnumViewModel<ConsentFormMethod>> TypeList
        {
            get
            {
                // Built once from the method enum through the method converter; OnLanguageChange
                // refreshes its texts in place.
                return _typeList ?? (_typeList = EnumViewModel<ConsentFormMethod>.GetItems(new PatientConsentMethodConverter(), null));
            }
        }

        /// <summary>
        ///   Updates the language list.
        /// </summary>
        private void UpdateLanguageList()
        {
            // The list is cleared first, so a form with no text, or no form, leaves it empty and
            // the selector disabled.
            LanguageList.Clear();

            if (SelectedConsentForm != null && SelectedConsentForm.Text != null && SelectedConsentForm.Text.HasValue)
            {
                // Languages are added in a fixed order, English then French, and only when their
                // text is not blank.
                if (!string.IsNullOrWhiteSpace(SelectedConsentForm.Text?.English))
                {
                    LanguageList.Add(
                        new EnumViewModel<EnumLanguage>
                        {
                            Text = LanguageConverter.GetLocalizeText(EnumLanguage.English),
                            Value = EnumLanguage.English,
                            AutomationId = EnumLanguage.English.ToString()
                        });
                }

                if (!string.IsNullOrWhiteSpace(SelectedConsentForm.Text?.French))
                {
                    LanguageList.Add(
                        new EnumViewModel<EnumLanguage>
                        {
                            Text = LanguageConverter.GetLocalizeText(EnumLanguage.French),
                            Value = EnumLanguage.French,
                            AutomationId = EnumLanguage.French.ToString()
                        });
                }
            }

            RaisePropertyChanged(() => LanguageList);
            RaisePropertyChanged(() => DisplayLanguageEnabled);
        }

        /// <summary>
        /// Gets display languages items.
        /// </summary>
        public ObservableConcurrentCollection<EnumViewModel<EnumLanguage>> LanguageList
        {
            get
            {
                return _languageList ?? (_languageList = new ObservableConcurrentCollection<EnumViewModel<EnumLanguage>>());
            }
        }

        /// <summary>
        ///   Gets the consent form list.
        /// </summary>
        public ObservableConcurrentCollection<ConsentFormDataContract> ConsentFormList
        {
            get
            {
                if (_consentFormList == null)
                {
                    // Loaded from the controller on the first read and sorted by current-language
                    // name. If the controller returns null the field stays null, so the next read
                    // asks again.
                    var form = PatientModuleController.ListConsentForm();
                    if (form != null)
                    {
                        _consentFormList = new ObservableConcurrentCollection<ConsentFormDataContract>(form.OrderBy(f => f.Name.Current));
                    }
                }

                return _consentFormList;
            }
        }

        /// <summary>
        /// Determines whether the specified request type is target.
        /// </summary>
        /// <param name="requestType">
        /// The request type.
        /// </param>
        /// <param name="parameterCollection">
        /// The parameterCollection.
        /// </param>
        /// <returns>
        /// The true if is target of the specified request type.
        /// </returns>
        protected override bool IsNavigationTarget(NavigationRequestType requestType, ViewParameterCollection parameterCollection)
        {
            // Navigation into this view model always throws; it is filled through
            // SetConsentEditorData.
            throw new RequestNavigateDeprecatedException(GetType(), requestType.ToString());
        }

        /// <summary>
        /// Called when [navigated to].
        /// </summary>
        /// <param name="requestType">
        /// The request type.
        /// </param>
        /// <param name="parameterCollection">
        /// The parameterCollection.
        /// </param>
        /// <returns>
        /// The result of the navigation to request.
        /// </returns>
        protected override NavigationResult OnNavigatedTo(NavigationRequestType requestType, ViewParameterCollection parameterCollection)
        {
            // Like IsNavigationTarget, this always throws, since this editor is never opened
            // through navigation.
            throw new RequestNavigateDeprecatedException(GetType(), requestType.ToString());
        }

        public void SetConsentEditorData(PatientConsentEditorMode editorMode, PatientConsentDataContract patientConsent, PatientDataContract patient)
        {
            // The editor is marked inactive and loading for the whole fill, then reactivated at
            // the end.
            Active = false;
            Loading = true;

            ClearDirtyFlags();
            EditorMode = editorMode;
            Binding = patientConsent;
            // The clone is taken before Load runs, so OriginalBinding holds the record as it
            // arrived, and DoSave later passes it to the grid next to the edited Binding.
            OriginalBinding = (PatientConsentDataContract)Binding.Clone();
            CurrentPatient = patient;
            // Each opening starts on the first tab.
            ConsentTabControlSelectedIndex = 0;

            Load();

            // The note grid gets the stored note or null. In Add mode it is flagged as new, and
            // with no note its data model is cleared so a previous record's note does not show.
            NoteGridViewModel.SetCurrentNote(Binding != null && Binding.Note != null ? Binding.Note : null);
            NoteGridViewModel.IsNewOne = EditorMode == PatientConsentEditorMode.Add;
            NoteGridViewModel.IsBtnNoteVisible = true;
            if (Binding == null || Binding.Note == null)
            {
                NoteGridViewModel.ClearDataModel();
            }

            // Attached images come from the binding, or null when there is no binding.
            ScannedImagesBrowserViewModel.SetPatientConsentScannedImagesBrowserData(Binding != null ? Binding.AttachedImages : null);

            Active = true;
            Loading = false;
        }

        private void ReadConsentFormCallback(ConsentFormDataContract consentForm)
        {
            // A response is applied only if it matches the form that is still selected; a late
            // reply for a form the user has since changed away from is ignored.
            if (consentForm != null && SelectedConsentForm != null && consentForm.UniqueId == SelectedConsentForm.UniqueId)
            {
                // The loaded data is copied into the selected instance rather than replacing it,
                // so the entry in ConsentFormList now carries the text too.
                consentForm.CopyTo(SelectedConsentForm);
                // Loading is true while the language is picked so that the SelectedLanguage setter
                // does not render the text; it is rendered once at the end.
                Loading = true;
                UpdateLanguageList();
                UpdateSelectedLanguage();
                UpdateConsentText();
                Loading = false;
            }
        }

        private void UpdateSelectedLanguage()
        {
            if (SelectedConsentForm != null && SelectedConsentForm.Text != null && SelectedConsentForm.Text.HasValue)
            {
                // The patient's language is used when the form has text for it. Otherwise English
                // is used if present, then French. If neither has text the patient's language is
                // kept.
                var currentLanguage = CurrentPatient.Language;

                if (string.IsNullOrEmpty(SelectedConsentForm.Text.GetForLanguage(currentLanguage)))
                {
                    if (!string.IsNullOrWhiteSpace(SelectedConsentForm.Text?.English))
                    {
                        currentLanguage = EnumLanguage.English;
                    }
                    else if (!string.IsNullOrWhiteSpace(SelectedConsentForm.Text?.French))
                    {
                        currentLanguage = EnumLanguage.French;
                    }
                }

                SelectedLanguage = currentLanguage;
                // Raised again explicitly because the setter returns early when the value is
                // unchanged, and the view still needs to refresh after the language list was
                // rebuilt.
                RaisePropertyChanged(() => SelectedLanguage);
            }
        }

        private void UpdateConsentText()
        {
            string qrCode = null;
            if (Binding != null)
            {
                // The QR code encodes the link action and the consent id in "N" format, which is
                // 32 hex digits without hyphens, as an 80 by 80 image. With no binding no QR code
                // is passed.
                qrCode = VisualHelper.CreateQrCodeBase64Image($"{QrCodeAction.LinkScannedImageToPatientConsent}:{Binding.UniqueId.ToString("N")}", 80, 80);
            }

            // The form's text in the selected language is merged with the establishment, patient,
            // health professional, on-behalf details and dates. With no form the template text is
            // empty.
            ConsentText = ConsentHtmlHelper.GetConsentText(
                SelectedConsentForm != null && SelectedConsentForm.Text != null ? SelectedConsentForm.Text.GetForLanguage(_selectedLanguage) : string.Empty,
                SelectedCountry,
                SelectedProvince,
                ViewModelFactory.ApplicationContext.ActiveEstablishment,
                CurrentPatient,
                HealthProfessional,
                OnBehalfOption,
                OnBehalfFirstName,
                OnBehalfLastName,
                OnBehalfStreetNumber,
                OnBehalfStreetName,
                OnBehalfStreetApp,
                OnBehalfCity,
                OnBehalfPostalCode,
                StartDate,
                ExpirationDate,
                qrCode);
        }

        public override void OnLanguageChange(System.Globalization.CultureInfo culture)
        {
            base.OnLanguageChange(culture);

            // Status and method items are re-localized in place, so the existing collections stay
            // bound.
            EnumViewModel<PatientConsentStatus>.RefreshLocalization(StatusList, new PatientConsentStatusConverter());
            EnumViewModel<ConsentFormMethod>.RefreshLocalization(TypeList, new PatientConsentMethodConverter());

            // The backing field is read here instead of the property, so a culture change does not
            // trigger a first load of the forms. The forms are re-sorted because Name.Current
            // changes with the language.
            if (_consentFormList != null)
            {
                var values = _consentFormList.OrderBy(f => f.Name.Current).ToList();
                _consentFormList.Clear();
                _consentFormList.AddRange(values);
                RaisePropertyChanged(() => ConsentFormList);
            }
        }

        private void Load()
        {
            // With no binding or no stored form, the selection is cleared.
            if (Binding == null || Binding.Form == null)
            {
                SelectedConsentForm = null;
            }
            else if (EditorMode == PatientConsentEditorMode.Update && ConsentFormList != null)
            {
                // In Update mode the stored form is matched to a list entry by current-language
                // name, so the combo box receives the same instance that ConsentFormList holds.
                SelectedConsentForm = ConsentFormList.First(f => f.Name.Current == Binding.Form.Name.Current);
            }
            else
            {
                SelectedConsentForm = Binding.Form;
            }

            // These run after the form selection because that setter resets Status and recomputes
            // ExpirationDate; assigning the stored values afterwards keeps them. A new consent
            // starts now, and an existing one starts at its stored date in local time.
            Status = Binding == null ? PatientConsentStatus.Undefined : Binding.Status;
            StartDate = Binding == null || EditorMode == PatientConsentEditorMode.Add ? DateTime.Now : Binding.StartDate.ToLocalTime();
            ReminderDate = Binding != null ? Binding.ReminderDate?.ToLocalTime() : null;
            ExpirationDate = Binding != null ? Binding.EndDate?.ToLocalTime() : null;
            Method = Binding == null ? ConsentFormMethod.Undefined : Binding.Method;

            // On-behalf details are loaded after the form, so AllowOnBehalf is already known.
            LoadOnBehalfInformation();

            if (Binding != null && Binding.HealthProfessional != null)
            {
                HealthProfessional = Binding.HealthProfessional;
            }
            else if (EditorMode == PatientConsentEditorMode.Add && ViewModelFactory.ApplicationContext.PharmacystResponsible != null)
            {
                var param = new ReadHealthProfessionalParam
                {
                    HealthProfessionalUniqueId = ViewModelFactory.ApplicationContext.PharmacystResponsible.HealthProfessional.UniqueId
                };

                var result = PatientModuleController.ReadHealthProfessional(param);
                if (result != null)
                {
                    HealthProfessional = result.HealthProfessional;
                }
            }

            RaisePropertyChanged(() => ConsentFormListEnabled);
            // Validation and dirty state are reset last, so the values assigned during the load
            // are not counted as user edits.
            HasValidationError = false;
            RaiseCanExecuteSaveChanged();
            ClearDirtyFlags();
        }

        /// <summary>
        /// Gets or sets a value indicating whether is expiration date error.
        /// </summary>
        public bool ExpirationDateError
        {
            get
            {
                return _expirationDateError;
            }
            // Private because it is only derived in the ExpirationDate setter; a change
            // re-evaluates the save command.
            private set
            {
                if (value == _expirationDateError)
                {
                    return;
                }

                _expirationDateError = value;
                RaisePropertyChanged(() => ExpirationDateError);
                RaiseCanExecuteSaveChanged();
            }
        }

        /// <summary>
        /// Gets a value indicating whether is not reminder date error.
        /// </summary>
        public bool ReminderDateError
        {
            get
            {
                return _reminderDateError;
            }
            // Set only by the ReminderDate setter, and each change re-evaluates the save command.
            private set
            {
                if (value == _reminderDateError)
                {
                    return;
                }

                _reminderDateError = value;
                RaisePropertyChanged(() => ReminderDateError);
                RaiseCanExecuteSaveChanged();
            }
        }

        /// <summary>
        /// Gets a value indicating whether is allow on behalf of.
        /// </summary>
        public bool AllowOnBehalf
        {
            get
            {
                return _allowOnBehalf;
            }
            // Derived from the selected form's AllowOnBehalf, and false when no form is selected.
            private set
            {
                if (value == _allowOnBehalf)
                {
                    return;
                }

                _allowOnBehalf = value;

                RaisePropertyChanged(() => AllowOnBehalf);
                RaiseCanExecuteSaveChanged();
            }
        }

        /// <summary>
        /// Gets or sets the consent tab control selected index.
        /// </summary>
        [SuppressMessage("ReSharper", "ExplicitCallerInfoArgument")]
        public virtual int ConsentTabControlSelectedIndex
        {
            get { return _consentTabControlSelectedIndex; }
            set
            {
                if (_consentTabControlSelectedIndex == value)
                {
                    return;
                }

                // SetConsentEditorData resets this to 0 on every opening.
                _consentTabControlSelectedIndex = value;
                RaisePropertyChanged(() => ConsentTabControlSelectedIndex);
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether is status required field visible.
        /// </summary>
        public bool IsStatusRequiredFieldVisible
        {
            get { return _isStatusRequiredFieldVisible; }
            set
            {
                if (value == _isStatusRequiredFieldVisible)
                {
                    return;
                }

                // Follows StatusEnabled through UpdateStatusList; each change re-evaluates the
                // save command.
                _isStatusRequiredFieldVisible = value;
                RaisePropertyChanged(() => IsStatusRequiredFieldVisible);
                RaiseCanExecuteSaveChanged();
            }
        }

        /// <summary>
        /// Gets or sets the current patient.
        /// </summary>
        private PatientDataContract CurrentPatient { get; set; }
    }
}
