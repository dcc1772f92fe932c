/*
 * Backs a screen that loads one pre-authorized refill, with its patient and prescriptions, and
 * shows them as an included list and an excluded list, the excluded one through a filterable view.
 * Loading is asynchronous: LoadData clears both lists and sets IsLoading, and the controller's
 * callback copies the refill fields, builds one item view model per prescription against the start
 * refill date, calls a hook for derived screens and then clears IsLoading. Derived classes supply
 * the process and cancel behaviour and may filter the included items. A responsible lock ties the
 * screen to a per-patient dashboard tile workflow, and the lock, unlock and save calls share the
 * stored workflow context. Most setters call RaiseAllProperties, which refreshes every bound
 * property and both commands.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows.Data;
using Infrastructure.DataContract.Enum;
using Infrastructure.DataContract.Formatter;
using Infrastructure.DataContract.Helper;
using Infrastructure.DataContract.Interface;
using Infrastructure.DataContract.Workflow;
using Infrastructure.DataContract.Workflow.Enums;
using Infrastructure.Workflow.Client;
using Infrastructure.Workflow.Client.Interface;
using Microsoft.Practices.Prism.Commands;
using Pharmacy.DataContract.Patient;
using Pharmacy.Presentation.Container;
using Pharmacy.Presentation.Controller;
using Pharmacy.Presentation.Helpers;
using Pharmacy.Presentation.Model;
using Pharmacy.Presentation.Workflow;

namespace Pharmacy.Presentation.ViewModel
{
    /// <summary>
    /// Derived screens must implement the four abstract command methods, which the constructor
    /// wires into ProcessCommand and CancelCommand.
    /// </summary>
    public abstract class PreAuthorizedRefillNextRefillBaseViewModel : ContainerViewModel
    {
        #region SmartPopup

        protected bool _smartPopupIsShowing;
        /// <summary>
        /// LockResponsible sets this only when the tile workflow it starts is new, and
        /// UnlockResponsible and SaveResponsible pass it on; InitializeData resets it to null.
        /// </summary>
        protected IWorkflowDataContext _workflowDataContext;
        /// <summary>
        /// LockResponsible does nothing while this is null, and it takes the patient key from here;
        /// InitializeData resets it to null.
        /// </summary>
        protected PreAuthorizedRefillNextRefillAdditionalData _additionalData;
        protected Action<SmartPopupResponse<PreAuthorizedRefillNextRefillResponse>> _responseCallback;

        #endregion SmartPopup

        #region _fields

        /// <summary>
        /// The factory delegates are not called until PatientController or WorkflowClientController
        /// is first read, so building the view model resolves neither controller.
        /// </summary>
        private readonly Lazy<IPatientModuleController> _patientController;
        private readonly Lazy<IWorkflowClientController> _workflowClientController;
        #endregion _fields

        #region Constructor

        protected IPatientModuleController PatientController
        {
            get { return _patientController.Value; }
        }

        protected IWorkflowClientController WorkflowClientController
        {
            get { return _workflowClientController.Value; }
        }

        protected PreAuthorizedRefillNextRefillBaseViewModel(Func<IPatientModuleController> patientController, Func<IWorkflowClientController> workflowClientController, string name)
            : base(name)
        {
            _patientController = new Lazy<IPatientModuleController>(patientController);
            _workflowClientController = new Lazy<IWorkflowClientController>(workflowClientController);

            ProcessCommand = new DelegateCommand(ProcessCommandExecute, ProcessCommandCanExecute);
            CancelCommand = new DelegateCommand(CancelCommandExecute, CancelCommandCanExecute);
            // Both collections are created here and only ever cleared afterwards, because
            // InitializeData and LoadData call Clear on the backing fields without a null check.
            IncludedPrescriptions  = new ObservableConcurrentCollection<PreAuthorizedRefillEditorDetailNextRefillViewModel>();
            ExcludedPrescriptions  = new ObservableConcurrentCollection<PreAuthorizedRefillEditorDetailNextRefillViewModel>();
        }
        #endregion Constructor

        #region Command

        public DelegateCommand ProcessCommand { get; }
        protected abstract void ProcessCommandExecute();
        protected abstract bool ProcessCommandCanExecute();

        public DelegateCommand CancelCommand { get; }
        protected abstract void CancelCommandExecute();
        protected abstract bool CancelCommandCanExecute();

        #endregion

        #region Language

        /// <summary>
        /// Every property is raised again so that the resource-based titles and the date string are
        /// read again in the new culture.
        /// </summary>
        public override void OnLanguageChange(CultureInfo culture)
        {
            base.OnLanguageChange(culture);

            RaiseAllProperties();
        }

        #endregion Language

        #region Loading

        private bool _isLoading;
        public bool IsLoading
        {
            get { return _isLoading; }
            // There is no equality check, and every set raises all properties, so the progress bar
            // and both commands' can-execute state update each time.
            set
            {
                _isLoading = value;
                RaiseAllProperties();
            }
        }
        /// <summary>
        /// Virtual so a derived screen can show progress for other reasons than loading.
        /// </summary>
        public virtual bool IsProgressBarVisible
        {
            get { return IsLoading; }
        }

        #endregion Loading

        #region IncludedPrescriptions

        /// <summary>
        /// The count is read when the title is raised, for example 3 included items fill 3 into the
        /// resource format; the IncludedPrescriptions setter raises only itself, so the title
        /// follows on the next RaiseAllProperties.
        /// </summary>
        public string IncludedPrescriptionsTitle
        {
            get { return string.Format(ViewModel.Resources.PreAuthorizedRefillEditorViewModel.IncludedPrescriptionsTitle, IncludedPrescriptions.Count); }
        }

        private ObservableConcurrentCollection<PreAuthorizedRefillEditorDetailNextRefillViewModel> _includedPrescriptions;
        public ObservableConcurrentCollection<PreAuthorizedRefillEditorDetailNextRefillViewModel> IncludedPrescriptions
        {
            get { return _includedPrescriptions; }
            set
            {
                _includedPrescriptions = value;
                RaisePropertyChanged(() => IncludedPrescriptions);
            }
        }
        #endregion IncludedPrescriptions

        #region ExcludedPrescriptions

        public string ExcludedPrescriptionsTitle
        {
            // With ShowAllRxes the format takes one total count; otherwise it takes the filtered
            // view count and the total, for example 5 excluded items of which 2 are flagged
            // IsOtherRxFromProfile give 3 and 5.
            get
            {
                if (ShowAllRxes)
                    return string.Format(ViewModel.Resources.PreAuthorizedRefillEditorViewModel.ExcludedPrescriptionsTitle, ExcludedPrescriptions.Count);
                else
                    return string.Format(ViewModel.Resources.PreAuthorizedRefillEditorViewModel.FilteredExcludedPrescriptionsTitle, ExcludedPrescriptionsCollectionView.Count, ExcludedPrescriptions.Count);
            }
        }

        private ObservableConcurrentCollection<PreAuthorizedRefillEditorDetailNextRefillViewModel> _excludedPrescriptions;
        public ObservableConcurrentCollection<PreAuthorizedRefillEditorDetailNextRefillViewModel> ExcludedPrescriptions
        {
            get { return _excludedPrescriptions; }
            set
            {
                _excludedPrescriptions = value;
                RaisePropertyChanged(() => ExcludedPrescriptions);
            }
        }

        private ListCollectionView _excludedPrescriptionsCollectionView;
        /// <summary>
        /// The view is built lazily over whichever collection ExcludedPrescriptions holds at the
        /// first read.
        /// </summary>
        public ListCollectionView ExcludedPrescriptionsCollectionView
        {
            get
            {
                if (_excludedPrescriptionsCollectionView == null)
                {
                    _excludedPrescriptionsCollectionView = new ListCollectionView(ExcludedPrescriptions);
                }
                // Assigning Filter on every read makes the ListCollectionView re-apply it, so
                // raising this property after ShowAllRxes changes refreshes the visible rows.
                _excludedPrescriptionsCollectionView.Filter = ExcludedPrescriptionFilter;
                return _excludedPrescriptionsCollectionView;
            }
        }

        #endregion ExcludedPrescriptions

        #region PrescriptionsList

        /// <summary>
        /// When ShowAllRxes is false, it hides items flagged IsOtherRxFromProfile and any object
        /// that is not an item view model.
        /// </summary>
        private bool ExcludedPrescriptionFilter(object item)
        {
            if (ShowAllRxes)
                return true;

            PreAuthorizedRefillEditorDetailNextRefillViewModel prescription = item as PreAuthorizedRefillEditorDetailNextRefillViewModel;
            if (prescription == null)
                return false;

            return !prescription.IsOtherRxFromProfile;
        }

        private bool _showAllRxes;
        public bool ShowAllRxes
        {
            get { return _showAllRxes; }
            // Raising all properties here re-reads the collection view, which re-applies the
            // filter, and switches the excluded title between its two formats.
            set
            {
                _showAllRxes = value;
                RaiseAllProperties();
            }
        }

        #endregion PrescriptionsList

        #region Comment

        private string _comment;
        public string Comment
        {
            get
            {
                return _comment;
            }
            set
            {
                // Comment, NextComment and NextContacted raise a change only when the value really
                // differs.
                if (_comment != value)
                {
                    _comment = value;
                    RaisePropertyChanged(() => Comment);
                }
            }
        }


        private string _nextComment;
        public string NextComment
        {
            get
            {
                return _nextComment;
            }
            set
            {
                if (_nextComment != value)
                {
                    _nextComment = value;
                    RaisePropertyChanged(() => NextComment);
                }
            }
        }

        private bool _nextContacted;
        public bool NextContacted
        {
            get { return _nextContacted; }
            set
            {
                if (_nextContacted != value)
                {
                    _nextContacted = value;
                    RaisePropertyChanged(() => NextContacted);
                }
            }
        }
        #endregion Comment

        #region PreAuthorizedRefill

        protected PreAuthorizedRefillDataContract _preAuthorizedRefill;
        protected PatientDataContract _patient;

        public string PatientName
        {
            get { return _patient.FullName(); }
        }

        public string PatientPhone
        {
            // The null-conditional call hands the formatter a null number when no patient is
            // loaded.
            get { return PhoneNumberFormatter.GetFormattedPhoneNumber(_patient?.DefaultPhoneNumber(), true); }
        }

        public bool IsAutoRefill
        {
            get
            {
                // Falls back to false while no refill is loaded.
                if (_preAuthorizedRefill == null)
                    return false;
                else
                    return _preAuthorizedRefill.IsAutoRefill;
            }
        }

        public DateTime NextOperation
        {
            get
            {
                // Falls back to today while no refill is loaded, so NextOperationString still has
                // a date to show.
                if (_preAuthorizedRefill == null)
                    return DateTime.Today;
                else
                    return _preAuthorizedRefill.NextOperation;
            }
        }

        public string NextOperationString
        {
            // The date is formatted with the current UI culture, which is why OnLanguageChange
            // raises it again.
            get { return DateTimeFormatter.GetLocalizedDate(NextOperation, CultureInfo.CurrentUICulture); }
        }

        public string RecurrenceDescription
        {
            // Null while no refill is loaded.
            get { return _preAuthorizedRefill?.RecurrenceDescription(); }
        }

        private DateTime _startRefillDate;
        public DateTime StartRefillDate
        {
            get { return _startRefillDate; }
            // On a real change, every item in both lists recomputes its refill specs from the new
            // date, and only once a refill is loaded; InitializeData and the load callback write
            // the backing field directly, so they skip this recalculation.
            set
            {
                if (_startRefillDate != value)
                {
                    _startRefillDate = value;
                    RaisePropertyChanged(() => StartRefillDate);

                    if (_preAuthorizedRefill != null)
                    {
                        if (IncludedPrescriptions != null)
                            foreach (PreAuthorizedRefillEditorDetailNextRefillViewModel item in IncludedPrescriptions)
                                item.CalcNewRefillSpecs(StartRefillDate);

                        if (ExcludedPrescriptions != null)
                            foreach (PreAuthorizedRefillEditorDetailNextRefillViewModel item in ExcludedPrescriptions)
                                item.CalcNewRefillSpecs(StartRefillDate);
                    }
                }
            }
        }
        #endregion PreAuthorizedRefill

        #region Initialization

        /// <summary>
        /// Backing fields are written directly so that no per-field notifications or item
        /// recalculations fire, followed by one RaiseAllProperties at the end; the collections are
        /// cleared rather than replaced, so the lazily built view stays attached to them.
        /// </summary>
        protected virtual void InitializeData()
        {
            _additionalData = null;
            _responseCallback = null;
            _preAuthorizedRefill = null;
            _patient = null;
            _showAllRxes = false;
            _comment = null;
            _nextComment = null;
            _nextContacted = false;
            _includedPrescriptions.Clear();
            _excludedPrescriptions.Clear();
            _startRefillDate = DateTime.Today;
            ResponsibleLockWarningText = null;
            _workflowDataContext = null;
            RaiseAllProperties();
        }

        /// <summary>
        /// A null id returns at once and leaves IsLoading and the lists as they were; otherwise the
        /// result arrives later in InternalGetPreAuthorizedRefillInfoNextRefillCallback.
        /// </summary>
        protected void LoadData(Guid? preAuthorizedRefillUniqueId)
        {
            if (preAuthorizedRefillUniqueId == null)
                return;

            IsLoading = true;

            _includedPrescriptions.Clear();
            _excludedPrescriptions.Clear();

            PatientController.GetPreAuthorizedRefillInfoNextRefillAsync(new GetPreAuthorizedRefillInfoNextRefillRequestDataContract 
            { 
                PreAuthorizedRefillUniqueId = preAuthorizedRefillUniqueId.Value
            }, 
            InternalGetPreAuthorizedRefillInfoNextRefillCallback);
        }

        /// <summary>
        /// A null response only refreshes bindings and clears IsLoading, with the lists left empty
        /// from LoadData; a response without a refill still sets _patient but builds no items and
        /// skips the hook.
        /// </summary>
        private void InternalGetPreAuthorizedRefillInfoNextRefillCallback(PreAuthorizedRefillInfoNextRefillDataContract getPreAuthorizedRefillInfoNextRefillResponse)
        {
            if (getPreAuthorizedRefillInfoNextRefillResponse != null)
            {
                _preAuthorizedRefill = getPreAuthorizedRefillInfoNextRefillResponse.PreAuthorizedRefill;
                _patient = getPreAuthorizedRefillInfoNextRefillResponse.Patient;
                if (_preAuthorizedRefill != null)
                {
                    // The later of the next operation date and today, time of day dropped: if the
                    // next operation was yesterday the start is today, and if it is 10 days ahead
                    // the start is that date.
                    _startRefillDate = _preAuthorizedRefill.NextOperation.Date > DateTime.Today ? _preAuthorizedRefill.NextOperation.Date : DateTime.Today;
                    _comment = _preAuthorizedRefill.Comment;
                    _nextComment = _preAuthorizedRefill.NextComment;
                    _nextContacted = _preAuthorizedRefill.NextContacted;

                    // Only the included list passes through FilterIncludedPrescriptions; AllOthers
                    // is used as given.
                    List<PreAuthorizedRefillInfoItemDataContract> include = FilterIncludedPrescriptions(getPreAuthorizedRefillInfoNextRefillResponse.Included);
                    if (include != null && include.Any())
                    {
                        // Included items are built with false as the last argument and excluded
                        // items with true, all against the same start date.
                        IncludedPrescriptions.AddRange(include.Select(i => new PreAuthorizedRefillEditorDetailNextRefillViewModel(i, _preAuthorizedRefill, _startRefillDate, false)));
                    }

                    if (getPreAuthorizedRefillInfoNextRefillResponse.AllOthers != null && getPreAuthorizedRefillInfoNextRefillResponse.AllOthers.Any())
                    {
                        ExcludedPrescriptions.AddRange(getPreAuthorizedRefillInfoNextRefillResponse.AllOthers.Select(i => new PreAuthorizedRefillEditorDetailNextRefillViewModel(i, _preAuthorizedRefill, _startRefillDate, true)));
                    }
                    // The hook runs after both lists are filled and before the final refresh and
                    // IsLoading reset.
                    GetPreAuthorizedRefillInfoNextRefillCallback();
                }
            }
            RaiseAllProperties();
            // Setting IsLoading raises all properties a second time, now with IsLoading false.
            IsLoading = false;
        }

        protected virtual void GetPreAuthorizedRefillInfoNextRefillCallback()
        {
        }

        /// <summary>
        /// The default returns the list unchanged, or null for null; an override can drop items
        /// before they become view models.
        /// </summary>
        protected virtual List<PreAuthorizedRefillInfoItemDataContract> FilterIncludedPrescriptions(List<PreAuthorizedRefillInfoItemDataContract> included)
        {
            // No Filter here
            if (included != null)
                return included;
            else 
                return null;
        }

        #endregion Initialization

        #region Responsible Lock

        private string _responsibleLockWarningText;
        /// <summary>
        /// Set by LockResponsible from a computed or received lock text; InitializeData clears it.
        /// </summary>
        public string ResponsibleLockWarningText
        {
            get { return _responsibleLockWarningText; }
            set
            {
                _responsibleLockWarningText = value;
                RaisePropertyChanged(() => ResponsibleLockWarningText);
            }
        }

        /// <summary>
        /// With updateLockTextOnly it only recomputes the warning from the given workflows;
        /// otherwise it starts a tile workflow for the patient unless one is already active.
        /// </summary>
        protected void LockResponsible(bool updateLockTextOnly, IEnumerable<IWorkflowDataContext> workflows)
        {
            if (_additionalData == null)
                return;

            if (updateLockTextOnly)
            {
                string lockText = null;
                if (workflows != null && workflows.Any())
                {
                    // Keeps the workflows whose additional keys hold this patient's id as a
                    // patient key.
                    var workflowsByPatient = workflows.Where(i => i.AdditionnalKeys.IsExistingAdditionnalKey(_additionalData.PatientUniqueId, AdditionnalKeyIdentifierType.Patient));

                    // The active workflow is left out so the screen's own workflow never appears
                    // as a lock.
                    if (WorkflowClientController.ActiveWorkflow != null)
                        workflowsByPatient = workflowsByPatient.Where(i => i.InstanceId != WorkflowClientController.ActiveWorkflow.InstanceId);

                    // Only the first remaining workflow formats the text; when none remain the
                    // warning is cleared to null.
                    if (workflowsByPatient.Any())
                        lockText = workflowsByPatient.First().FormatAlreadyInUse(WorkflowType.PreAuthorizedRefillNextRefill, true);
                }

                ResponsibleLockWarningText = lockText;
            }
            else 
            {
                // An active workflow ends the call, so a second tile workflow is never started.
                if (WorkflowClientController.ActiveWorkflow != null)
                    return;

                WorkflowClientController.StartManageDashboardTile(_additionalData.PatientUniqueId, 
                    (IWorkflowDataContext context, bool isNew) =>
                    {
                        // An existing context is only made active, and _workflowDataContext keeps
                        // its previous value, which after InitializeData is null.
                        if (isNew)
                            _workflowDataContext = context;

                        WorkflowClientController.SetActiveWorkflow(context);
                    }, 
                    lockedText =>
                    {
                        // The second callback receives the lock text and shows it as the warning.
                        ResponsibleLockWarningText = lockedText;
                    });
            }
        }

        protected void UnlockResponsible()
        {
            // Cancels the context stored by LockResponsible, with null as the second argument.
            WorkflowClientController.CancelManageDashboardTile(_workflowDataContext, null);
        }

        /// <summary>
        /// The screen's save (process) saves the tile workflow that this screen started, which
        /// unlocks the responsible as the cancel does.
        /// </summary>
        protected void SaveResponsible()
        {
            // Uses the same stored context as UnlockResponsible.
            WorkflowClientController.SaveManageDashboardTile(_workflowDataContext);
        }

        #endregion Responsible Lock

        /// <summary>
        /// Virtual so derived screens can raise their own properties too;
        /// ResponsibleLockWarningText is not part of this refresh.
        /// </summary>
        protected virtual void RaiseAllProperties()
        {
            RaisePropertyChanged(() => ShowAllRxes);
            RaisePropertyChanged(() => Comment);
            RaisePropertyChanged(() => NextComment);
            RaisePropertyChanged(() => NextContacted);

            RaisePropertyChanged(() => PatientName);
            RaisePropertyChanged(() => PatientPhone);
            RaisePropertyChanged(() => IsAutoRefill);
            RaisePropertyChanged(() => NextOperationString);
            RaisePropertyChanged(() => RecurrenceDescription);
            RaisePropertyChanged(() => IncludedPrescriptions);
            RaisePropertyChanged(() => IncludedPrescriptionsTitle);
            RaisePropertyChanged(() => ExcludedPrescriptions);
            // Raising the view makes bindings read its getter, which re-applies the excluded
            // filter.
            RaisePropertyChanged(() => ExcludedPrescriptionsCollectionView);
            RaisePropertyChanged(() => ExcludedPrescriptionsTitle);
            RaisePropertyChanged(() => IsLoading);
            RaisePropertyChanged(() => IsProgressBarVisible);
            RaisePropertyChanged(() => StartRefillDate);
            // Both commands re-query their abstract can-execute methods, since loading and data
            // changes can alter them.
            ProcessCommand.RaiseCanExecuteChanged();
            CancelCommand.RaiseCanExecuteChanged();
        }
    }
}
