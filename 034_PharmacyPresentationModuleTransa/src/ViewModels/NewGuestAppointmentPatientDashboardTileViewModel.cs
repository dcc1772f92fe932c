/*
 * Shows a new guest appointment that needs a patient file as a patient-validation dashboard tile,
 * reading the patient name and creation date from the wrapped data contract. Its category ties it
 * to the PatientValidationPatientFileAssociationAppointment check box of the dashboard display
 * popup. Opening it asks the shell to show the link-patient-file popup for that appointment.
 */
namespace Pharmacy.Presentation.Module.Transaction.ViewModels
{
    using System;
    using Pharmacy.DataContract.Transaction;
    using Pharmacy.Presentation.Container;
    using Pharmacy.Presentation.Module.Agenda.Model;
    using Pharmacy.Presentation.PrismEvent;
    using Infrastructure.DataContract.Enum;

    /// <summary>
    /// New guest appointment patient DashboardTile view model used in the launch activity module.
    /// </summary>
    public class NewGuestAppointmentPatientDashboardTileViewModel : PatientValidationDashboardTileBaseViewModel
    {
        private readonly NewGuestAppointmentPatientDashboardTileDataContract _newGuestAppointmentPatientDashboardTile;

        /// <summary>
        /// Initializes a new instance of the <see cref="NewGuestAppointmentPatientDashboardTileViewModel"/> class.
        /// </summary>
        /// <param name="newGuestAppointmentPatientDashboardTile">The new guest appointment patient DashboardTile.</param>
        public NewGuestAppointmentPatientDashboardTileViewModel(NewGuestAppointmentPatientDashboardTileDataContract newGuestAppointmentPatientDashboardTile)
            : base(typeof(NewGuestAppointmentPatientDashboardTileViewModel).Name)
        {
            this._newGuestAppointmentPatientDashboardTile = newGuestAppointmentPatientDashboardTile;
        }

        /// <summary>
        /// Gets the DashboardTile category.
        /// </summary>
        /// <value>
        /// The DashboardTile category.
        /// </value>
        public override DashboardDisplay DashboardTileCategory
        {
            get
            {
                // This is the bit that DashboardTileBaseViewModel.IsImportant tests against the
                // configured DashboardDisplay flags.
                return DashboardDisplay.PatientValidationPatientFileAssociationAppointment;
            }
        }

        public override string PatientFullName
        {
            get
            {
                return this._newGuestAppointmentPatientDashboardTile.PatientName;
            }
        }

        public override TaskItemType TaskItemType
        {
            get
            {
                return TaskItemType.NewGuestAppointmentPatient;
            }
        }

        public override DateTime CreationDate
        {
            get
            {
                return this._newGuestAppointmentPatientDashboardTile.CreationDate;
            }
        }

        public override string AdditionalNote
        {
            get
            {
                // Guest appointment tiles have no additional note.
                return null;
            }
        }

        public override Guid ResponsibleUniqueId
        {
            get
            {
                // A new Guid is made on every read, so two reads never return the same id, and no
                // stored responsible id is used.
                return Guid.NewGuid();
            }
        }

        public override string ResponsibleFullName
        {
            get
            {
                // The responsible name is the patient's name from the tile, the same value as
                // PatientFullName.
                return this._newGuestAppointmentPatientDashboardTile.PatientName;
            }
        }

        protected override void OpenPopupCommandExecute()
        {
            // The popup request carries the appointment's unique id as its additional data and
            // leaves PatientLinkGuid unset.
            ShowShellRibbonMenuSmartPopupEventWithData<LinkPatientFileAdditionalData> showAddPatientFilePopup = new ShowShellRibbonMenuSmartPopupEventWithData<LinkPatientFileAdditionalData>
            {
                Show = true,
                SmartPopupType = ShellRibbonMenuSmartPopupType.LinkPatientFile,
                AdditionalData = new LinkPatientFileAdditionalData
                {
                    AppointmentUniqueId = this._newGuestAppointmentPatientDashboardTile.AppointmentUniqueId
                }
            };

            // Published under the base type ShowShellRibbonMenuSmartPopupEvent, the type that
            // ManageDashboardDisplayViewModel subscribes to. That handler skips this event because
            // its popup type is LinkPatientFile.
            this.EventManager.Publish<ShowShellRibbonMenuSmartPopupEvent>(showAddPatientFilePopup);
        }
    }
}
