using System;
using System.Diagnostics;
using System.Linq;
using System.Windows.Input;
using Infrastructure.DataContract.Common;
using Infrastructure.DataContract.Enum;
using Infrastructure.DataContract.Workflow;
using Infrastructure.Workflow.Client;
using Infrastructure.Workflow.Client.Interface;
using Infrastructure.Workflow.Client.Interface.Patient;
using Pharmacy.DataContract.Enum;
using Pharmacy.DataContract.Patient;
using Microsoft.Practices.Prism.Commands;
using Pharmacy.Presentation.Commands;
using Pharmacy.Presentation.Composite;
using Pharmacy.Presentation.Module.Patient.Interface;
using Pharmacy.Presentation.Module.Patient.PrismEvents;
using Pharmacy.Presentation.Module.Patient.ViewModels;
using Pharmacy.Presentation.PrismEvent;
using Pharmacy.Presentation.ViewportManager;
using Pharmacy.Presentation.Workflow;

namespace Pharmacy.Presentation.Module.Patient.CompositeViewModels
{
    /// <summary>
    /// Care plan notes of the active patient: the list of care plans and their notes, the detail
    /// of the selected note or of the selected care plan, and the note being created.
    /// </summary>
    public class PatientCarePlanNoteCompositeViewModel : CompositeViewModel
    {
        private readonly Lazy<IWorkflowClientController> _workflowClientController;
        private readonly Lazy<ICreateCarePlanNoteWorkflowProxy> _createCarePlanNoteWorkflowProxy;
        private readonly Lazy<IUpdateCarePlanNoteWorkflowProxy> _updateCarePlanNoteWorkflowProxy;
        private readonly Lazy<IPatientCarePlanNoteListViewModel> _patientCarePlanNoteList;
        private readonly Lazy<IPatientCarePlanNoteDetailViewModel> _patientCarePlanNoteDetail;
        private readonly Lazy<IPatientCarePlanNoteGroupDetailViewModel> _patientCarePlanNoteGroupDetail;
        private readonly DelegateCommand _carePlanNoteCreateCommand;
        private readonly DelegateCommand _carePlanNoteDeleteCommand;
        private readonly DelegateCommand _attachImagesCarePlanNoteCommand;
        private readonly DelegateCommand _printCarePlanCommand;
        private readonly DelegateCommand _createAppointmentCommand;
        private readonly DelegateCommand _createVirtualVisitCommand;
        private readonly DelegateCommand _createTaskItemCommand;
        private readonly DelegateCommand _carePlanCreateCommand;
        private readonly DelegateCommand _carePlanManageCommand;
        private readonly DelegateCommand _saveCarePlanNoteCommand;
        private readonly DelegateCommand _cancelSaveCarePlanNoteCommand;

        /// <summary>
        /// The note handed to the create workflow, shown while that workflow is selected.
        /// </summary>
        private CarePlanNoteDataContract _carePlanNoteInCreation;

        /// <summary>
        /// The care plan note workflow shown in the detail, or null when a saved note or nothing is
        /// shown.
        /// </summary>
        private IWorkflowDataContext _selectedWorkflow;

        private bool _isCarePlanNoteSelected;
        private bool _isCarePlanNoteGroupSelected;

