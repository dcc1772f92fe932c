/*
 * Drives a popup for reviewing an online appointment request attached to a dashboard tile, letting
 * the user mark the request's task as completed or not executed, or open the appointment in the
 * agenda. The popup's data arrives with a ShowShellRibbonMenuSmartPopupEvent whose Show flag is
 * true and whose type is AppointmentValidationRequest: the tile is stored, and LoadData fetches
 * the matching appointment through the appointment controller. The read-only display properties
 * compute their text from that stored appointment on every get, so LoadData and InitializeData
 * raise change notifications for them by hand. ClosePopup publishes a hide event and clears all
 * state; the Validate, RemoveTask and Cancel commands call it, and so does the application going
 * inactive.
 */
using System;
using System.Linq.Expressions;
using Pharmacy.Presentation.Module.Transaction.Controllers.Interfaces;
using Microsoft.Practices.Prism.Commands;
using Infrastructure.Common.Extension;
using Pharmacy.Presentation.PrismEvent;
using Infrastructure.DataContract.Enum;
using Infrastructure.Common.Helpers;
using Infrastructure.DataContract.CDM;
using Pharmacy.Presentation.Composite;
using Pharmacy.DataContract.Patient;
using Infrastructure.DataContract.Formatter;
using Infrastructure.Common;
using Pharmacy.DataContract.Transaction;
using Pharmacy.DataContract.Agenda;
using Pharmacy.Presentation.Controller;
using Pharmacy.DataContract.TaskItem;
using AppointmentValidationRequestCompositeViewModelResources = Pharmacy.Presentation.Module.Transaction.CompositeViewModels.Resources.AppointmentValidationRequestCompositeViewModel;
using Infrastructure.DataContract;
using Pharmacy.DataContract.Agenda.Enum;
using Pharmacy.DataContract.Common;
using System.Collections.Generic;
using Pharmacy.Presentation.Workflow;

namespace Pharmacy.Presentation.Module.Transaction.CompositeViewModels
{
    public class AppointmentValidationRequestCompositeViewModel : CompositeViewModel
    {
        /// <summary>
        /// Set from the show event's extra data; it stays null when the event is not the
        /// data-carrying subclass, and then LoadData does nothing and the commands change no task
        /// status.
        /// </summary>
        private OnlineAppointmentDashboardTileDataContract _onlineAppointmentDashboardTile;
        /// <summary>
        /// Filled by LoadData and read on each get by the display properties, which return empty or
        /// default values while it is null.
        /// </summary>
        private AppointmentDataContract _appointment;
        private readonly Lazy<ITransactionController> _transactionController;
        private readonly Lazy<IAppointmentController> _appointmentController;
        private readonly Lazy<IWorkflowClientController> _workflowClientController;
        private string _patientInfoHeader;
        private bool _isAnimalFile;
        /// <summary>
        /// Both command predicates read this flag, so its setter also refreshes their enabled
        /// state.
        /// </summary>
        private bool _isLoading;
        private string _responsibleLockWarningText;

        private ITransactionController TransactionController
        {
            get { return _transactionController.Value; }
        }

        private IAppointmentController AppointmentController
        {
            get { return _appointmentController.Value; }
        }

        private IWorkflowClientController WorkflowClientController
        {
            get { return _workflowClientController.Value; }
        }

