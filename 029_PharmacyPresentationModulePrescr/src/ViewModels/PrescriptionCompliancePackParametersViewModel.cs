/*
 * Collects compliance-pack printing parameters in a popup and reports the choice through an event.
 * A ShowPrescriptionCompliancePackParametersEvent loads the template list and defaults, copies the
 * preview and paper-type flags from the request, and asks the shell to show the print popup. OK is
 * enabled only while IsAllMandatoryInfoFilledOut holds. OK, Cancel and the application going
 * inactive each publish a PublishCompliancePackNewParametersEvent, cancelled or not, and then call
 * SetDefaultValues. Navigation requests throw, so the popup is opened through the event or Load.
 */
using System.ComponentModel;
using System.Linq;
using Infrastructure.Common.Exception;
using Infrastructure.DataContract.Enum;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Regions;
using Pharmacy.DataContract.Printing;
using Pharmacy.DataContract.Prescription;
using Pharmacy.Presentation.Module.Prescription.Interface;
using Pharmacy.Presentation.PrismEvent;
using Pharmacy.Presentation.ViewModel;
using Pharmacy.Presentation.ViewModelService.Converter;
using Pharmacy.Presentation.ViewModelService.Navigation;
using NavigationResult = Pharmacy.Presentation.ViewModelService.Navigation.NavigationResult;
using Pharmacy.Presentation.ViewportManager;

namespace Pharmacy.Presentation.Module.Prescription.ViewModels
{
    [TypeConverter(typeof(ViewModelConverter<PrescriptionCompliancePackParametersViewModel, IPrescriptionCompliancePackParametersViewModel>))]
    public class PrescriptionCompliancePackParametersViewModel : CompliancePackPrintingParametersViewModel, IPrescriptionCompliancePackParametersViewModel
    {
        /// <summary>
        /// Both flags are copied from the request on Load and passed through unchanged in the
        /// published event.
        /// </summary>
        private bool _validatePaperType;
        private bool _previewCompliancePack;

        protected override System.Type ViewModelType
        {
            get { return typeof(PrescriptionCompliancePackParametersViewModel); }
        }

        private readonly DelegateCommand _okCommand;
        private readonly DelegateCommand _cancelCommand;

        public PrescriptionCompliancePackParametersViewModel()
        {
            // OkCanExecute is re-queried each time CheckIsAllMandatoryInfoFilledOut runs, while
            // Cancel has no guard.
            _okCommand = new DelegateCommand(ExecuteOk, OkCanExecute);
            _cancelCommand = new DelegateCommand(ExecuteCancel);

            // Losing application focus is handled as a cancel, so listeners receive a cancelled
            // parameters event.
            EventManager.Subscribe<ApplicationInactiveEvent>((ApplicationInactiveEvent e) =>
            {
                ExecuteCancel();
            });

            EventManager.Subscribe<ShowPrescriptionCompliancePackParametersEvent>(OnShowPrescriptionCompliancePackParameters);
        }

        private void OnShowPrescriptionCompliancePackParameters(ShowPrescriptionCompliancePackParametersEvent obj)
        {
            // Load runs before the popup is requested, so the template list and defaults are in
            // place when it appears.
            Load(obj.PrescriptionCompliancePackParametersDataContract);

            EventManager.Publish(new ShowShellRibbonMenuSmartPopupEvent
            {
                Show = true,
                SmartPopupType = ShellRibbonMenuSmartPopupType.PrintCompliancePack
            });
        }

        public bool ValidatePaperType
        {
            get
            {
                return _validatePaperType;
            }
            set
            {
                _validatePaperType = value;
                RaisePropertyChanged(() => ValidatePaperType);
            }
        }

        public bool PreviewCompliancePack
        {
            get
            {
                return _previewCompliancePack;
            }
            set
            {
                _previewCompliancePack = value;
                RaisePropertyChanged(() => PreviewCompliancePack);
            }
        }

        protected override void CheckIsAllMandatoryInfoFilledOut()
        {
            // Each call to this override refreshes the OK button's enabled state from
            // IsAllMandatoryInfoFilledOut.
            OkCommand.RaiseCanExecuteChanged();
        }

        public DelegateCommand OkCommand
        {
            get { return _okCommand; }
        }

        private bool OkCanExecute()
        {
            return IsAllMandatoryInfoFilledOut;
        }

