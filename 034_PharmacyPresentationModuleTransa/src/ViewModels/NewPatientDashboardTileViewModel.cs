/*
 * Shows a new patient awaiting association as a patient-validation dashboard tile, reading the
 * patient name, creation date and responsible user account from the wrapped data contract. Its
 * category ties it to the PatientValidationNewPatientAssociation check box of the dashboard
 * display popup. Opening it asks the shell to show the link-patient-file popup for the patient
 * link.
 */
namespace Pharmacy.Presentation.Module.Transaction.ViewModels
{
    using System;
    using Pharmacy.Presentation.Container;
    using Pharmacy.Presentation.Module.Agenda.Model;
    using Pharmacy.Presentation.PrismEvent;
    using Infrastructure.DataContract.Formatter;
    using Pharmacy.DataContract.TaskItem;
    using Pharmacy.DataContract.Transaction;
    using Infrastructure.DataContract.Enum;
    using TaskItemType = Infrastructure.DataContract.Enum.TaskItemType;

    /// <summary>
    /// New patient DashboardTile view model used in the launch activity module.
    /// </summary>
    public class NewPatientDashboardTileViewModel : PatientValidationDashboardTileBaseViewModel
    {
        private readonly NewPatientDashboardTileDataContract _newPatientDashboardTile;

        /// <summary>
        /// Initializes a new instance of the <see cref="NewPatientDashboardTileViewModel"/> class.
        /// </summary>
        /// <param name="newPatientDashboardTile">The new patient DashboardTile.</param>
        public NewPatientDashboardTileViewModel(NewPatientDashboardTileDataContract newPatientDashboardTile)
            : base(typeof(NewPatientDashboardTileViewModel).Name)
        {
            this._newPatientDashboardTile = newPatientDashboardTile;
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
                // DashboardTileBaseViewModel.IsImportant tests this bit against the configured
                // DashboardDisplay flags.
                return DashboardDisplay.PatientValidationNewPatientAssociation;
            }
        }

        public override string PatientFullName
        {
            get
            {
                return this._newPatientDashboardTile.PatientName;
            }
        }

        public override TaskItemType TaskItemType
        {
            get
            {
                return TaskItemType.NewPatient;
            }
        }

        public override DateTime CreationDate
        {
            get
            {
                return this._newPatientDashboardTile.CreationDate;
            }
        }

        public override string AdditionalNote
        {
            get
            {
                // New patient tiles have no additional note.
                return null;
            }
        }

        public override Guid ResponsibleUniqueId
        {
            get
            {
                // UpdateResponsibleLockStatus looks for this user account id among the workflows'
                // ResponsibleUid keys to set the lock tooltip.
                return this._newPatientDashboardTile.UserAccountGuid;
            }
        }

        public override string ResponsibleFullName
        {
            get
            {
                // Built by FullNameFormatter from the account's last name and first name, passed
                // in that order.
                return FullNameFormatter.GetFormattedLastNameCommaFirstName(this._newPatientDashboardTile.UserAccountLastName, this._newPatientDashboardTile.UserAccountFirstName);
            }
        }

        protected override void OpenPopupCommandExecute()
        {
            // Unlike the guest appointment tile, this request carries the PatientLinkGuid and
            // leaves AppointmentUniqueId unset.
            ShowShellRibbonMenuSmartPopupEventWithData<LinkPatientFileAdditionalData> showAddPatientFilePopup = new ShowShellRibbonMenuSmartPopupEventWithData<LinkPatientFileAdditionalData>
            {
                Show = true,
                SmartPopupType = ShellRibbonMenuSmartPopupType.LinkPatientFile,
                AdditionalData = new LinkPatientFileAdditionalData
                {
                    PatientLinkGuid = this._newPatientDashboardTile.PatientLinkGuid
                }
            };

            // Sent as ShowShellRibbonMenuSmartPopupEvent, the type that popup handlers subscribe
            // to. The dashboard display popup's handler skips it because its type is
            // LinkPatientFile.
            this.EventManager.Publish<ShowShellRibbonMenuSmartPopupEvent>(showAddPatientFilePopup);
        }
    }
}
