/*
 * Adapts an update-patient dashboard tile data contract to the properties of a patient-validation
 * dashboard tile, reading names, dates and the responsible user from the wrapped contract on each
 * access. Patient and user names are shown as last name, comma, first name. Opening the tile
 * publishes an event requesting the update-patient-file smart popup, with the same contract
 * attached.
 */
using Infrastructure.DataContract.Enum;
using Infrastructure.DataContract.Formatter;
using Pharmacy.DataContract.Transaction;
using Pharmacy.Presentation.PrismEvent;
using System;

namespace Pharmacy.Presentation.Module.Transaction.ViewModels
{
    public class UpdatePatientDashboardTileViewModel : PatientValidationDashboardTileBaseViewModel
    {
        /// <summary>
        /// Each data getter dereferences this contract, so a null contract makes those getters
        /// throw.
        /// </summary>
        private readonly UpdatePatientDashboardTileDataContract _updatePatientDashboardTile;

        public UpdatePatientDashboardTileViewModel(UpdatePatientDashboardTileDataContract updatePatientDashboardTile)
            : base(typeof(UpdatePatientDashboardTileViewModel).Name)
        {
            _updatePatientDashboardTile = updatePatientDashboardTile;
        }

        public override DashboardDisplay DashboardTileCategory
        {
            get { return DashboardDisplay.PatientValidationPatientFileUpdate; }
        }

        public override string PatientFullName
        {
            get { return FullNameFormatter.GetFormattedLastNameCommaFirstName(_updatePatientDashboardTile.PatientLastName, _updatePatientDashboardTile.PatientFirstName); }
        }

        public override TaskItemType TaskItemType
        {
            get { return TaskItemType.UpdatePatient; }
        }

        public override DateTime CreationDate
        {
            get { return _updatePatientDashboardTile.CreationDate; }
        }

        public override string AdditionalNote
        {
            // This tile type carries no note, so it always reports null.
            get { return null; }
        }

        public override Guid ResponsibleUniqueId
        {
            get { return _updatePatientDashboardTile.UserAccountGuid; }
        }

        public override string ResponsibleFullName
        {
            get { return FullNameFormatter.GetFormattedLastNameCommaFirstName(_updatePatientDashboardTile.UserAccountLastName, _updatePatientDashboardTile.UserAccountFirstName); }
        }

        protected override void OpenPopupCommandExecute()
        {
            // Declared as the base event type but built as the generic subclass so the contract
            // can travel in AdditionalData.
            ShowShellRibbonMenuSmartPopupEvent showPopupEvent = new ShowShellRibbonMenuSmartPopupEventWithData<UpdatePatientDashboardTileDataContract>
            {
                Show = true,
                SmartPopupType = ShellRibbonMenuSmartPopupType.UpdatePatientFile,
                AdditionalData = _updatePatientDashboardTile
            };

            EventManager.Publish(showPopupEvent);
        }
    }
}