        public PatientCarePlanNoteCompositeViewModel(Func<IWorkflowClientController> workflowClientControllerFactory, Func<ICreateCarePlanNoteWorkflowProxy> createCarePlanNoteWorkflowProxyFactory, Func<IUpdateCarePlanNoteWorkflowProxy> updateCarePlanNoteWorkflowProxyFactory)
            : base(typeof(PatientCarePlanNoteCompositeViewModel).Name)
        {
            _workflowClientController = new Lazy<IWorkflowClientController>(workflowClientControllerFactory);
            _createCarePlanNoteWorkflowProxy = new Lazy<ICreateCarePlanNoteWorkflowProxy>(createCarePlanNoteWorkflowProxyFactory);
            _updateCarePlanNoteWorkflowProxy = new Lazy<IUpdateCarePlanNoteWorkflowProxy>(updateCarePlanNoteWorkflowProxyFactory);
            _patientCarePlanNoteList = GetViewModelFactory<IPatientCarePlanNoteListViewModel>();
            _patientCarePlanNoteDetail = GetViewModelFactory<IPatientCarePlanNoteDetailViewModel>();
            _patientCarePlanNoteGroupDetail = GetViewModelFactory<IPatientCarePlanNoteGroupDetailViewModel>();

            EventManager.Subscribe<ViewActivateEvent>(OnViewActivate);
            EventManager.Subscribe<CreateCarePlanNoteEvent>(e => CreateCarePlanNote(e.CarePlan));
            EventManager.Subscribe<DeleteCarePlanNoteEvent>(OnDeleteCarePlanNote);
            EventManager.Subscribe<PublishConfirmationEvent>(OnPublishConfirmation);

            _carePlanNoteCreateCommand = new DelegateCommand(() => CreateCarePlanNote(PatientCarePlanNoteList.SelectedCarePlanNote?.CarePlan));
            _carePlanNoteDeleteCommand = new DelegateCommand(() => (PatientCarePlanNoteList.SelectedCarePlanNote as PatientCarePlanNoteItemViewModel)?.DeleteCarePlanNoteCommand.Execute());
            _attachImagesCarePlanNoteCommand = new DelegateCommand(() => PatientCarePlanNoteDetail.AddScannedImage(), () => IsCarePlanNoteSelected);
            _printCarePlanCommand = new DelegateCommand(PrintCarePlan);
            _createAppointmentCommand = new DelegateCommand(() => PatientCarePlanNoteDetail.CreateAppointment(), () => IsCarePlanNoteSelected);
            _createVirtualVisitCommand = new DelegateCommand(() => PatientCarePlanNoteDetail.CreateVirtualVisit(), () => IsCarePlanNoteSelected);
            _createTaskItemCommand = new DelegateCommand(() => PatientCarePlanNoteDetail.CreateCarePlanNoteFollowUp(), () => IsCarePlanNoteSelected);
            _carePlanCreateCommand = new DelegateCommand(() => EventManager.Publish(new ShowShellRibbonMenuSmartPopupEvent { Show = true, SmartPopupType = Infrastructure.DataContract.Enum.ShellRibbonMenuSmartPopupType.PatientCarePlans }));
            _carePlanManageCommand = new DelegateCommand(ManageCarePlans);

            RegisterCommands(this, ButtonCommandContext.CarePlanNote);

            // The tool bar's save and cancel run on the workflow of the note shown; the view model
            // is a singleton, so they are registered once.
            _saveCarePlanNoteCommand = new DelegateCommand(() => _createCarePlanNoteWorkflowProxy.Value.SaveCarePlanNote(_selectedWorkflow), () => _createCarePlanNoteWorkflowProxy.Value.CanSaveCarePlanNote(_selectedWorkflow));
            _cancelSaveCarePlanNoteCommand = new DelegateCommand(() => _createCarePlanNoteWorkflowProxy.Value.CancelCarePlanNote(_selectedWorkflow), () => _createCarePlanNoteWorkflowProxy.Value.CanCancelCarePlanNote(_selectedWorkflow));
            PatientCarePlanNoteCommands.SaveCarePlanNoteCompositeCommand.RegisterCommand(_saveCarePlanNoteCommand);
            PatientCarePlanNoteCommands.CancelSaveCarePlanNoteCompositeCommand.RegisterCommand(_cancelSaveCarePlanNoteCommand);
            _createCarePlanNoteWorkflowProxy.Value.OnRefreshState.Event += (sender, e) => RefreshSaveCancel();
            _updateCarePlanNoteWorkflowProxy.Value.OnInitializeRequestData.Event += OnUpdateCarePlanNoteRequestData;
        }

