/*
 * Keeps the shell's ribbon menu in step with the active view by tracking a current command context
 * and pushing it into every ribbon button group whenever a refreshable view-activation event
 * brings a new context. The constructor wires all behaviour through event subscriptions: view
 * activation, application inactivity, mega-menu closing, smart-popup requests, print-receipt
 * option requests and patient header refreshes. Printing receipts with advanced options is a round
 * trip: a show event opens the options view model as a modal and sets
 * ShowPrintReceiptAdvancedOption, and the modal's published reply clears that flag, picks a
 * template and publishes one of two print events. Smart-popup open state is held by
 * ModalOverlayHelper, and this class only relays its change notification.
 */
using Infrastructure.Common.Helpers;
using Infrastructure.DataContract.Common;
using Infrastructure.DataContract.Enum;
using Infrastructure.DataContract.CDM.Enum;
using Infrastructure.WPF.ViewModelService;
using Unity;
using Pharmacy.Presentation.Composite;
using Pharmacy.Presentation.Container.Event.Prescription;
using Pharmacy.Presentation.Container.Interface;
using Pharmacy.Presentation.PrismEvent;
using Pharmacy.Presentation.ViewModel.Interface;
using Pharmacy.Presentation.ViewModelService.Navigation;
using Pharmacy.Presentation.ViewportManager;
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Collections.ObjectModel;
using Microsoft.Practices.ObjectBuilder2;
using Pharmacy.Presentation.Common;

namespace Pharmacy.Presentation.Module.Shell.CompositeViewModels
{
    /// <summary>
    /// Menu Ribbon of Shell Screen
    /// </summary>
    public partial class ShellRibbonMenuViewModel : CompositeViewModel
    {
        private const int ToolTipHorizontalOffset = 37;

        #region Members

        /// <summary>
        /// Becomes true only while the context is Patient and the latest header refresh reported
        /// the patient as not loaded.
        /// </summary>
        bool _isPatientLoading;
        /// <summary>
        /// Nothing is built until PrintReceiptAdvancedOptionParametersViewModel is first read, and
        /// that first read also subscribes to the modal's reply.
        /// </summary>
        private readonly Lazy<IPrintReceiptAdvancedOptionParametersViewModel> _printReceiptAdvancedOptionParametersViewModel;
        private bool _showPrintReceiptAdvancedOption;
        /// <summary>
        /// Each group collection is given the new CurrentContext in ViewActivateEventRaised, so all
        /// groups share one context.
        /// </summary>
        private ObservableCollection<ButtonViewModelBase> _printGroupButtonCollection;
        private ObservableCollection<ButtonViewModelBase> _patientGroupButtonCollection;
        private ObservableCollection<ButtonViewModelBase> _rxGroupButtonCollection;
        private ObservableCollection<ButtonViewModelBase> _therapeuticAdvisorGroupButtonCollection;
        private ObservableCollection<ButtonViewModelBase> _professionalServicesGroupButtonCollection;
        private ObservableCollection<ButtonViewModelBase> _printProfessionalServicesGroupButtonCollection;
        private ObservableCollection<ButtonViewModelBase> _pendingTransactionsGroupButtonCollection;
        private ObservableCollection<ButtonViewModelBase> _agendaGroupButtonCollection;
        private ObservableCollection<ButtonViewModelBase> _messagesGroupButtonCollection;
        private ObservableCollection<ButtonViewModelBase> _transferGroupButtonCollection;
        private ObservableCollection<ButtonViewModelBase> _automaticDispensersTransactionsGroupButtonCollection;
        private ObservableCollection<ButtonViewModelBase> _othersGroupButtonCollection;
        private ObservableCollection<ButtonViewModelBase> _timeSlotsGroupButtonCollection;
        private ObservableCollection<ButtonViewModelBase> _virtualVisitGroupButtonCollection;
        #endregion

        #region Properties

        /// <summary>
        /// Current context of the view which is showing
        /// </summary>
        private ButtonCommandContext CurrentContext { get; set; }

