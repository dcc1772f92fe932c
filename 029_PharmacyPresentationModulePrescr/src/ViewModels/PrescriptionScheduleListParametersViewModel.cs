using System;
using System.Collections.Generic;
using System.Linq;
using Infrastructure.DataContract;
using Infrastructure.DataContract.CDM.Enum;
using Infrastructure.DataContract.Enum;
using Infrastructure.Workflow.Client.Interface.Printing;
using Microsoft.Practices.Prism.Commands;
using Pharmacy.DataContract.Prescription;
using Pharmacy.DataContract.Printing;
using Pharmacy.Presentation.Container;
using Pharmacy.Presentation.Model;
using Pharmacy.Presentation.PrismEvent;
using Pharmacy.Presentation.Workflow;

namespace Pharmacy.Presentation.Module.Prescription.ViewModels
{
    /// <summary>
    /// The "print schedule list" popup: the start date and the number of days of the schedule of
    /// the chosen prescriptions, printed with their calendars of hours of administration.
    /// </summary>
    public class PrescriptionScheduleListParametersViewModel : ContainerViewModel
    {
        #region Fields

        private readonly Lazy<IWorkflowClientController> _workflowClientControllerFactory;
        private readonly Lazy<IPrintingWorkflowProxy> _printingWorkflowProxyFactory;

        private List<PrescriptionServiceDataContract> _prescriptionServices;
        private DateTime? _startDate = DateTime.Today;
        private short? _daysCount;

        #endregion

        public PrescriptionScheduleListParametersViewModel(Func<IWorkflowClientController> workflowClientControllerFactory, Func<IPrintingWorkflowProxy> printingWorkflowProxyFactory)
            : base(typeof(PrescriptionScheduleListParametersViewModel).Name)
        {
            _workflowClientControllerFactory = new Lazy<IWorkflowClientController>(workflowClientControllerFactory);
            _printingWorkflowProxyFactory = new Lazy<IPrintingWorkflowProxy>(printingWorkflowProxyFactory);

            OkCommand = new DelegateCommand(OkExecute, OkCanExecute);
            CancelCommand = new DelegateCommand(CancelExecute);

            EventManager.Subscribe<ApplicationInactiveEvent>(e => CancelExecute());
            EventManager.Subscribe<ShowShellRibbonMenuSmartPopupEvent>(e =>
            {
                if (e.Show && e.SmartPopupType == ShellRibbonMenuSmartPopupType.PrintScheduleList)
                {
                    // The prescriptions come with the event, as for the patient file notes.
                    var dataEvent = e as ShowShellRibbonMenuSmartPopupEventWithData<PrintPatientFileNotesAdditionalData>;
                    _prescriptionServices = dataEvent?.AdditionalData?.PrescriptionServices;
                }
            });
        }

        private IWorkflowClientController WorkflowClientController { get { return _workflowClientControllerFactory.Value; } }

        private IPrintingWorkflowProxy PrintingWorkflowProxy { get { return _printingWorkflowProxyFactory.Value; } }

        #region Properties

        public DateTime? StartDate
        {
            get { return _startDate; }
            set
            {
                _startDate = value;
                RaisePropertyChanged(() => StartDate);
                OkCommand.RaiseCanExecuteChanged();
            }
        }

        public short? DaysCount
        {
            get { return _daysCount; }
            set
            {
                _daysCount = value;
                RaisePropertyChanged(() => DaysCount);
                OkCommand.RaiseCanExecuteChanged();
            }
        }

        public DelegateCommand OkCommand { get; private set; }

        public DelegateCommand CancelCommand { get; private set; }

        #endregion

        #region Command handlers

        private void OkExecute()
        {
            var printingParam = new PrintScheduleListParamDataContract
            {
                TemplateType = PrintingTemplateType.ScheduleList,
                NumberOfCopies = 1,
                Patient = ViewModelFactory.ApplicationContext.ActivePatient,
                StartDate = StartDate.GetValueOrDefault(DateTime.Today),
                DaysCount = DaysCount.GetValueOrDefault(),
                PrescriptionServices = _prescriptionServices != null
                    ? _prescriptionServices.Select(ps => new DataContractBase(ps.Id, ps.UniqueId)).ToList()
                    : null,
                RxHoaCalendars = _prescriptionServices != null
                    ? _prescriptionServices.Where(ps => ps.PrescriptionSpecific != null)
                        .Select(ps => new RxHoaCalendarDataContract { RxNumber = ps.PrescriptionSpecific.RxNumber, HoaCalendarDataContract = ps.PrescriptionSpecific.HoaCalendar })
                        .ToList()
                    : null
            };

            PrintingWorkflowProxy.ExecutePrinting(WorkflowClientController.CurrentMasterWorkflowDataContext.MasterIdentifier, printingParam, true, false);

            ClosePopup();
        }

        private bool OkCanExecute()
        {
            return StartDate.HasValue && DaysCount.GetValueOrDefault() > 0;
        }

        private void CancelExecute()
        {
            ClosePopup();
        }

        #endregion

        /// <summary>
        /// Hides the popup, then clears the entries so the next opening starts from today.
        /// </summary>
        private void ClosePopup()
        {
            EventManager.Publish(new ShowShellRibbonMenuSmartPopupEvent
            {
                Show = false,
                SmartPopupType = ShellRibbonMenuSmartPopupType.PrintScheduleList
            });

            _prescriptionServices = null;
            StartDate = DateTime.Today;
            DaysCount = null;
        }
    }
}
