/*
 * A popup view model that collects options for printing a vaccination form. When Print runs, it
 * either opens an editable form popup or sends a print request to a printing workflow. Each time a
 * ShowShellRibbonMenuSmartPopupEvent says the PrintVaccinationForm popup is being shown,
 * InitializeOptions resets every option, so choices from the last opening don't carry over.
 * PrintCommandExecute first publishes the event that hides this popup, then builds its request
 * from the current flags, and GetSelectedVaccinationFormType turns three separate booleans into
 * one form type. The workflow controller and the two printing proxies are made from injected
 * factories only when they are first used.
 */
namespace Pharmacy.Presentation.Module.Patient.ViewModels
{
    using System;
    using System.Linq.Expressions;

    using Infrastructure.DataContract;
    using Infrastructure.DataContract.CDM.Enum;
    using Infrastructure.DataContract.Enum;
    using Infrastructure.Workflow.Client.Interface;
    using Infrastructure.Workflow.Client.Interface.Printing;

    using Microsoft.Practices.Prism.Commands;

    using Pharmacy.DataContract.Printing;
    using Pharmacy.DataContract.Printing.Enum;
    using Pharmacy.Presentation.Container;
    using Pharmacy.Presentation.PrismEvent;
    using Pharmacy.Presentation.Workflow;

    public class PrintVaccinationFormParametersViewModel : ContainerViewModel
    {
        #region Attributes

        /// <summary>
        /// Wrapping the injected factories in Lazy means each factory runs only when the matching
        /// property getter first reads Value, and the same instance is reused after that.
        /// </summary>
        private readonly Lazy<IWorkflowClientController> _workflowClientControllerFactory;
        private readonly Lazy<IPrintingWorkflowProxy> _printingWorkflowProxyFactory;
        private readonly Lazy<IPrintingWithoutConsultationWorkflowProxy> _printingWithoutConsultationWorkflowProxy;

        /// <summary>
        /// The three form-type flags are independent booleans, so nothing here stops more than one
        /// from being true. GetSelectedVaccinationFormType resolves this by checking them in a
        /// fixed order.
        /// </summary>
        private bool _isInfluenzaForm;
        private bool _isCovid19Form;
        private bool _isOtherVaccineForm;
        private bool _printFormWithData;
        private bool _fillInForm;
        /// <summary>
        /// When true, Print sends a null patient (Patient or FullPatient) instead of the active
        /// patient, so the form comes out without patient data.
        /// </summary>
        private bool _printBlankForm;
        private bool _printPreview;
        /// <summary>
        /// Nullable so the copies field can be empty. Both Print paths turn null into 1 copy.
        /// </summary>
        private int? _numberOfCopies;

        protected IWorkflowClientController WorkflowClientController
        {
            get { return _workflowClientControllerFactory.Value; }
        }

        protected IPrintingWorkflowProxy PrintingWorkflowProxy
        {
            get { return _printingWorkflowProxyFactory.Value; }
        }

        protected IPrintingWithoutConsultationWorkflowProxy PrintingWithoutConsultationWorkflowProxy
        {
            get { return _printingWithoutConsultationWorkflowProxy.Value; }
        }

        #endregion

        #region Ctor