        /// <summary>
        /// Unlike ShowPrintReceiptAdvancedOption, the setter raises PropertyChanged on every
        /// assignment, even when the value is unchanged.
        /// </summary>
        public bool IsPatientLoading
        {
            get
            {
                return _isPatientLoading;
            }
            set
            {
                _isPatientLoading = value;
                RaisePropertyChanged(() => IsPatientLoading);
            }
        }

        /// <summary>
        /// Get the ButtonCollection.
        /// </summary>
        public ButtonHardCodedCollection ButtonHardCodedCollection
        {
            get
            {
                // Fetched from the application context on every read, with no copy kept in this
                // class.
                return ViewModelFactory.ApplicationContext.GetButtonHardCodedCollection();
            }
        }
        #endregion

        #region Event

        /// <summary>
        /// Raised when the application becomes inactive or the mega menu closes; the null checks
        /// let both happen with no subscriber attached.
        /// </summary>
        public event Action Cancel;
        #endregion

        public IPrintReceiptAdvancedOptionParametersViewModel PrintReceiptAdvancedOptionParametersViewModel
        {
            get
            {
                // IsValueCreated is false only before the first read, so
                // PrintReceiptAdvancedOption is subscribed to this one instance exactly once, just
                // before Value creates it; later reads return the cached instance.
                if (!_printReceiptAdvancedOptionParametersViewModel.IsValueCreated)
                    Subscribe<PrintReceiptAdvancedOptionParametersEvent.PublishReceiptAdvancedOptionNewParameters>(
                        _printReceiptAdvancedOptionParametersViewModel.Value, PrintReceiptAdvancedOption);

                return _printReceiptAdvancedOptionParametersViewModel.Value;
            }
        }

        #region Constructor

        /// <summary>
        /// Constructor.
        /// </summary>
        public ShellRibbonMenuViewModel()
            : base(typeof(ShellRibbonMenuViewModel).Name)
        {
            // The factory yields a Lazy, so constructing the ribbon does not create the options
            // view model.
            _printReceiptAdvancedOptionParametersViewModel = GetViewModelFactory<IPrintReceiptAdvancedOptionParametersViewModel>();
            EventManager.Subscribe<ViewActivateEvent>(ViewActivateEventRaised);
            // Going inactive cancels any open menu and then forces the ribbon back to ViewDefault;
            // if ViewDefault is already current, the context check in ViewActivateEventRaised
            // makes this a no-op.
            EventManager.Subscribe<ApplicationInactiveEvent>(e =>
                                                                 {
                                                                     if (Cancel != null) Cancel();
                                                                     ViewActivateEventRaised(
                                                                         new ViewActivateEvent
                                                                             {
                                                                                 CanRefreshRibbon = true,
                                                                                 ViewContext = ButtonCommandContext.ViewDefault
                                                                             });
                                                                 });

            EventManager.Subscribe<CloseMegaMenuEvent>(e =>
                                                           {
                                                               if (Cancel != null) Cancel();
                                                           });

            EventManager.Subscribe<ShowShellRibbonMenuSmartPopupEvent>(ShowShellRibbonMenuSmartPopup);
            EventManager.Subscribe<ShowPrintReceiptAdvancedOptionParametersEvent>(ShowPrintReceiptAdvancedOptionParameters);
            EventManager.Subscribe<RefreshPatientDetailHeaderEvent>(OnRefreshPatientDetailHeaderEvent);

            // The dictionary itself lives in the helper, so bindings on SmartPopupsIsOpen are told
            // to re-read it whenever the helper reports a change.
            ModalOverlayHelper.SmartPopupsIsOpenChanged += (s, e) =>
            {
                RaisePropertyChanged(() => SmartPopupsIsOpen);
            };
        }

        private void OnRefreshPatientDetailHeaderEvent(RefreshPatientDetailHeaderEvent obj)
        {
            // Worked cases: context Patient with IsLoaded false gives true; context Patient with
            // IsLoaded true gives false; any other context, or a null event, gives false.
            var isLoading = CurrentContext == ButtonCommandContext.Patient && obj != null && !obj.IsLoaded;
            IsPatientLoading = isLoading;
        }
        #endregion