        #region Properties

        private IWorkflowClientController WorkflowClientController => _workflowClientController.Value;

        public IPatientCarePlanNoteListViewModel PatientCarePlanNoteList
        {
            get
            {
                var list = _patientCarePlanNoteList.Value;
                list.ParentCompositeViewModel = this;
                return list;
            }
        }

        public IPatientCarePlanNoteDetailViewModel PatientCarePlanNoteDetail
        {
            get
            {
                var detail = _patientCarePlanNoteDetail.Value;
                detail.ParentCompositeViewModel = this;
                return detail;
            }
        }

        public IPatientCarePlanNoteGroupDetailViewModel PatientCarePlanNoteGroupDetail
        {
            get
            {
                var groupDetail = _patientCarePlanNoteGroupDetail.Value;
                groupDetail.ParentCompositeViewModel = this;
                return groupDetail;
            }
        }

        /// <summary>
        /// True while a note (or the note in creation) fills the detail region.
        /// </summary>
        public bool IsCarePlanNoteSelected
        {
            get { return _isCarePlanNoteSelected; }
            set
            {
                if (_isCarePlanNoteSelected != value)
                {
                    _isCarePlanNoteSelected = value;
                    RaisePropertyChanged(() => IsCarePlanNoteSelected);
                    _attachImagesCarePlanNoteCommand.RaiseCanExecuteChanged();
                    _createAppointmentCommand.RaiseCanExecuteChanged();
                    _createVirtualVisitCommand.RaiseCanExecuteChanged();
                    _createTaskItemCommand.RaiseCanExecuteChanged();
                }
            }
        }

        /// <summary>
        /// True while a care plan and its notes fill the group detail region.
        /// </summary>
        public bool IsCarePlanNoteGroupSelected
        {
            get { return _isCarePlanNoteGroupSelected; }
            set
            {
                if (_isCarePlanNoteGroupSelected != value)
                {
                    _isCarePlanNoteGroupSelected = value;
                    RaisePropertyChanged(() => IsCarePlanNoteGroupSelected);
                }
            }
        }

        /// <summary>
        /// The ribbon's create note button: a note in the care plan of the selected item, or in a
        /// new care plan when nothing is selected.
        /// </summary>
        public ICommand CarePlanNoteCreateCommand => _carePlanNoteCreateCommand;

        /// <summary>
        /// The ribbon's delete note button: the note selected in the list.
        /// </summary>
        public ICommand CarePlanNoteDeleteCommand => _carePlanNoteDeleteCommand;

        /// <summary>
        /// The ribbon's attach images button: scanned images attached to the note shown.
        /// </summary>
        public ICommand AttachImagesCarePlanNoteCommand => _attachImagesCarePlanNoteCommand;

        public ICommand PrintCarePlanCommand => _printCarePlanCommand;

        /// <summary>
        /// The ribbon's appointment, virtual visit and follow-up buttons: linked to the note shown.
        /// </summary>
        public ICommand CreateAppointmentCommand => _createAppointmentCommand;

        public ICommand CreateVirtualVisitCommand => _createVirtualVisitCommand;

        public ICommand CreateTaskItemCommand => _createTaskItemCommand;

        /// <summary>
        /// The ribbon's care plan buttons: the patient's care plans popup and the templates manager.
        /// </summary>
        public ICommand CarePlanCreateCommand => _carePlanCreateCommand;

        public ICommand CarePlanManageCommand => _carePlanManageCommand;

        #endregion

        #region Methods