        /// <summary>
        /// The dependencies come in as Func factories, so building this view model doesn't resolve
        /// the controller or proxies. The base constructor gets this type's name.
        /// </summary>
        public PrintVaccinationFormParametersViewModel
        (
            Func<IWorkflowClientController> workflowClientControllerFactory,
            Func<IPrintingWorkflowProxy> printingWorkflowProxyFactory,
            Func<IPrintingWithoutConsultationWorkflowProxy> printingWithoutConsultationWorkflowProxyFactory)
            : base(typeof(PrintVaccinationFormParametersViewModel).Name)
        {
            _workflowClientControllerFactory = new Lazy<IWorkflowClientController>(workflowClientControllerFactory);
            _printingWorkflowProxyFactory = new Lazy<IPrintingWorkflowProxy>(printingWorkflowProxyFactory);
            _printingWithoutConsultationWorkflowProxy = new Lazy<IPrintingWithoutConsultationWorkflowProxy>(printingWithoutConsultationWorkflowProxyFactory);

            PrintCommand = new DelegateCommand(PrintCommandExecute);
            CancelCommand = new DelegateCommand(CancelCommandExecute);

            // When the application goes inactive, the popup closes through the same path as
            // Cancel.
            this.EventManager.Subscribe<ApplicationInactiveEvent>(e => CancelCommandExecute());

            this.EventManager.Subscribe<ShowShellRibbonMenuSmartPopupEvent>(e =>
            {
                // Both tests are needed. ClosePopup publishes this same event type with Show false
                // and must not reset the options, and events for other popup types are ignored.
                if (e.Show && e.SmartPopupType == ShellRibbonMenuSmartPopupType.PrintVaccinationForm)
                {
                    InitializeOptions();
                }
            });
        }

        #endregion

        #region Properties

        public bool IsInfluenzaForm
        {
            get
            {
                return _isInfluenzaForm;
            }

            set
            {
                _isInfluenzaForm = value;
                RaisePropertyChanged(() => IsInfluenzaForm);
            }
        }

        public bool IsCovid19Form
        {
            get
            {
                return _isCovid19Form;
            }

            set
            {
                _isCovid19Form = value;
                RaisePropertyChanged(() => IsCovid19Form);
            }
        }

        public bool IsOtherVaccineForm
        {
            get
            {
                return _isOtherVaccineForm;
            }

            set
            {
                _isOtherVaccineForm = value;
                RaisePropertyChanged(() => IsOtherVaccineForm);
            }
        }

        public bool PrintFormWithData
        {
            get
            {
                return _printFormWithData;
            }

            set
            {
                _printFormWithData = value;
                RaisePropertyChanged(() => PrintFormWithData);
            }
        }

        public bool FillInForm
        {
            get
            {
                return _fillInForm;
            }

            set
            {
                _fillInForm = value;
                RaisePropertyChanged(() => FillInForm);

                // Turning FillInForm on also turns PrintPreview on. Turning it off leaves
                // PrintPreview as it was.
                if (FillInForm)
                {
                    PrintPreview = true;
                }
            }
        }

        public bool PrintBlankForm
        {
            get
            {
                return _printBlankForm;
            }

            set
            {
                _printBlankForm = value;
                RaisePropertyChanged(() => PrintBlankForm);
            }
        }

        public bool PrintPreview
        {
            get
            {
                return _printPreview;
            }

            set
            {
                _printPreview = value;
                RaisePropertyChanged(() => PrintPreview);
            }
        }

        public int? NumberOfCopies
        {
            get
            {
                return _numberOfCopies;
            }

            set
            {
                _numberOfCopies = value;
                RaisePropertyChanged(() => NumberOfCopies);
            }
        }

        /// <summary>
        /// Computed from the active patient on every read and has no backing field, so it raises no
        /// change notice by itself. InitializeOptions raises one explicitly.
        /// </summary>
        public bool IsAtPatientLevel
        {
            get { return this.ViewModelFactory.ApplicationContext.ActivePatient != null; }
        }

        #endregion

        #region Command

        public DelegateCommand PrintCommand { get; private set; }

        public DelegateCommand CancelCommand { get; private set; }

        #endregion

        #region Command Execute

