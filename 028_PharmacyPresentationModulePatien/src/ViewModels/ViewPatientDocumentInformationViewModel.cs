/*
 * Runs a popup that displays one patient document and lets the user jump from one of its details
 * to that prescription. It loads a document when a show event for this popup type arrives carrying
 * the document. It reduces that document to display strings and a detail list ordered by Rx
 * number. Closing, whether by command, after navigation, or on application inactivity, publishes a
 * hide event and clears every field. The next show therefore starts empty. The workflow controller
 * is resolved only when first needed.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using Infrastructure.Common.Extension;
using Infrastructure.Common.Helpers;
using Infrastructure.DataContract.Enum;
using Infrastructure.DataContract.Helper;
using Infrastructure.DataContract.Interface;
using Infrastructure.DataContract.Workflow;
using Infrastructure.Workflow.Client.Interface;
using Microsoft.Practices.Prism.Commands;
using Pharmacy.DataContract.Patient;
using Pharmacy.Presentation.Container;
using Pharmacy.Presentation.Helpers;
using Pharmacy.Presentation.Module.Patient.Views;
using Pharmacy.Presentation.PrismEvent;
using Pharmacy.Presentation.Workflow;

namespace Pharmacy.Presentation.Module.Patient.ViewModels
{
    public class ViewPatientDocumentInformationViewModel : ContainerViewModel
    {
        private PatientDocumentDataContract _patientDocument;
        /// <summary>
        /// Wrapped in Lazy, so the supplied factory runs only on the first navigation and that
        /// controller is reused afterwards.
        /// </summary>
        private readonly Lazy<IWorkflowClientController> _workflowClientControllerFactory;
        private string _date;
        private string _documentType;
        private string _healthProfessional;
        private string _priorityDisplayText;
        private string _note;
        private string _creationUserFullName;
        private string _product;
        private ObservableCollection<PatientDocumentDetailViewModel> _details;

        private IWorkflowClientController WorkflowClientController => _workflowClientControllerFactory.Value;

        public ViewPatientDocumentInformationViewModel(
            Func<IWorkflowClientController> workflowClientControllerFactory)
            : base(typeof(ViewPatientDocumentInformationViewModel).Name)
        {
            _workflowClientControllerFactory = new Lazy<IWorkflowClientController>(workflowClientControllerFactory);

            CloseCommand = new DelegateCommand(CloseCommandExecute);
            NavigateToPrescriptionCommand = new DelegateCommand<PatientDocumentDetailViewModel>(NavigateToPrescriptionCommandExecute);

            // Starts with all fields cleared; values arrive only through the show event below.
            InitializeData();

            // Hiding on inactivity also clears the loaded document, because it goes through
            // ClosePopup.
            EventManager.Subscribe<ApplicationInactiveEvent>(e => CloseCommandExecute());

            EventManager.Subscribe<ShowShellRibbonMenuSmartPopupEvent>(e =>
            {
                // The hide request published by ClosePopup has Show set to false, so this handler
                // ignores it. A show request is loaded only when the event carries a
                // PatientDocumentDataContract.
                if (e.Show && e.SmartPopupType == ShellRibbonMenuSmartPopupType.ViewPatientDocumentInformation)
                {
                    var showShellRibbonMenuSmartPopupEventWithData = e as ShowShellRibbonMenuSmartPopupEventWithData<PatientDocumentDataContract>;
                    if (showShellRibbonMenuSmartPopupEventWithData != null)
                    {
                        LoadData(showShellRibbonMenuSmartPopupEventWithData.AdditionalData);
                    }
                }
            });
        }

        public string Date
        {
            get => _date;
            set
            {
                _date = value;
                RaisePropertyChanged(() => Date);
            }
        }

        public string DocumentType
        {
            get => _documentType;
            set
            {
                _documentType = value;
                RaisePropertyChanged(() => DocumentType);
            }
        }

        public string HealthProfessional
        {
            get => _healthProfessional;
            set
            {
                _healthProfessional = value;
                RaisePropertyChanged(() => HealthProfessional);
            }
        }

        public string PriorityDisplayText
        {
            get => _priorityDisplayText;
            set
            {
                _priorityDisplayText = value;
                RaisePropertyChanged(() => PriorityDisplayText);
            }
        }

        public string Note
        {
            get => _note;
            set
            {
                _note = value;
                RaisePropertyChanged(() => Note);
            }
        }

        public string CreationUserFullName
        {
            get => _creationUserFullName;
            set
            {
                _creationUserFullName = value;
                RaisePropertyChanged(() => CreationUserFullName);
            }
        }

        public string Product
        {
            get => _product;
            set
            {
                _product = value;
                RaisePropertyChanged(() => Product);
            }
        }

        public ObservableCollection<PatientDocumentDetailViewModel> Details
        {
            get => _details;
            set
            {
                _details = value;
                RaisePropertyChanged(() => Details);
            }
        }

        public DelegateCommand CloseCommand { get; private set; }

        public DelegateCommand<PatientDocumentDetailViewModel> NavigateToPrescriptionCommand { get; private set; }

        private void CloseCommandExecute()
        {
            ClosePopup();
        }

        private void NavigateToPrescriptionCommandExecute(PatientDocumentDetailViewModel patientDocumentDetailViewModel)
        {
            // Needs the loaded document's patient for the patient id and the clicked detail's
            // contract for the prescription id. If either is missing, the command does nothing.
            if (_patientDocument?.Patient == null || patientDocumentDetailViewModel?.PatientDocumentDetailDataContract == null)
            {
                return;
            }

            // Opens the consultation on the prescription instead of the patient file, and forces
            // selection of the prescription given by the detail's Rx unique id.
            var consultationPatientFileParameter =
                new ConsultationPatientFileParameter(_patientDocument.Patient.UniqueId)
                {
                    ShowPatientFile = false,
                    ForceSelectionPrescription = true,
                    ShowPrescription = true,
                    PrescriptionIdentifier = patientDocumentDetailViewModel.PatientDocumentDetailDataContract.PrescriptionRxUniqueId,
                    PrescriptionServiceUniqueId = Guid.Empty,
                };

            WorkflowClientController.StartConsultationPatientFile(consultationPatientFileParameter);

            // Closing after starting the workflow also resets this view model's fields.
            ClosePopup();
        }

        /// <summary>
        /// Publishes a hide request for this popup type, then clears all state so a later show does
        /// not show the previous document.
        /// </summary>
        private void ClosePopup()
        {
            var showShellRibbonMenuSmartPopupEvent = new ShowShellRibbonMenuSmartPopupEvent
            {
                Show = false,
                SmartPopupType = ShellRibbonMenuSmartPopupType.ViewPatientDocumentInformation
            };

            EventManager.Publish(showShellRibbonMenuSmartPopupEvent);
            InitializeData();
        }

        /// <summary>
        /// Sets the stored document and every bound property to null; each setter raises its own
        /// change notification.
        /// </summary>
        private void InitializeData()
        {
            _patientDocument = null;
            Date = null;
            DocumentType = null;
            HealthProfessional = null;
            PriorityDisplayText = null;
            Note = null;
            CreationUserFullName = null;
            Product = null;
            Details = null;
        }

        private void LoadData(PatientDocumentDataContract patientDocument)
        {
            // A null document leaves the current values unchanged.
            if (patientDocument == null)
            {
                return;
            }

            _patientDocument = patientDocument;
            // The creation date is converted to local time and formatted in the application's
            // active culture.
            Date = patientDocument.CreationDate.ToLocalTime().GetLocalizedDateTime(LanguageHelper.ConvertToCultureInfo(ViewModelFactory.ApplicationContext.ActiveCultureName));
            DocumentType = EnumHelper.GetLocalizedText(patientDocument.DocumentType);
            // A missing health professional shows as an empty string rather than null.
            HealthProfessional = patientDocument.HealthProfessional != null
                ? patientDocument.HealthProfessional.FullName()
                : string.Empty;
            PriorityDisplayText = patientDocument.PriorityDisplayText();
            Note = patientDocument.Note;
            CreationUserFullName = patientDocument.CreationUserFullName;
            Product = patientDocument.Product;

            // Each detail is wrapped in a PatientDocumentDetailViewModel and ordered by
            // PrescriptionRxNumber. When the document has no details, Details keeps its current
            // value, which is null after InitializeData.
            if (patientDocument.Details != null)
            {
                Details = new ObservableCollection<PatientDocumentDetailViewModel>(
                    patientDocument.Details.OrderBy(d => d.PrescriptionRxNumber).Select(d => new PatientDocumentDetailViewModel(d)));
            }
        }
    }
}