        /// <summary>
        /// Called by the list when its selection changes: a note goes to the detail, a care plan
        /// with its notes to the group detail.
        /// </summary>
        public void OnCarePlanNoteSelected(PatientCarePlanNoteBaseItemViewModel selectedCarePlanNote)
        {
            _selectedWorkflow = null;
            RefreshSaveCancel();

            var carePlanNoteItem = selectedCarePlanNote as PatientCarePlanNoteItemViewModel;
            if (carePlanNoteItem != null)
            {
                IsCarePlanNoteGroupSelected = false;
                PatientCarePlanNoteDetail.RefreshView(carePlanNoteItem.CarePlanNote, true, false);
                IsCarePlanNoteSelected = true;
                return;
            }

            var carePlanNoteGroup = selectedCarePlanNote as PatientCarePlanNoteGroupItemViewModel;
            if (carePlanNoteGroup != null)
            {
                IsCarePlanNoteSelected = false;
                PatientCarePlanNoteGroupDetail.RefreshView(carePlanNoteGroup.CarePlan,
                    PatientCarePlanNoteList.CarePlanNoteList.OfType<PatientCarePlanNoteItemViewModel>().Where(n => n.Parent == carePlanNoteGroup).ToList());
                return;
            }

            IsCarePlanNoteSelected = false;
            IsCarePlanNoteGroupSelected = false;
        }

        /// <summary>
        /// Starts the create workflow of a note, in the given care plan or in a new one.
        /// </summary>
        public void CreateCarePlanNote(CarePlanDataContract carePlan)
        {
            var masterWorkflow = WorkflowClientController.CurrentMasterWorkflowDataContext;
            if (masterWorkflow == null)
            {
                return;
            }

            _carePlanNoteInCreation = new CarePlanNoteDataContract { CarePlan = carePlan ?? new CarePlanDataContract() };
            _createCarePlanNoteWorkflowProxy.Value.Create(masterWorkflow, _carePlanNoteInCreation);
            PatientCarePlanNoteList.RefreshView(null, true, true);
        }

        /// <summary>
        /// A note's delete asks for confirmation first; its restore updates it at once. Both apply to
        /// the note selected in the list.
        /// </summary>
        private void OnDeleteCarePlanNote(DeleteCarePlanNoteEvent e)
        {
            if (e.Restore)
            {
                UpdateSelectedCarePlanNote(null);
                return;
            }

            EventManager.Publish(new ShowShellRibbonMenuSmartPopupEvent { Show = true, SmartPopupType = ShellRibbonMenuSmartPopupType.PatientCarePlanNoteConfirmDelete });
        }

        private void OnPublishConfirmation(PublishConfirmationEvent e)
        {
            if (e.Type == ConfirmationType.DeleteCarePlanNote)
            {
                UpdateSelectedCarePlanNote(DateTime.UtcNow);
            }
        }

        /// <summary>
        /// Starts the automatic update workflow of the selected note with its deletion date set
        /// (delete) or cleared (restore).
        /// </summary>
        private void UpdateSelectedCarePlanNote(DateTime? deleted)
        {
            var masterWorkflow = WorkflowClientController.CurrentMasterWorkflowDataContext;
            var carePlanNoteItem = PatientCarePlanNoteList.SelectedCarePlanNote as PatientCarePlanNoteItemViewModel;
            if (masterWorkflow == null || carePlanNoteItem == null)
            {
                return;
            }

            var carePlanNote = (CarePlanNoteDataContract)carePlanNoteItem.CarePlanNote.Clone();
            carePlanNote.Deleted = deleted;
            _updateCarePlanNoteWorkflowProxy.Value.Update(carePlanNote, masterWorkflow.MasterIdentifier, true);
        }

        /// <summary>
        /// The update workflow asks for its note: it is answered with the note it was started with.
        /// </summary>
        private void OnUpdateCarePlanNoteRequestData(object sender, InitializeRequestDataEventArgs e)
        {
            if (e.RequestName == _updateCarePlanNoteWorkflowProxy.Value.GetCarePlanNoteDataContractRequest())
            {
                _updateCarePlanNoteWorkflowProxy.Value.SaveCarePlanNote(e.WorkflowDataContext);
            }
        }