        protected bool IsAllMandatoryInfoFilledOut
        {
            get
            {
                // Requires a positive DaysCount and a StartDate, and then either a selected
                // template or a full manual setup. A manual setup needs a type other than Roll,
                // and a format other than None whenever any formats are offered. The type must
                // also be valid for the administration choice, and a Jones type needs a starting
                // point. For example, DaysCount 7 with a StartDate, no template and type Roll
                // gives false, while the same with a template gives true whatever the type.
                // Because && binds tighter than ||, an empty format collection passes the format
                // check with nothing selected.
                return
                    DaysCount != null && DaysCount > 0 &&
                     (StartDate != null) &&
                    (SelectedTemplate != null ||
                     (SelectedCompliancePackType != null &&
                      SelectedCompliancePackType.Value != CompliancePackType.Roll &&
                      (!CompliancePackFormatCollection.Any() ||
                       SelectedCompliancePackFormat != null &&
                       SelectedCompliancePackFormat.Value != CompliancePackPrintingFormat.None) &&
                      IsCompliancePackTypeValidForAdministrationType &&
                      DoesJonesHaveAStartingPoint));
            }
        }

        /// <summary>
        /// True when a starting point is set or a non-Jones type is selected; with no type and no
        /// starting point it is false.
        /// </summary>
        private bool DoesJonesHaveAStartingPoint => JonesStartingPoint != null || 
            (SelectedCompliancePackType != null && SelectedCompliancePackType != CompliancePackType.Jones);
        
        private bool IsCompliancePackTypeValidForAdministrationType
        {
            get
            {
                // An administration type is required only for DoseCard, Packager, Block and
                // Column; any other selected type passes without one, and no selected type fails
                // unless an administration type is set.
                return SelectedAdministrationType != null ||
                    (SelectedCompliancePackType != null &&
                     SelectedCompliancePackType != CompliancePackType.DoseCard &&
                     SelectedCompliancePackType != CompliancePackType.Packager &&
                     SelectedCompliancePackType != CompliancePackType.Block &&
                     SelectedCompliancePackType != CompliancePackType.Column);
            }
        }

        [ValidationErrorHandling]
        protected virtual void ExecuteOk()
        {
            // ExecuteOk and ExecuteCancel differ only in the Cancelled flag they publish.
            PublishCompliancePackNewParametersEvent();
        }

        public DelegateCommand CancelCommand
        {
            get { return _cancelCommand; }
        }

        [ValidationErrorHandling]
        protected virtual void ExecuteCancel()
        {
            PublishCompliancePackNewParametersEvent(cancelled: true);
        }

        private void PublishCompliancePackNewParametersEvent(bool cancelled = false)
        {
            // With a template selected, the event carries SelectedTemplate.Clone() cast with as,
            // so a clone of another type arrives as null; format, administration type and cell
            // disposition are not sent. Without a template, those manual choices are sent instead.
            if (SelectedTemplate != null)
            {
                EventManager.Publish(new PublishCompliancePackNewParametersEvent()
                {
                    Cancelled = cancelled,
                    StartDate = StartDate,
                    DaysCount = DaysCount,
                    Type = SelectedCompliancePackType,
                    PreviewCompliancePack = PreviewCompliancePack,
                    ValidatePaperType = ValidatePaperType,
                    SelectedCompliancePackTemplate = SelectedTemplate.Clone() as PrintCompliancePackParamDataContract,
                    JonesStartingPoint = JonesStartingPoint
                });
            }
            else
            {
                EventManager.Publish(new PublishCompliancePackNewParametersEvent
                {
                    Cancelled = cancelled,
                    StartDate = StartDate,
                    DaysCount = DaysCount,
                    Type = SelectedCompliancePackType,
                    PreviewCompliancePack = PreviewCompliancePack,
                    ValidatePaperType = ValidatePaperType,
                    Format = SelectedCompliancePackFormat,
                    AdministrationType = SelectedAdministrationType,
                    CellsDispositionType = SelectedCellsDispositionType,
                    JonesStartingPoint = JonesStartingPoint
                });
            }

            // Runs after publishing in both branches, for OK and Cancel alike.
            SetDefaultValues();
        }

        public void Load(PrescriptionCompliancePackParametersDataContract parameters)
        {
            // The template list and defaults are set first and the two flags from the parameters
            // afterward, so the request's preview and paper-type values are the ones kept;
            // parameters is dereferenced directly.
            LoadTemplateList();
            SetDefaultValues();

            PreviewCompliancePack = parameters.Preview;
            ValidatePaperType = parameters.ValidatePaperType;
        }

        protected override bool IsNavigationTarget(NavigationRequestType requestType, ViewParameterCollection parameterCollection)
        {
            // Both navigation hooks throw RequestNavigateDeprecatedException; the popup is opened
            // through ShowPrescriptionCompliancePackParametersEvent or Load instead.
            throw new RequestNavigateDeprecatedException(GetType(), requestType.ToString());
        }

        protected override NavigationResult OnNavigatedTo(NavigationRequestType requestType, ViewParameterCollection parameterCollection)
        {
            throw new RequestNavigateDeprecatedException(GetType(), requestType.ToString());
        }
    }
}