        public AppointmentValidationRequestCompositeViewModel(
            Func<ITransactionController> transactionControllerFactory,
            Func<IAppointmentController> appointmentControllerFactory,
            Func<IWorkflowClientController> workflowClientControllerFactory)
        {
            // The controllers are built from their factories on first use, not when the view model
            // is constructed.
            _transactionController = new Lazy<ITransactionController>(transactionControllerFactory);
            _appointmentController = new Lazy<IAppointmentController>(appointmentControllerFactory);
            _workflowClientController = new Lazy<IWorkflowClientController>(workflowClientControllerFactory);

            // ViewAgenda and Cancel have no can-execute predicate, so they stay enabled even while
            // loading or with no appointment.
            ValidateCommand = new DelegateCommand(ValidateCommandExecute, ValidateCommandCanExecute);
            RemoveTaskCommand = new DelegateCommand(RemoveTaskCommandExecute, RemoveTaskCommandCanExecute);
            ViewAgendaCommand = new DelegateCommand(ViewAgendaCommandExecute);
            CancelCommand = new DelegateCommand(CancelCommandExecute);

            // Runs before the subscriptions so the popup starts from the same cleared state that
            // ClosePopup restores.
            InitializeData();

            EventManager.Subscribe<ApplicationInactiveEvent>(_ =>
            {
                ClosePopup();
            });

            EventManager.Subscribe<ShowShellRibbonMenuSmartPopupEvent>(e =>
            {
                // Hide requests, including the one ClosePopup publishes on this same event, fail
                // the Show check and are ignored here.
                if (e.Show && e.SmartPopupType == ShellRibbonMenuSmartPopupType.AppointmentValidationRequest)
                {
                    // The as cast yields null for a plain event without data, which makes LoadData
                    // return at once.
                    _onlineAppointmentDashboardTile = (e as ShowShellRibbonMenuSmartPopupEventWithData<OnlineAppointmentDashboardTileDataContract>)?.AdditionalData;
                    LoadData();
                }
            });
        }

        public string PatientInfoHeader
        {
            get
            {
                return _patientInfoHeader;
            }
            set
            {
                _patientInfoHeader = value;
                RaisePropertyChanged(() => PatientInfoHeader);
            }
        }

        public bool IsAnimalFile
        {
            get
            {
                return _isAnimalFile;
            }
            set
            {
                _isAnimalFile = value;
                RaisePropertyChanged(() => IsAnimalFile);
            }
        }

        public bool IsLoading
        {
            get
            {
                return _isLoading;
            }
            set
            {
                _isLoading = value;
                RaisePropertyChanged(() => IsLoading);

                // Without these calls the buttons would keep the enabled state they had before
                // loading started or finished.
                ValidateCommand.RaiseCanExecuteChanged();
                RemoveTaskCommand.RaiseCanExecuteChanged();
            }
        }

        public string ResponsibleLockWarningText
        {
            get
            {
                return _responsibleLockWarningText;
            }
            set
            {
                _responsibleLockWarningText = value;
                RaisePropertyChanged(() => ResponsibleLockWarningText);
            }
        }

        private void LoadData()
        {
            if (_onlineAppointmentDashboardTile == null)
            {
                return;
            }

            // The header starts as the tile's patient name; if a default phone entry exists it
            // becomes "name - formatted phone".
            PatientInfoHeader = _onlineAppointmentDashboardTile.PatientFullName();

            // The flag is raised before the fetch and lowered only after all notifications, and
            // the command predicates are evaluated at each change.
            IsLoading = true;
            _appointment = AppointmentController.GetAppointment(_onlineAppointmentDashboardTile.AppointmentUniqueId);
            // A missing appointment or patient gives false.
            IsAnimalFile = _appointment?.Patient?.IsAnimalFile() ?? false;

            if (_appointment?.Patient != null)
            {
                var defaultPhoneEntry = _appointment.Patient.DefaultPhoneEntry();

                if (defaultPhoneEntry != null)
                {
                    var phoneNumber = PhoneNumberFormatter.GetFormattedPhoneNumberWithExtension(defaultPhoneEntry.TypeValue, defaultPhoneEntry.PhoneExtension);
                    PatientInfoHeader = $"{PatientInfoHeader} - {phoneNumber}";
                }
            }

            // These properties have no backing fields, so the view learns of the new appointment
            // only through these notifications.
            RaisePropertyChanged(() => ReservationDate);
            RaisePropertyChanged(() => ReferenceNumber);
            RaisePropertyChanged(() => ReservationNote);
            RaisePropertyChanged(() => AppointmentType);
            RaisePropertyChanged(() => AppointmentDate);
            RaisePropertyChanged(() => AppointmentDuration);
            RaisePropertyChanged(() => AppointmentResponsible);
            RaisePropertyChanged(() => IsPastAppointment);
            RaisePropertyChanged(() => IsModifiable);

            // Lowering the flag re-evaluates both commands, now against the loaded appointment's
            // past and role checks.
            IsLoading = false;
        }