        /// <summary>
        /// Shows the note of the create workflow open on the active patient, if there is one.
        /// </summary>
        public void SelectCreateWorkflow()
        {
            var masterWorkflow = WorkflowClientController.CurrentMasterWorkflowDataContext;
            var createWorkflow = masterWorkflow == null ? null : WorkflowClientController.IsCreateCarePlanExist(masterWorkflow.MasterUniqueId);
            if (createWorkflow == null || _carePlanNoteInCreation == null)
            {
                return;
            }

            _selectedWorkflow = createWorkflow;
            RefreshSaveCancel();
            IsCarePlanNoteGroupSelected = false;
            PatientCarePlanNoteDetail.RefreshView(_carePlanNoteInCreation, true, false);
            IsCarePlanNoteSelected = true;
            SetFocus(WorkflowType.CreateCarePlanNote);
        }

        public bool IsWorkflowSelected()
        {
            return _selectedWorkflow != null;
        }

        public bool IsUpdateWorkflowSelected()
        {
            return _selectedWorkflow != null && _selectedWorkflow.WorkflowType == WorkflowType.UpdateCarePlanNote;
        }

        /// <summary>
        /// Puts the focus on the note of the detail when a note is shown, for any workflow type or
        /// for the one named.
        /// </summary>
        public bool SetFocus(WorkflowType workflowType)
        {
            if (!IsCarePlanNoteSelected)
            {
                return false;
            }

            if (workflowType != WorkflowType.Unknown && (_selectedWorkflow == null || _selectedWorkflow.WorkflowType != workflowType))
            {
                return false;
            }

            PatientCarePlanNoteDetail.SetFocusOnNote();
            return true;
        }

        /// <summary>
        /// Opens the care plan templates manager.
        /// </summary>
        public void ManageCarePlans()
        {
            EventManager.Publish(new ShowShellRibbonMenuSmartPopupEvent
            {
                Show = true,
                SmartPopupType = Infrastructure.DataContract.Enum.ShellRibbonMenuSmartPopupType.CarePlanTemplateManager
            });
        }

        /// <summary>
        /// Opens the print popup on the care plan and the note selected in the list.
        /// </summary>
        private void PrintCarePlan()
        {
            var selected = PatientCarePlanNoteList.SelectedCarePlanNote;
            EventManager.Publish<ShowShellRibbonMenuSmartPopupEvent>(new ShowShellRibbonMenuSmartPopupEventWithData<Tuple<CarePlanDataContract, CarePlanNoteDataContract>>
            {
                Show = true,
                SmartPopupType = ShellRibbonMenuSmartPopupType.PrintCarePlan,
                AdditionalData = Tuple.Create(selected?.CarePlan, (selected as PatientCarePlanNoteItemViewModel)?.CarePlanNote)
            });
        }

        /// <summary>
        /// A web link of a note opens in the browser; any other link is left to the caller.
        /// </summary>
        public bool HyperlinkClicked(string url)
        {
            Uri uri;
            if (!Uri.TryCreate(url, UriKind.Absolute, out uri) || (uri.Scheme != Uri.UriSchemeHttp && uri.Scheme != Uri.UriSchemeHttps))
            {
                return false;
            }

            Process.Start(uri.AbsoluteUri);
            return true;
        }

        /// <summary>
        /// Re-evaluates the note's save and cancel and tells the tool bar, when the workflow shown
        /// or its state changes.
        /// </summary>
        private void RefreshSaveCancel()
        {
            _saveCarePlanNoteCommand.RaiseCanExecuteChanged();
            _cancelSaveCarePlanNoteCommand.RaiseCanExecuteChanged();
            EventManager.Publish(new PatientCarePlanNoteSaveCancelCanExecuteChangedEvent());
        }

        private void OnViewActivate(ViewActivateEvent e)
        {
            // The list is reloaded for the active patient each time the care plan notes view opens.
            if (e.ViewKey == ViewportViews.CarePlanNote.ToString())
            {
                PatientCarePlanNoteList.RefreshView(null, false, false);
            }
        }

        #endregion
    }
}
