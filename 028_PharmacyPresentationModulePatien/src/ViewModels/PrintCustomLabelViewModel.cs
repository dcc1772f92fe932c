using Infrastructure.DataContract.Enum;
using Infrastructure.DataContract.Interface;
using Infrastructure.Workflow.Client.Interface.Printing;
using Microsoft.Practices.Prism.Commands;
using Infrastructure.DataContract.CDM.Enum;
using Pharmacy.DataContract.Patient;
using Pharmacy.DataContract.Printing;
using Pharmacy.Presentation.Container;
using Pharmacy.Presentation.PrismEvent;
using Pharmacy.Presentation.Workflow;
using System;

namespace Pharmacy.Presentation.Module.Patient.ViewModels
{
    /// <summary>
    /// ViewModel for the Print Custom Label.
    /// </summary>
    public class PrintCustomLabelViewModel : ContainerViewModel
    {
        #region Fields

        /// <summary>
        /// Lazy instance for the function that provides the WorkflowClientController
        /// </summary>
        private readonly Lazy<IWorkflowClientController> _workflowClientControllerFactory;

        /// <summary>
        /// Lazy instance for the function that provides the PrintingWorkflowProxy
        /// </summary>
        private readonly Lazy<IPrintingWorkflowProxy> _printingWorkflowProxyFactory;

        /// <summary>
        /// Lazy instance for the function that provides the PrintingWithoutConsultationWorkflowProxy
        /// </summary>
        private readonly Lazy<IPrintingWithoutConsultationWorkflowProxy> _printingWithoutConsultationWorkflowProxy;

        /// <summary>
        /// Holds the value for the text of the first section of the note
        /// </summary>
        private string _noteSection1;
        
        /// <summary>
        /// Holds the value for the text of the second section of the note
        /// </summary>
        private string _noteSection2;
        
        /// <summary>
        /// Holds the value for the text of the third section of the note
        /// </summary>
        private string _noteSection3;

        /// <summary>
        /// Holds the value for the boolean option to print the patient phn barcode
        /// </summary>
        private bool _printPatientPhnBarcode;

        /// <summary>
        /// Holds the value for the boolean that indicates wheter the print patient phn barcode check box is enabled
        /// </summary>
        private bool _isPrintPatientPhnBarcodeCheckBoxEnabled;

        /// <summary>
        /// Holds the value for the boolean option to indicate wheter to preview the document or not
        /// </summary>
        private bool _printPreview;

        /// <summary>
        /// Holds the value for the number of copies to print. It is only used in PrintPreview is set to false.
        /// </summary>
        private int? _numberOfCopies;

        #endregion

        #region Constructor

        public PrintCustomLabelViewModel(
            Func<IWorkflowClientController> workflowClientControllerFactory,
            Func<IPrintingWorkflowProxy> printingWorkflowProxyFactory,
            Func<IPrintingWithoutConsultationWorkflowProxy> printingWithoutConsultationWorkflowProxyFactory) : base(typeof(PrintCustomLabelViewModel).Name)
        {
            _workflowClientControllerFactory = new Lazy<IWorkflowClientController>(workflowClientControllerFactory);
            _printingWorkflowProxyFactory = new Lazy<IPrintingWorkflowProxy>(printingWorkflowProxyFactory);
            _printingWithoutConsultationWorkflowProxy = new Lazy<IPrintingWithoutConsultationWorkflowProxy>(printingWithoutConsultationWorkflowProxyFactory);

            PrintCommand = new DelegateCommand(PrintCommandExecute);
            CancelCommand = new DelegateCommand(CancelCommandExecute);

            // The label popup closes when the application goes inactive, in the same way as the
            // lab results popup.
            EventManager.Subscribe<ApplicationInactiveEvent>((e) => 
            { 
               CancelCommandExecute(); 
            });

            // Each opening resets the note lines, the barcode choice, preview and copies, and
            // refills the patient name for the current patient.
            EventManager.Subscribe<ShowShellRibbonMenuSmartPopupEvent>(e =>
            {
                if (e.Show && e.SmartPopupType == ShellRibbonMenuSmartPopupType.PrintCustomLabel)
                {
                    InitializeOptions();
                }
            });
        }

        #endregion

        #region Properties

        /// <summary>
        /// Protected instance of the service controller for the workflow client
        /// </summary>
        protected IWorkflowClientController WorkflowClientController => _workflowClientControllerFactory.Value;

        /// <summary>
        /// Gets the printing workflow client
        /// </summary>
        protected IPrintingWorkflowProxy PrintingWorkflowProxy => _printingWorkflowProxyFactory.Value;

        protected IPrintingWithoutConsultationWorkflowProxy PrintingWithoutConsultationWorkflowProxy => _printingWithoutConsultationWorkflowProxy.Value;

        /// <summary>
        /// Gets or sets the text of the first section of the note
        /// </summary>
        public string NoteSection1
        {
            get { return _noteSection1; }
            set
            {
                _noteSection1 = value;
                RaisePropertyChanged(() => NoteSection1);
            }
        }

        /// <summary>
        /// Gets or sets the text of the second section of the note
        /// </summary>
        public string NoteSection2
        {
            get { return _noteSection2; }
            set
            {
                _noteSection2 = value;
                RaisePropertyChanged(() => NoteSection2);
            }
        }

        /// <summary>
        /// Gets or sets the text of the third section of the note
        /// </summary>
        public string NoteSection3
        {
            get { return _noteSection3; }
            set
            {
                _noteSection3 = value;
                RaisePropertyChanged(() => NoteSection3);
            }
        }