        /// <summary>
        /// Returns the helper's dictionary as is, so its keys and values are whatever
        /// ModalOverlayHelper currently holds.
        /// </summary>
        public Dictionary<ShellRibbonMenuSmartPopupType, bool> SmartPopupsIsOpen
        {
            get
            {

                return ModalOverlayHelper.SmartPopupsIsOpen;
            }
        }

        private void ShowShellRibbonMenuSmartPopup(ShowShellRibbonMenuSmartPopupEvent obj)
        {
            // Only forwards the popup type and show flag to the shared helper; no popup state is
            // stored here.
            ModalOverlayHelper.ChangeSmartPopupsIsOpen(obj.SmartPopupType, obj.Show);
        }

        public bool ShowPrintReceiptAdvancedOption
        {
            get { return _showPrintReceiptAdvancedOption; }
            set
            {
                // Skips the notification when the value is unchanged.
                if (value == _showPrintReceiptAdvancedOption) return;
                _showPrintReceiptAdvancedOption = value;
                RaisePropertyChanged(() => ShowPrintReceiptAdvancedOption);
            }
        }

        public void ShowPrintReceiptAdvancedOptionParameters(ShowPrintReceiptAdvancedOptionParametersEvent showPrintReceiptAdvancedOptionParametersEvent)
        {
            // Reading the property here creates the options view model and its reply subscription
            // before the modal can publish; the event's data contract is passed as the "Binding"
            // view parameter.
            RequestNavigate(PrintReceiptAdvancedOptionParametersViewModel, NavigationRequestType.Modal, new ViewParameterCollection { { "Binding", showPrintReceiptAdvancedOptionParametersEvent.PrintReceiptAdvancedOptionParametersDataContract } });
            ShowPrintReceiptAdvancedOption = true;

        }

        protected void PrintReceiptAdvancedOption(PrintReceiptAdvancedOptionParametersEvent.PublishReceiptAdvancedOptionNewParameters e)
        {
            // Cleared before any checks, so a cancelled or incomplete reply still drops the flag
            // set by ShowPrintReceiptAdvancedOptionParameters.
            ShowPrintReceiptAdvancedOption = false;
            // Printing needs both dates and a format; if any one is missing, or the modal was
            // cancelled, nothing is published.
            if (e.Argument.Cancelled || !e.Argument.StartDate.HasValue || !e.Argument.EndDate.HasValue || !e.Argument.PrintFormat.HasValue)
                return;

            PrintingTemplateType templateType;

            // Html format selects the thermal "Alt" templates and any other format selects laser
            // ones. For example, Summary false with Html gives ThermalReceiptAlt, and a non-false
            // Summary with a non-Html format gives LaserReceiptSummary.
            if (e.Argument.Summary == false)
            {

                templateType = e.Argument.PrintFormat.Value == PrintFormat.Html
                 ? PrintingTemplateType.ThermalReceiptAlt
                 : PrintingTemplateType.LaserReceipt;
            }
            else
            {
                templateType = e.Argument.PrintFormat.Value == PrintFormat.Html
                ? PrintingTemplateType.ThermalReceiptSummaryAlt
                : PrintingTemplateType.LaserReceiptSummary;
            }

            // For Rx Print Preview (Advanced)
            if (e.Argument.IsFromPrescription)
            {
                // The prescription path also carries WithOtc, NumberOfCopies and
                // DisplayDisclaimer, which the clinical-service event below does not receive.
                EventManager.Publish(new PrintReceiptAdvancedOptionEvent
                {
                    TemplateType = templateType,
                    PrintPreview = e.Argument.PrintPreview,
                    StartDate = e.Argument.StartDate,
                    EndDate = e.Argument.EndDate,
                    WithOtc = e.Argument.WithOtc,
                    IncludeRxFullyCoveredByInsurance = e.Argument.IncludeRxFullyCoveredByInsurance,
                    IncludeRxCoveredByPaperClaim = e.Argument.IncludeRxCoveredByPaperClaim,
                    IncludeClinicalServices = e.Argument.IncludeClinicalServices,
                    IncludeAdministrativeServices = e.Argument.IncludeAdministrativeServices,
                    IsRxToPrintBasedOnRxSelection = e.Argument.IsRxToPrintBasedOnRxSelection,
                    PrintProductDetails = e.Argument.PrintProductDetails,
                    CustomMessage = e.Argument.CustomMessage,
                    NumberOfCopies = e.Argument.NumberOfCopies,
                    IsIncomeTaxReceipt = e.Argument.IsIncomeTaxReceipt,
                    DisplayDisclaimer = e.Argument.DisplayDisclaimer,
                });
            }
            else
            {
                // Outside prescriptions, the clinical-service event is published with
                // BypassExclusion always false.
                EventManager.Publish(new PrintReceiptClinicalServiceEvent
                {
                    TemplateType = templateType,
                    PrintPreview = e.Argument.PrintPreview,
                    StartDate = e.Argument.StartDate,
                    EndDate = e.Argument.EndDate,
                    BypassExclusion = false,
                    IncludeRxFullyCoveredByInsurance = e.Argument.IncludeRxFullyCoveredByInsurance,
                    IncludeRxCoveredByPaperClaim = e.Argument.IncludeRxCoveredByPaperClaim,
                    IncludeClinicalServices = e.Argument.IncludeClinicalServices,
                    IncludeAdministrativeServices = e.Argument.IncludeAdministrativeServices,
                    IsRxToPrintBasedOnRxSelection = e.Argument.IsRxToPrintBasedOnRxSelection,
                    PrintProductDetails = e.Argument.PrintProductDetails,
                    CustomMessage = e.Argument.CustomMessage,
                    IsIncomeTaxReceipt = e.Argument.IsIncomeTaxReceipt
                });
            }

        }

