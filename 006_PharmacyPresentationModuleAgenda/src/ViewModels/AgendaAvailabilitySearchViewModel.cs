/*
 * Backs a popup where the user picks a time slot on an agenda schedule view and returns the slot's
 * start and end to whoever opened it. A show event for this popup type that carries a date and a
 * response callback stores the callback and sets the view's starting date and position. The view
 * reports each visible range through VisibleRangeChangedEvent, which asks the appointment
 * controller for that range's appointments and swaps in the new list when the reply arrives.
 * Select or Cancel invokes the stored callback, publishes a hide event and resets the state
 * through InitializeData, which also clears the callback before the next opening.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using Infrastructure.DataContract.Enum;
using Microsoft.Practices.Prism.Commands;
using Pharmacy.Presentation.Container;
using Pharmacy.Presentation.Controller;
using Pharmacy.Presentation.Module.Agenda.Model;
using Pharmacy.Presentation.PrismEvent;
using Telerik.Windows.Controls.ScheduleView;
using Pharmacy.Presentation.Model;

namespace Pharmacy.Presentation.Module.Agenda.ViewModels
{
    public class AgendaAvailabilitySearchViewModel : ContainerViewModel
    {
        #region Controller

        /// <summary>
        /// The factory runs only on the first read of AppointmentController, which is the first
        /// LoadData call; later reads reuse that same controller.
        /// </summary>
        private readonly Lazy<IAppointmentController> _appointmentControllerFactory;
        protected IAppointmentController AppointmentController => _appointmentControllerFactory.Value;

        #endregion

        #region Fields

        /// <summary>
        /// Set only when a matching show event arrives and cleared by InitializeData after every
        /// close, so the null-conditional calls invoke nothing when the popup was not opened with a
        /// callback.
        /// </summary>
        private Action<SmartPopupResponse<AgendaAvailabilitySearchResponse>> _responseCallback;
        /// <summary>
        /// Starts as today, from midnight to one tick before the next midnight, and is then
        /// replaced by each range the view reports.
        /// </summary>
        private IDateSpan _visibleRange;

        #endregion

        #region Ctor

        public AgendaAvailabilitySearchViewModel(Func<IAppointmentController> appointmentControllerFactory)
            : base(typeof(AgendaAvailabilitySearchViewModel).Name)
        {
            _appointmentControllerFactory = new Lazy<IAppointmentController>(appointmentControllerFactory);

            SelectCommand = new DelegateCommand(SelectCommandExecute, SelectCommandCanExecute);
            CancelCommand = new DelegateCommand(CancelCommandExecute);

            // Runs before the subscriptions below, so every property has its default value before
            // any event can reach this view model.
            InitializeData(); 

            // eventos

            // Cuando se cierra la pantalla hay que vaciar la lista de citas del agendamiento 
            EventManager.Subscribe<ApplicationInactiveEvent>(e => CancelCommandExecute());

            // Only show requests for this popup type are handled, so the hide event that
            // ClosePopup publishes passes through without effect.
            EventManager.Subscribe<ShowShellRibbonMenuSmartPopupEvent>(e =>
            {
                if (e.Show && e.SmartPopupType == ShellRibbonMenuSmartPopupType.AgendaAvailabilitySearch)
                {
                    // A show event without this exact date-and-callback payload stores no callback
                    // and leaves the view state unchanged.
                    if (e is ShowShellRibbonMenuSmartPopupEventWithDataAndResponseCallback<DateTime?, AgendaAvailabilitySearchResponse> dataEvent)
                    {
                        var currentDate = dataEvent.AdditionalData;
                        _responseCallback = dataEvent.ResponseCallback;

                        // aquí se configura la información con la que se arranca el control de visualización
                        CurrentDate = currentDate ?? DateTime.Now;
                        // Each opening returns to the first view definition, scrolled to 7:00.
                        ActiveViewDefinitionIndex = 0;
                        FirstVisibleTime = new TimeSpan(7, 0, 0);
                    }
                }
            });
        }

        #endregion

        #region Properties

        public DateTime CurrentDate
        {
            get => _currentDate;
            set
            {
                _currentDate = value;
                RaisePropertyChanged(() => CurrentDate);
            }
        }
        private DateTime _currentDate;

        public ObservableCollection<AppointmentSummaryViewModel> Appointments
        {
            get => _appointments;
            set
            {
                _appointments = value;
                RaisePropertyChanged(() => Appointments);
            }
        }

        private ObservableCollection<AppointmentSummaryViewModel> _appointments;

        public Slot SelectedSlot
        {
            get => _selectedSlot;
            set
            {
                _selectedSlot = value;
                RaisePropertyChanged(() => SelectedSlot);
                // Selecting or clearing a slot changes whether Select may run.
                SelectCommand.RaiseCanExecuteChanged();
            }
        }

        private Slot _selectedSlot;

        public int ActiveViewDefinitionIndex
        {
            get => _activeViewDefinitionIndex;
            set
            {
                _activeViewDefinitionIndex = value;
                RaisePropertyChanged(() => ActiveViewDefinitionIndex);
            }
        }

        private int _activeViewDefinitionIndex;

        public TimeSpan FirstVisibleTime
        {
            get => _firstVisibleTime;
            set
            {
                _firstVisibleTime = value;
                RaisePropertyChanged(() => FirstVisibleTime);
            }
        }

        private TimeSpan _firstVisibleTime;

        public bool IsLoadingAppointments
        {
            get => _isLoadingAppointments;
            set
            {
                _isLoadingAppointments = value;
                RaisePropertyChanged(() => IsLoadingAppointments);
                // Select stays disabled while a load is pending, so a slot cannot be confirmed
                // against an outdated appointment list.
                SelectCommand.RaiseCanExecuteChanged(); 
            }
        }

        private bool _isLoadingAppointments;
        #endregion

        #region Commands
        public DelegateCommand SelectCommand { get; private set; }
        /// <summary>
        /// SelectedSlot is read without a null check; when the command runs this way,
        /// SelectCommandCanExecute has already required a selected slot.
        /// </summary>
        private void SelectCommandExecute()
        {
            _responseCallback?.Invoke(new AgendaAvailabilitySearchResponse
            {
                Start = SelectedSlot.Start,
                End = SelectedSlot.End
            });

            ClosePopup();
        }

        private bool SelectCommandCanExecute()
        {
            return SelectedSlot != null &&
                   !IsLoadingAppointments;
        }

        public DelegateCommand CancelCommand { get; private set; }
        private void CancelCommandExecute()
        {
            // The opener receives a cancelled response. Without a stored callback, the popup is
            // still hidden and reset.
            _responseCallback?.Invoke(SmartPopupResponseExtensions.CancelledResponse<AgendaAvailabilitySearchResponse>());

            ClosePopup();
        }

        private void ClosePopup()
        {
            //cerramos el popup
            var eventData = new ShowShellRibbonMenuSmartPopupEvent()
            {
                Show = false,
                SmartPopupType = ShellRibbonMenuSmartPopupType.AgendaAvailabilitySearch
            };
            // The hide event is published before InitializeData, so the callback is invoked and
            // the popup closed before the state is reset.
            EventManager.Publish(eventData);

            InitializeData();
        }

        #endregion

        #region Load data
        private void InitializeData()
        {
            _responseCallback = null;

            // inicio dentro de "rango visible"
            _visibleRange = new DateSpan(DateTime.Today, DateTime.Today.AddDays(1).AddTicks(-1));
            // CurrentDate keeps the current time of day, while the visible range starts at
            // midnight.
            CurrentDate = DateTime.Now;
            // An empty list replaces the old one, so a closed popup shows no appointments from its
            // previous use.
            Appointments = new ObservableCollection<AppointmentSummaryViewModel>(); 

            ActiveViewDefinitionIndex = 0;
            FirstVisibleTime = new TimeSpan(7, 0, 0);
        }

        private void LoadData()
        {
            // Nothing is requested until a range is known.
            if (_visibleRange == null) return;

            // Set before the request so that Select is disabled until the reply arrives.
            IsLoadingAppointments = true;

            // aquí en vez de utilizar IsBusy, se usa IsLoadingAppointments en el binding para 
            // deshabilitar el control mientras esta cargando y evitar modificaciones en la pantalla
            var request = new Pharmacy.DataContract.Agenda.GetAgendaAppointmentsRequestDataContract()
            {
                VisibleRangeStart = this._visibleRange.Start.ToUniversalTime(),
                VisibleRangeEnd = this._visibleRange.End.ToUniversalTime()
            };

            // The reply arrives in GetAgendaAppointmentsAsyncCallback. Only that callback clears
            // IsLoadingAppointments.
            AppointmentController.GetAgendaAppointmentsAsync(request, GetAgendaAppointmentsAsyncCallback);
        }

        private void GetAgendaAppointmentsAsyncCallback(System.Collections.Generic.IEnumerable<Pharmacy.DataContract.Agenda.AppointmentSummaryDataContract> appointments)
        {
            // The whole collection is replaced rather than changed item by item, so the binding
            // sees one change notification. Each item is built with the same controller.
            Appointments = new ObservableCollection<AppointmentSummaryViewModel>(appointments
                            .Select(a => new AppointmentSummaryViewModel(AppointmentController, a)));

            // Clearing the flag re-evaluates Select, so an existing slot selection becomes
            // confirmable again.
            IsLoadingAppointments = false;
        }

        #endregion

        #region OnNavigation

        /// <summary>
        /// The view calls this whenever it shows another range. The range is stored first because
        /// LoadData reads it from the field, and each call starts a new request.
        /// </summary>
        public void VisibleRangeChangedEvent(IDateSpan visibleRange)
        {
            this._visibleRange = visibleRange;
            LoadData();
        }
        #endregion
    }
}
