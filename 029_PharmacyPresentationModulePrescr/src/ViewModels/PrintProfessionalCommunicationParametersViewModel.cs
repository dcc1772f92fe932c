using System;
using System.Collections.Generic;
using System.Linq;
using Infrastructure.DataContract;
using Infrastructure.DataContract.CDM;
using Infrastructure.DataContract.CDM.Enum;
using Infrastructure.DataContract.Enum;
using Infrastructure.Workflow.Client.Interface.Printing;
using Microsoft.Practices.Prism.Commands;
using Pharmacy.DataContract.Prescription;
using Pharmacy.DataContract.Printing;
using Pharmacy.Presentation.Container;
using Pharmacy.Presentation.Helpers;
using Pharmacy.Presentation.Model;
using Pharmacy.Presentation.PrismEvent;
using Pharmacy.Presentation.ViewModel;
using Pharmacy.Presentation.ViewModel.Interface;
using Pharmacy.Presentation.Workflow;

namespace Pharmacy.Presentation.Module.Prescription.ViewModels
{
    /// <summary>
    /// The "print professional communication" popup: the recipient (a prescriber), the priority,
    /// the reason and the comments of a communication about the active patient's prescriptions,
    /// printed with the professional communication template.
    /// </summary>
    public class PrintProfessionalCommunicationParametersViewModel : ContainerViewModel
    {
        #region Fields

        private readonly Lazy<IWorkflowClientController> _workflowClientControllerFactory;
        private readonly Lazy<IPrintingWorkflowProxy> _printingWorkflowProxyFactory;

        private List<PrescriptionServiceDataContract> _prescriptionServices;
        private HealthProfessionalDataContract _recipient;
        private PatientDocumentPriority _priority;
        private string _communicationReason;
        private string _comments;
        private bool _printPreview = true;
        private ObservableConcurrentCollection<EnumViewModel<PatientDocumentPriority>> _priorityList;

        #endregion

        public PrintProfessionalCommunicationParametersViewModel(IPrescriberSearchViewModel prescriberSearchViewModel,
            Func<IWorkflowClientController> workflowClientControllerFactory, Func<IPrintingWorkflowProxy> printingWorkflowProxyFactory)
            : base(typeof(PrintProfessionalCommunicationParametersViewModel).Name)
        {
            _workflowClientControllerFactory = new Lazy<IWorkflowClientController>(workflowClientControllerFactory);
            _printingWorkflowProxyFactory = new Lazy<IPrintingWorkflowProxy>(printingWorkflowProxyFactory);

            PrescriberSearchViewModel = prescriberSearchViewModel;
            PrescriberSearchViewModel.SearchResultChosenEvent += OnPrescriberSearchResultChosen;
            PrescriberSearchViewModel.SearchStringChangingEvent += OnPrescriberSearchStringChanging;

            PrintCommand = new DelegateCommand(PrintCommandExecute, PrintCommandCanExecute);
            CancelCommand = new DelegateCommand(CancelCommandExecute);

            EventManager.Subscribe<ApplicationInactiveEvent>(e => CancelCommandExecute());
            EventManager.Subscribe<ShowShellRibbonMenuSmartPopupEvent>(e =>
            {
                if (e.Show && e.SmartPopupType == ShellRibbonMenuSmartPopupType.PrintProfessionalCommunication)
                {
                    // The prescriptions the communication is about come with the event, as for the
                    // patient file notes; without them only the patient is printed.
                    var dataEvent = e as ShowShellRibbonMenuSmartPopupEventWithData<PrintPatientFileNotesAdditionalData>;
                    _prescriptionServices = dataEvent?.AdditionalData?.PrescriptionServices;
                }
            });
        }

        private IWorkflowClientController WorkflowClientController { get { return _workflowClientControllerFactory.Value; } }

        private IPrintingWorkflowProxy PrintingWorkflowProxy { get { return _printingWorkflowProxyFactory.Value; } }

        #region Properties

        public IPrescriberSearchViewModel PrescriberSearchViewModel { get; private set; }

        public HealthProfessionalDataContract Recipient
        {
            get { return _recipient; }
            set
            {
                _recipient = value;
                RaisePropertyChanged(() => Recipient);
                PrintCommand.RaiseCanExecuteChanged();
            }
        }

        public ObservableConcurrentCollection<EnumViewModel<PatientDocumentPriority>> PriorityList =>
            _priorityList ?? (_priorityList = EnumViewModel<PatientDocumentPriority>.GetItems());

        public PatientDocumentPriority Priority
        {
            get { return _priority; }
            set
            {
                _priority = value;
                RaisePropertyChanged(() => Priority);
            }
        }

        public string CommunicationReason
        {
            get { return _communicationReason; }
            set
            {
                _communicationReason = value;
                RaisePropertyChanged(() => CommunicationReason);
            }
        }

        public string Comments
        {
            get { return _comments; }
            set
            {
                _comments = value;
                RaisePropertyChanged(() => Comments);
            }
        }

        public bool PrintPreview
        {
            get { return _printPreview; }
            set
            {
                _printPreview = value;
                RaisePropertyChanged(() => PrintPreview);
            }
        }

        public DelegateCommand PrintCommand { get; private set; }

        public DelegateCommand CancelCommand { get; private set; }

        #endregion

        #region Command handlers

        private void PrintCommandExecute()
        {
            var printingParam = new PrintingProfessionalCommunicationParamDataContract
            {
                TemplateType = PrintingTemplateType.ProfessionalCommunication,
                NumberOfCopies = 1,
                Patient = ViewModelFactory.ApplicationContext.ActivePatient,
                PrescriptionServices = _prescriptionServices != null
                    ? _prescriptionServices.Select(ps => new DataContractBase(ps.Id, ps.UniqueId)).ToList()
                    : null,
                Recipient = Recipient,
                Comments = Comments,
                ResponsiblePharmacistUniqueId = ViewModelFactory.UserContextManager.Current.ResponsiblePharmacist,
                Priority = Priority,
                CommunicationReason = CommunicationReason
            };

            PrintingWorkflowProxy.ExecutePrinting(WorkflowClientController.CurrentMasterWorkflowDataContext.MasterIdentifier, printingParam, !PrintPreview, PrintPreview);

            ClosePopup();
        }

        /// <summary>
        /// A communication needs its recipient.
        /// </summary>
        private bool PrintCommandCanExecute()
        {
            return Recipient != null;
        }

        private void CancelCommandExecute()
        {
            ClosePopup();
        }

        #endregion

        #region Methods

        private void OnPrescriberSearchResultChosen(object sender, SearchResultChosenEventArgs e)
        {
            if (e.Choice?.Value is HealthProfessionalDataContract prescriber)
            {
                Recipient = prescriber;
            }
        }

        private void OnPrescriberSearchStringChanging(object sender, SearchStringChangedEventArgs e)
        {
            if (Recipient != null)
            {
                Recipient = null;
            }
        }

        /// <summary>
        /// Hides the popup, then clears the entries so the next opening starts empty.
        /// </summary>
        private void ClosePopup()
        {
            EventManager.Publish(new ShowShellRibbonMenuSmartPopupEvent
            {
                Show = false,
                SmartPopupType = ShellRibbonMenuSmartPopupType.PrintProfessionalCommunication
            });

            _prescriptionServices = null;
            Recipient = null;
            Priority = PatientDocumentPriority.None;
            CommunicationReason = null;
            Comments = null;
            PrintPreview = true;
        }

        #endregion
    }
}