        #region View activate event

        private void ViewActivateEventRaised(ViewActivateEvent eventArg)
        {
            // Only a refreshable event with a real context that differs from the current one
            // changes the ribbon. A null event, None or a repeat of the same context leaves
            // the buttons and the loading flag as they are.
            if (eventArg != null && eventArg.CanRefreshRibbon && eventArg.ViewContext != ButtonCommandContext.None && eventArg.ViewContext != CurrentContext)
            {
                // Stored before the groups are updated so that each lambda below reads the new
                // value.
                CurrentContext = eventArg.ViewContext;
                // Leaving the Patient context clears the loading flag, because only
                // OnRefreshPatientDetailHeaderEvent can set it true and only while the context is
                // Patient.
                if(CurrentContext != ButtonCommandContext.Patient)
                    IsPatientLoading = false;

                // Every group, from Print through VirtualVisit, receives the same context, one
                // button at a time, through the ObjectBuilder2 ForEach extension.
                PrintGroupButtonCollection.ForEach(bc => bc.CurrentContext = CurrentContext);
                PatientGroupButtonCollection.ForEach(bc => bc.CurrentContext = CurrentContext);
                RxGroupButtonCollection.ForEach(bc => bc.CurrentContext = CurrentContext);
                TherapeuticAdvisorGroupButtonCollection.ForEach(bc => bc.CurrentContext = CurrentContext);
                ProfessionalServicesGroupButtonCollection.ForEach(bc => bc.CurrentContext = CurrentContext);
                PrintProfessionalServicesGroupButtonCollection.ForEach(bc => bc.CurrentContext = CurrentContext);
                PendingTransactionsGroupButtonCollection.ForEach(bc => bc.CurrentContext = CurrentContext);
                AgendaGroupButtonCollection.ForEach(bc=>bc.CurrentContext = CurrentContext);
								MessagesGroupButtonCollection.ForEach(bc => bc.CurrentContext = CurrentContext);
                TransferGroupButtonCollection.ForEach(bc => bc.CurrentContext = CurrentContext);
                AutomaticDispensersTransactionsGroupButtonCollection.ForEach(bc => bc.CurrentContext = CurrentContext);
                OthersGroupButtonCollection.ForEach(bc => bc.CurrentContext = CurrentContext);
                TimeSlotsGroupButtonCollection.ForEach(bc => bc.CurrentContext = CurrentContext);
                VirtualVisitGroupButtonCollection.ForEach(bc => bc.CurrentContext = CurrentContext);
                // Called once, after all groups hold the new context, so a refresh never sees
                // buttons still holding the old context.
                RefreshProperties();

            }
        }
        #endregion
    }
}
