namespace Pharmacy.Presentation.Module.Patient.ViewModels
{
    using System;
    using System.Linq;

    using Infrastructure.DataContract.CDM.Enum;
    using Infrastructure.DataContract.Enum;
    using Infrastructure.Workflow.Client.Interface.Printing;

    using Microsoft.Practices.Prism.Commands;

    using Pharmacy.DataContract.Patient;
    using Pharmacy.DataContract.Printing;
    using Pharmacy.DataContract.Printing.Enum;
    using Pharmacy.Presentation.Container;
    using Pharmacy.Presentation.PrismEvent;
    using Pharmacy.Presentation.Workflow;

    /// <summary>
    /// Fill-in popup of the vaccination consent form: it receives the options chosen in the print
    /// parameters popup and prints the filled form in preview.
    /// </summary>
    public class EditableVaccinationFormViewModel : ContainerViewModel
    {
        #region Attributes

        /// <summary>
        /// The form's Yes, No and Unsure answers of each question, read once.
        /// </summary>
        private static readonly System.Reflection.PropertyInfo[] QuestionAnswerProperties = typeof(VaccinationFormDataContract).GetProperties()
            .Where(p => p.Name.StartsWith("IsQuestion") && (p.Name.EndsWith("Yes") || p.Name.EndsWith("No") || p.Name.EndsWith("Unsure")))
            .ToArray();

        private readonly Lazy<IWorkflowClientController> _workflowClientControllerFactory;
        private readonly Lazy<IPrintingWorkflowProxy> _printingWorkflowProxyFactory;
        private readonly Lazy<IPrintingWithoutConsultationWorkflowProxy> _printingWithoutConsultationWorkflowProxy;

        private EditableVaccinationFormOptions _options;
        private VaccinationFormDataContract _vaccinationForm;
        private bool _isUnansweredQuestionConfirmationOpen;

        #endregion

        #region Ctor

        public EditableVaccinationFormViewModel(
            Func<IWorkflowClientController> workflowClientControllerFactory,
            Func<IPrintingWorkflowProxy> printingWorkflowProxyFactory,
            Func<IPrintingWithoutConsultationWorkflowProxy> printingWithoutConsultationWorkflowProxyFactory)
            : base(typeof(EditableVaccinationFormViewModel).Name)
        {
            _workflowClientControllerFactory = new Lazy<IWorkflowClientController>(workflowClientControllerFactory);
            _printingWorkflowProxyFactory = new Lazy<IPrintingWorkflowProxy>(printingWorkflowProxyFactory);
            _printingWithoutConsultationWorkflowProxy = new Lazy<IPrintingWithoutConsultationWorkflowProxy>(printingWithoutConsultationWorkflowProxyFactory);

            OkCommand = new DelegateCommand(OkCommandExecute, () => _options != null);
            CancelCommand = new DelegateCommand(ClosePopup);
            CloseUnansweredQuestionConfirmationCommand = new DelegateCommand(() => IsUnansweredQuestionConfirmationOpen = false);
            SetAllAnswersCommand = new DelegateCommand<string>(SetAllAnswers);

            this.EventManager.Subscribe<ApplicationInactiveEvent>(e => ClosePopup());

            this.EventManager.Subscribe<ShowShellRibbonMenuSmartPopupEvent>(e =>
            {
                // The options travel as the event's data; a new form is started for each opening.
                if (e.Show && e.SmartPopupType == ShellRibbonMenuSmartPopupType.EditableVaccinationForm)
                {
                    _options = (e as ShowShellRibbonMenuSmartPopupEventWithData<EditableVaccinationFormOptions>)?.AdditionalData;
                    VaccinationForm = _options?.VaccinationForm ?? new VaccinationFormDataContract();
                    RaisePropertyChanged(() => Patient);
                    OkCommand.RaiseCanExecuteChanged();
                }
            });
        }

        #endregion

        #region Properties