        /// <summary>
        /// Gets or sets the boolean option to print the patient phn barcode
        /// </summary>
        public bool PrintPatientPhnBarcode
        {
            get { return _printPatientPhnBarcode; }
            set
            {
                _printPatientPhnBarcode = value;
                RaisePropertyChanged(() => PrintPatientPhnBarcode);
            }
        }

        /// <summary>
        /// Gets or sets the boolean option to determine wheter the print Patient Phn Barcode check box is enabled or not
        /// </summary>
        public bool IsPrintPatientPhnBarcodeCheckBoxEnabled
        {
            get { return _isPrintPatientPhnBarcodeCheckBoxEnabled; }
            set
            {
                _isPrintPatientPhnBarcodeCheckBoxEnabled = value;
                RaisePropertyChanged(() => IsPrintPatientPhnBarcodeCheckBoxEnabled);
            }
        }

        /// <summary>
        /// Gets or sets the boolean option to indicate wheter to preview the document or not
        /// </summary>
        public bool PrintPreview
        {
            get { return _printPreview; }
            set
            {
                _printPreview = value;
                RaisePropertyChanged(() => PrintPreview);
            }
        }

        /// <summary>
        /// Gets or sets the value for the number of copies to print. It is only used in PrintPreview is set to false.
        /// </summary>
        public int? NumberOfCopies
        {
            get { return _numberOfCopies; }
            set
            {
                _numberOfCopies = value;
                RaisePropertyChanged(() => NumberOfCopies);
            }
        }

        #endregion

        #region Commands

        /// <summary>
        /// Gets the print command
        /// </summary>
        public DelegateCommand PrintCommand { get; private set; }
        
        /// <summary>
        /// Gets the cancel comman
        /// </summary>
        public DelegateCommand CancelCommand { get; private set; }

        #endregion

        #region Methods

        /// <summary>
        /// Executes the print command
        /// </summary>
        private void PrintCommandExecute()
        {
            // The popup closes before printing, so it is already gone whichever printing path runs
            // below.
            ClosePopup();

            var data = new PrintCustomLabelParamDataContract
            {
                TemplateType = PrintingTemplateType.PatientLabel,
                NoteSection1 = NoteSection1,
                NoteSection2 = NoteSection2,
                NoteSection3 = NoteSection3,
                PrintPatientPhnBarcode = PrintPatientPhnBarcode,
                FullPatient = ViewModelFactory.ApplicationContext.ActivePatient,
                NumberOfCopies = NumberOfCopies ?? 1,
            };

            // The health number is only attached when the barcode is requested. This checkbox can
            // only be enabled when the patient has a non-blank primary number.
            if (PrintPatientPhnBarcode)
            {
                data.PatientPhn = ViewModelFactory.ApplicationContext.ActivePatient.PrimaryPhn();
            }

            // With no active master workflow, the label is printed through the proxy that needs no
            // consultation, so a label can still be printed outside one.
            if (WorkflowClientController.CurrentMasterWorkflowDataContext != null)
            {
                PrintingWorkflowProxy.ExecutePrinting(WorkflowClientController.CurrentMasterWorkflowDataContext.MasterIdentifier, data, !PrintPreview, PrintPreview);
            }
            else
            {
                PrintingWithoutConsultationWorkflowProxy.ExecutePrintingWithoutConsultation(data, !PrintPreview, PrintPreview);
            }
        }

        /// <summary>
        /// Executes the cancel command
        /// </summary>
        private void CancelCommandExecute()
        {
            ClosePopup();
        }

        /// <summary>
        /// Closes the custom label printing popup.
        /// </summary>
        private void ClosePopup()
        {
            var showShellRibbonMenuSmartPopupEvent = new ShowShellRibbonMenuSmartPopupEvent
            {
                Show = false,
                SmartPopupType = ShellRibbonMenuSmartPopupType.PrintCustomLabel
            };

            EventManager.Publish(showShellRibbonMenuSmartPopupEvent);
        }

        /// <summary>
        /// Refreshes the options
        /// </summary>
        private void InitializeOptions()
        {
            NoteSection1 = null;
            NoteSection2 = null;
            NoteSection3 = null;
            // The barcode option is only offered when there is an active patient with a non-blank
            // primary health number.
            IsPrintPatientPhnBarcodeCheckBoxEnabled = ViewModelFactory.ApplicationContext?.ActivePatient != null && !string.IsNullOrWhiteSpace(ViewModelFactory.ApplicationContext.ActivePatient.PrimaryPhn());
            // The configured default is applied only when the checkbox is enabled, so the barcode
            // is never preselected for a patient who has no number.
            PrintPatientPhnBarcode = IsPrintPatientPhnBarcodeCheckBoxEnabled && ViewModelFactory.ApplicationContext.GetConfiguration<bool>(ConfigurationProperty.PrintBarcodeOnPatientLabel);
            PrintPreview = false;
            NumberOfCopies = 1;

            // The first note line starts with the patient's name, in the order configured for
            // labels. With no active patient it stays null.
            if (ViewModelFactory.ApplicationContext?.ActivePatient != null)
            {
                NoteSection1 = ViewModelFactory.ApplicationContext.ActivePatient.FullName(ViewModelFactory.ApplicationContext.GetConfiguration<FullNameFormat>(ConfigurationProperty.NamesOrderOnLabels));
            }
        }

        #endregion
    }
}