        public string ReservationDate
        {
            get
            {
                if (_appointment?.ReservationDate == null)
                {
                    return string.Empty;
                }

                // The stored value is converted to local time and formatted with the application's
                // active culture.
                return _appointment.ReservationDate.Value.ToLocalTime().GetLocalizedDateTime(ViewModelFactory.ApplicationContext.ActiveCultureName.ConvertToCultureInfo(), TimeZoneInfo.Local);
            }
        }

        public string ReferenceNumber
        {
            get
            {
                if (_appointment == null)
                {
                    return string.Empty;
                }

                // The reference number is passed through the shared public reference formatter,
                // not shown raw.
                return _appointment.PublicReferenceNumber.FormatPublicReferenceNumber();
            }
        }

        public string ReservationNote
        {
            get
            {
                return _appointment?.OnlinePatientNote;
            }
        }

        public string AppointmentType
        {
            get
            {
                if (_appointment == null)
                {
                    return string.Empty;
                }

                // The type and communication method are combined into one value before being
                // turned into display text.
                return _appointment.AppointmentType.CreateAppointmentTypeCommunicationMethod(_appointment.CommunicationMethod).ToDisplayText(true);
            }
        }

        public string AppointmentDate
        {
            get
            {
                if (_appointment == null)
                {
                    return string.Empty;
                }

                return _appointment.StartDate.ToLocalTime().GetLocalizedDateTime(ViewModelFactory.ApplicationContext.ActiveCultureName.ConvertToCultureInfo(), TimeZoneInfo.Local);
            }
        }

        public string AppointmentDuration
        {
            get
            {
                // StartDate and EndDate are used directly as DateTime values below, so this check
                // is false only when the appointment is null.
                if ((_appointment?.StartDate).HasValue && (_appointment?.EndDate).HasValue)
                {
                    // TotalMinutes is a double; for example a start of 10:00 and an end of 10:45
                    // gives 45, which is put into the localized minutes format.
                    var minutes = _appointment.EndDate.ToLocalTime().Subtract(_appointment.StartDate.ToLocalTime()).TotalMinutes;
                    return string.Format(AppointmentValidationRequestCompositeViewModelResources.Minutes, minutes);
                }

                return AppointmentValidationRequestCompositeViewModelResources.NotSpecified;
            }
        }

        public string AppointmentResponsible
        {
            get
            {
                return _appointment?.ApplicationUserFullName;
            }
        }

        public bool IsPastAppointment
        {
            get
            {
                // StartDate is compared directly against the current UTC time, with no conversion.
                return _appointment != null && _appointment.StartDate < DateTime.UtcNow;
            }
        }

        public bool IsModifiable
        {
            get
            {
                // Past appointments count as modifiable whatever the user's role; upcoming ones
                // need the agenda time slot creation role access.
                if (IsPastAppointment)
                {
                    return true;
                }

                return ViewModelFactory.UserContextManager.HasCurrentUserRoleAccess(RoleAccessCyvivex.CreationTimeSlotAgenda);
            }
        }

        public DelegateCommand ValidateCommand { get; set; }
        private void ValidateCommandExecute()
        {
            if (_onlineAppointmentDashboardTile != null)
            {
                // Marks the tile's task item completed through the transaction controller before
                // the popup closes.
                TransactionController.ChangeTaskItemsStatus(new List<ChangeTaskItemStatusDataContract>
                {
                    new ChangeTaskItemStatusDataContract(new DataContractBase(_onlineAppointmentDashboardTile.TaskItemUniqueId), TaskItemStatus.Completed)
                });
            }

            ClosePopup();
        }

