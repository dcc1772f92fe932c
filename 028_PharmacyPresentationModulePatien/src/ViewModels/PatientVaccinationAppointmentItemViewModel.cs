/*
 * Wraps one patient appointment summary for display and builds its tooltip view model lazily on
 * first read. The tooltip gets a callback that loads the full appointment from the appointment
 * controller, found through the service locator, and caches it. Navigation to this item is refused
 * by throwing, so it is used by direct construction with its summary. Each lazy field has its own
 * lock, so concurrent first reads share one instance.
 */
using Pharmacy.Presentation.Container;
using Pharmacy.DataContract.Agenda;
using Pharmacy.Presentation.ViewModelService.Navigation;
using Infrastructure.Common.Exception;
using CommonServiceLocator;
using Pharmacy.Presentation.ViewModel;
using Pharmacy.Presentation.ViewportManager;

namespace Pharmacy.Presentation.Module.Patient.ViewModels
{
    public class PatientVaccinationAppointmentItemViewModel : ContainerViewModel<PatientAppointmentSummaryDataContract>
    {
        private AgendaTooltipViewModel _tooltipDataContext;
        private AppointmentDataContract _appointmentDetail;

        private readonly object _tooltipDataContextLock = new object();
        private readonly object _appointmentDetailLock = new object();

        public PatientVaccinationAppointmentItemViewModel(PatientAppointmentSummaryDataContract patientAppointmentSummary)
            : base(typeof (PatientVaccinationAppointmentItemViewModel).Name)
        {
            this.Binding = patientAppointmentSummary;
        }

        protected override bool IsNavigationTarget(NavigationRequestType requestType, ViewParameterCollection parameterCollection)
        {
            return true;
        }

        protected override NavigationResult OnNavigatedTo(NavigationRequestType requestType, ViewParameterCollection parameterCollection)
        {
            // This throws on every request, so callers must not navigate to this item.
            throw new RequestNavigateDeprecatedException(this.GetType(), requestType.ToString());
        }

        #region Properties

        public AgendaTooltipViewModel TooltipDataContext
        {
            get
            {
                // A null result here is not cached, so a read made after Binding is set still
                // builds the tooltip.
                if(this.Binding == null)
                    return null;

                lock (_tooltipDataContextLock)
                {
                    if (this._tooltipDataContext == null)
                        this._tooltipDataContext = new AgendaTooltipViewModel(this.Binding, GetAppointmentDetail);

                    return this._tooltipDataContext;
                }
            }
        }

        #endregion

        #region Function

        /// <summary>
        /// A null id falls back to the summary's UniqueId. The first non-null appointment is cached
        /// and returned for any later id. A null result is fetched again on the next call.
        /// </summary>
        private AppointmentDataContract GetAppointmentDetail(System.Guid? uniqueId)
        {
            lock (_appointmentDetailLock)
            {
                if (this._appointmentDetail != null)
                    return this._appointmentDetail;

                this._appointmentDetail = ServiceLocator.Current.GetInstance<Pharmacy.Presentation.Controller.IAppointmentController>().GetAppointment(uniqueId ?? this.Binding.UniqueId);

                return this._appointmentDetail;
            }
        }

        #endregion
    }
}