        private void PrintCommandExecute()
        {
            // The hide event is published before any other work, so the popup closes on both the
            // fill-in path and the print path.
            this.ClosePopup();

            // The fill-in path prints nothing here. It only publishes a request to show the
            // EditableVaccinationForm popup, carrying the chosen options as AdditionalData.
            if (this.FillInForm)
            {
                // Example: PrintBlankForm true and NumberOfCopies cleared to null gives Patient
                // null and NumberOfCopies 1.
                var editableVaccinationFormOptions = new EditableVaccinationFormOptions
                                                     {
                                                         Patient = this.PrintBlankForm ? null : this.ViewModelFactory.ApplicationContext.ActivePatient,
                                                         VaccinationFormType = this.GetSelectedVaccinationFormType(),
                                                         NumberOfCopies = this.NumberOfCopies ?? 1
                                                     };

                var showEditableVaccinationFormEvent = new ShowShellRibbonMenuSmartPopupEventWithData<EditableVaccinationFormOptions>
                                                       {
                                                           Show = true,
                                                           SmartPopupType = ShellRibbonMenuSmartPopupType.EditableVaccinationForm,
                                                           AdditionalData = editableVaccinationFormOptions
                                                       };

                this.EventManager.Publish<ShowShellRibbonMenuSmartPopupEvent>(showEditableVaccinationFormEvent);
            }
            else
            {
                var printingInformation = new PrintVaccinationFormParamDataContract
                                          {
                                              TemplateType = PrintingTemplateType.VaccinationForm,
                                              FullPatient = this.PrintBlankForm ? null : this.ViewModelFactory.ApplicationContext.ActivePatient,
                                              NumberOfCopies = this.NumberOfCopies ?? 1,
                                              VaccinationFormType = this.GetSelectedVaccinationFormType()
                                          };

                // With an active patient and a current master workflow context, printing is tied
                // to that workflow through its MasterIdentifier. Otherwise the
                // without-consultation proxy is used. Both calls pass !PrintPreview and
                // PrintPreview, so the two flags are always opposite: with PrintPreview true they
                // are false then true.
                if (this.IsAtPatientLevel && this.WorkflowClientController.CurrentMasterWorkflowDataContext != null)
                {
                    this.PrintingWorkflowProxy.ExecutePrinting(this.WorkflowClientController.CurrentMasterWorkflowDataContext.MasterIdentifier, printingInformation, !this.PrintPreview, this.PrintPreview);
                }
                else
                {
                    this.PrintingWithoutConsultationWorkflowProxy.ExecutePrintingWithoutConsultation(printingInformation, !this.PrintPreview, this.PrintPreview);
                }
            }
        }

        private void CancelCommandExecute()
        {
            this.ClosePopup();
        }

        #endregion

        #region Helper

        /// <summary>
        /// Publishes Show false for the PrintVaccinationForm popup type. The constructor's
        /// subscription skips it because Show is false, so closing never resets the options.
        /// </summary>
        private void ClosePopup()
        {
            var closePrintPreviewConfigurationDataCommand = new ShowShellRibbonMenuSmartPopupEvent
                                                            {
                                                                Show = false,
                                                                SmartPopupType = ShellRibbonMenuSmartPopupType.PrintVaccinationForm
                                                            };

            this.EventManager.Publish(closePrintPreviewConfigurationDataCommand);
        }

        /// <summary>
        /// Defaults: influenza form selected, fill-in off, preview off, one copy. With an active
        /// patient, PrintFormWithData is true and PrintBlankForm is false. Without one, the two are
        /// reversed.
        /// </summary>
        private void InitializeOptions()
        {
            this.IsInfluenzaForm = true;
            this.IsCovid19Form = false;
            this.IsOtherVaccineForm = false;
            this.PrintFormWithData = this.IsAtPatientLevel;
            this.FillInForm = false;
            this.PrintBlankForm = !this.IsAtPatientLevel;
            this.PrintPreview = false;
            this.NumberOfCopies = 1;

            // Raised by hand because the active patient may have changed since the popup was last
            // opened, and IsAtPatientLevel has no setter to notify the view.
            RaisePropertyChanged(() => IsAtPatientLevel);
        }

        /// <summary>
        /// The flags are checked in order and the first true one wins. Example: IsInfluenzaForm
        /// false and IsCovid19Form true returns Covid19. All three false returns OtherVaccine,
        /// whatever IsOtherVaccineForm holds.
        /// </summary>
        private VaccinationFormType GetSelectedVaccinationFormType()
        {
            if (this.IsInfluenzaForm)
            {
                return VaccinationFormType.Influenza;
            }

            if (this.IsCovid19Form)
            {
                return VaccinationFormType.Covid19;
            }

            return VaccinationFormType.OtherVaccine;
        }

        #endregion
    }
}