        private bool ValidateCommandCanExecute()
        {
            // Validation is allowed only for upcoming appointments the user may modify; for
            // example a future appointment seen by a user without the role disables both Validate
            // and RemoveTask.
            return !IsLoading && IsModifiable && !IsPastAppointment;
        }

        public DelegateCommand RemoveTaskCommand { get; set; }
        private void RemoveTaskCommandExecute()
        {
            if (_onlineAppointmentDashboardTile != null)
            {
                // Marks the tile's task item as not executed instead of completed.
                TransactionController.ChangeTaskItemsStatus(new List<ChangeTaskItemStatusDataContract>
                {
                    new ChangeTaskItemStatusDataContract(new DataContractBase(_onlineAppointmentDashboardTile.TaskItemUniqueId), TaskItemStatus.NotExecuted)
                });
            }

            ClosePopup();
        }

        private bool RemoveTaskCommandCanExecute()
        {
            // Because IsModifiable is always true for past appointments, this reduces to not
            // loading and the appointment being in the past, the exact opposite case of Validate.
            return !IsLoading && IsModifiable && IsPastAppointment;
        }

        public DelegateCommand ViewAgendaCommand { get; set; }
        private void ViewAgendaCommandExecute()
        {
            if (_onlineAppointmentDashboardTile == null)
            {
                // Without a tile this returns early and leaves the popup open.
                return;
            }

            // The event names the appointment and start date from the tile, and marks the
            // dashboard as the source of the edit.
            var editAppointmentEvent = new EditAppointmentEvent
            {
                AppointmentUniqueId = _onlineAppointmentDashboardTile.AppointmentUniqueId,
                StartDate = _onlineAppointmentDashboardTile.AppointmentStartDate,
                EditAppointmentSource = EditAppointmentSource.Dashboard
            };

            // The edit event is published before the agenda view is started.
            EventManager.Publish(editAppointmentEvent);
            WorkflowClientController.StartAgendaView(null);

            ClosePopup();
        }

        public DelegateCommand CancelCommand { get; set; }
        private void CancelCommandExecute()
        {
            ClosePopup();
        }

        private void InitializeData()
        {
            // Dropping both references makes every computed property fall back to its empty or
            // default value.
            _onlineAppointmentDashboardTile = null;
            _appointment = null;

            PatientInfoHeader = string.Empty;
            IsAnimalFile = false;
            // Going through the setter also refreshes both commands' enabled state.
            IsLoading = false;
            // Reset here, but nothing in this class assigns it another value.
            ResponsibleLockWarningText = null;

            RaisePropertyChanged(() => ReservationDate);
            RaisePropertyChanged(() => ReferenceNumber);
            RaisePropertyChanged(() => ReservationNote);
            RaisePropertyChanged(() => AppointmentType);
            RaisePropertyChanged(() => AppointmentDate);
            RaisePropertyChanged(() => AppointmentDuration);
            RaisePropertyChanged(() => AppointmentResponsible);
            RaisePropertyChanged(() => IsPastAppointment);
            RaisePropertyChanged(() => IsModifiable);
        }

        public void ClosePopup()
        {
            // A hide request for this popup type, published on the same channel that opens it.
            var showShellRibbonMenuSmartPopupEvent = new ShowShellRibbonMenuSmartPopupEvent
            {
                Show = false,
                SmartPopupType = ShellRibbonMenuSmartPopupType.AppointmentValidationRequest
            };
            EventManager.Publish(showShellRibbonMenuSmartPopupEvent);

            // State is cleared after the hide event is published, so a later show event starts
            // from nothing.
            InitializeData();
        }
    }
}
