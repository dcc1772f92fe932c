/*
 * Adapts an online appointment record into a patient-validation dashboard tile. The wrapped
 * contract supplies the patient and responsible names, creation date and note, which the base
 * class uses for display, grouping and text search. The tile category depends on whether the
 * patient note is blank. Running the base class's open-popup command publishes an event that hands
 * the whole contract to an appointment validation request popup.
 */
using System;
using Infrastructure.DataContract.Enum;
using Infrastructure.DataContract.Formatter;
using Pharmacy.DataContract.Transaction;
using Pharmacy.Presentation.PrismEvent;

namespace Pharmacy.Presentation.Module.Transaction.ViewModels
{
    public class OnlineAppointmentDashboardTileViewModel : PatientValidationDashboardTileBaseViewModel
    {
        /// <summary>
        /// Every overridden property reads this contract on each access instead of copying values
        /// at construction, so changes to the contract show up on the next read.
        /// </summary>
        private readonly OnlineAppointmentDashboardTileDataContract _onlineAppointmentDashboardTile;

        public OnlineAppointmentDashboardTileViewModel(OnlineAppointmentDashboardTileDataContract onlineAppointmentDashboardTile)
            : base(typeof(OnlineAppointmentDashboardTileViewModel).Name)
        {
            _onlineAppointmentDashboardTile = onlineAppointmentDashboardTile;
        }

        /// <summary>
        /// A non-blank patient note makes the tile an appointment request with note; a null, empty
        /// or whitespace-only note falls back to the plain appointment request.
        /// </summary>
        public override DashboardDisplay DashboardTileCategory => !string.IsNullOrWhiteSpace(_onlineAppointmentDashboardTile.OnlinePatientNote) ?
                                                                      DashboardDisplay.PatientValidationAppointmentRequestValidationWithNote :
                                                                      DashboardDisplay.PatientValidationAppointmentRequestValidation;

        /// <summary>
        /// The patient name is formatted as last name, comma, first name, and the base class's
        /// search matches against this exact string.
        /// </summary>
        public override string PatientFullName => FullNameFormatter.GetFormattedLastNameCommaFirstName(_onlineAppointmentDashboardTile.PatientLastName, _onlineAppointmentDashboardTile.PatientFirstName);

        /// <summary>
        /// The task type is fixed for this tile, and the base class localizes it into
        /// TaskTypeDescription.
        /// </summary>
        public override TaskItemType TaskItemType => TaskItemType.OnlineAppointment;

        public override DateTime CreationDate => _onlineAppointmentDashboardTile.CreationDate;

        public override string AdditionalNote => _onlineAppointmentDashboardTile.OnlinePatientNote;

        public override Guid ResponsibleUniqueId => _onlineAppointmentDashboardTile.ResponsibleUniqueId;

        /// <summary>
        /// The responsible name is searched by the base filter in the same way as the patient name,
        /// while ResponsibleUniqueId feeds the base GroupIndex.
        /// </summary>
        public override string ResponsibleFullName => FullNameFormatter.GetFormattedLastNameCommaFirstName(_onlineAppointmentDashboardTile.ResponsibleLastName, _onlineAppointmentDashboardTile.ResponsibleFirstName);

        protected override void OpenPopupCommandExecute()
        {
            // The generic event subclass carries the contract as AdditionalData, so the popup gets
            // the same instance this tile reads from.
            ShowShellRibbonMenuSmartPopupEvent smartPopupEvent = new ShowShellRibbonMenuSmartPopupEventWithData<OnlineAppointmentDashboardTileDataContract>
                                  {
                                      Show = true,
                                      SmartPopupType = ShellRibbonMenuSmartPopupType.AppointmentValidationRequest,
                                      AdditionalData = _onlineAppointmentDashboardTile
                                  };
            // Publishing through EventManager keeps the tile unaware of the popup, and nothing is
            // read back after the call.
            EventManager.Publish(smartPopupEvent);
        }
    }
}