        /// <summary>
        /// Null for a blank form.
        /// </summary>
        public PatientDataContract Patient
        {
            get { return _options?.Patient; }
        }

        public VaccinationFormDataContract VaccinationForm
        {
            get { return _vaccinationForm; }
            set
            {
                _vaccinationForm = value;
                RaisePropertyChanged(() => VaccinationForm);
            }
        }

        public DelegateCommand OkCommand { get; private set; }

        public DelegateCommand CancelCommand { get; private set; }

        /// <summary>
        /// The unanswered question confirmation's No: back to the form.
        /// </summary>
        public DelegateCommand CloseUnansweredQuestionConfirmationCommand { get; private set; }

        /// <summary>
        /// The evaluation's "select for all questions" buttons: the answer ("Yes", "No" or
        /// "Unsure"), or none for the undefined answer.
        /// </summary>
        public DelegateCommand<string> SetAllAnswersCommand { get; private set; }

        /// <summary>
        /// Open while OK waits for the confirmation that the form prints with a question left
        /// unanswered.
        /// </summary>
        public bool IsUnansweredQuestionConfirmationOpen
        {
            get { return _isUnansweredQuestionConfirmationOpen; }
            set
            {
                _isUnansweredQuestionConfirmationOpen = value;
                RaisePropertyChanged(() => IsUnansweredQuestionConfirmationOpen);
            }
        }

        /// <summary>
        /// True when a question of the form has none of its Yes, No and Unsure answers checked (its
        /// undefined answer).
        /// </summary>
        public bool HasUnansweredQuestion
        {
            get
            {
                return QuestionAnswerProperties
                    .GroupBy(p => p.Name.Substring(0, "IsQuestion00".Length))
                    .Any(question => question.All(answer => !(bool)answer.GetValue(VaccinationForm)));
            }
        }

        #endregion

        #region Command Execute

        private void OkCommandExecute()
        {
            // A question left unanswered asks first; the confirmation's Yes runs OK again.
            if (HasUnansweredQuestion && !IsUnansweredQuestionConfirmationOpen)
            {
                IsUnansweredQuestionConfirmationOpen = true;
                return;
            }

            ClosePopup();

            var printingInformation = new PrintVaccinationFormParamDataContract
                                      {
                                          TemplateType = PrintingTemplateType.VaccinationForm,
                                          FullPatient = _options.Patient,
                                          NumberOfCopies = _options.NumberOfCopies,
                                          VaccinationFormType = _options.VaccinationFormType,
                                          VaccinationForm = VaccinationForm
                                      };

            // The filled form is shown in preview, as the parameters popup asks for the fill-in
            // choice; it is tied to the master workflow when a patient is open.
            if (_options.Patient != null && _workflowClientControllerFactory.Value.CurrentMasterWorkflowDataContext != null)
            {
                _printingWorkflowProxyFactory.Value.ExecutePrinting(_workflowClientControllerFactory.Value.CurrentMasterWorkflowDataContext.MasterIdentifier, printingInformation, false, true);
            }
            else
            {
                _printingWithoutConsultationWorkflowProxy.Value.ExecutePrintingWithoutConsultation(printingInformation, false, true);
            }
        }

        /// <summary>
        /// Gives every question the one answer (its other answers cleared); no answer leaves them
        /// all undefined.
        /// </summary>
        private void SetAllAnswers(string answer)
        {
            foreach (var property in QuestionAnswerProperties)
            {
                property.SetValue(VaccinationForm, answer != null && property.Name.EndsWith(answer));
            }

            RaisePropertyChanged(() => VaccinationForm);
        }

        private void ClosePopup()
        {
            IsUnansweredQuestionConfirmationOpen = false;
            this.EventManager.Publish(new ShowShellRibbonMenuSmartPopupEvent { Show = false, SmartPopupType = ShellRibbonMenuSmartPopupType.EditableVaccinationForm });
        }

        #endregion
    }
}
