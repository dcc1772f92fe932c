/*
 * Drives the pending patient-update tasks popup with two commands: Close simply closes it, while
 * Synchronize closes it and opens the update-patient-file popup with the active patient's
 * pending-update task items. Both popups are shown or hidden by publishing a
 * ShowShellRibbonMenuSmartPopupEvent through EventManager.
 */
using Microsoft.Practices.Prism.Commands;
using Pharmacy.Presentation.Container;
using System.Linq;
using Pharmacy.DataContract.Patient;
using Pharmacy.DataContract.Transaction;
using Pharmacy.Presentation.PrismEvent;

namespace Pharmacy.Presentation.Module.Patient.ViewModels
{
    public class PendingUpdatePatientTasksViewModel : ContainerViewModel
    {
        public PendingUpdatePatientTasksViewModel() : base(typeof(PendingUpdatePatientTasksViewModel).Name)
        {
            SynchronizeCommand = new DelegateCommand(SynchronizeCommandExecute);
            CloseCommand = new DelegateCommand(CloseCommandExecute);
        }

        public DelegateCommand SynchronizeCommand { get; set; }

        private void SynchronizeCommandExecute()
        {
            // Returns without closing the popup when there is no active patient or no active task
            // list.
            if (ViewModelFactory?.ApplicationContext?.ActivePatient?.ActivePharmacyLinkTaskItems == null)
                return;

            // Closes this popup before the show event for the update popup is published.
            ClosePopup();

            // Keeps only the task items that are pending updates, ordered oldest first by
            // CreationDate.
            var taskItems = ViewModelFactory.ApplicationContext.ActivePatient.ActivePharmacyLinkTaskItems
                .Where(ti => ti.IsPendingUpdateTaskItem()).OrderBy(i => i.CreationDate).ToList();
            ShowShellRibbonMenuSmartPopupEvent showEvent = new ShowShellRibbonMenuSmartPopupEventWithData<UpdatePatientDashboardTileDetailsDataContract>()
            {
                Show = true,
                SmartPopupType = Infrastructure.DataContract.Enum.ShellRibbonMenuSmartPopupType.UpdatePatientFile,
                AdditionalData = new UpdatePatientDashboardTileDetailsDataContract()
                {
                    FullPatient = ViewModelFactory.ApplicationContext.ActivePatient.Clone() as PatientDataContract,
                    Tasks = taskItems
                },
            };

            EventManager.Publish(showEvent);
        }

        public DelegateCommand CloseCommand { get; set; }

        private void CloseCommandExecute()
        {
            ClosePopup();
        }

        private void ClosePopup()
        {
            // Show set to false with the PendingUpdatePatientTasks type closes this popup.
            ShowShellRibbonMenuSmartPopupEvent closeEvent = new ShowShellRibbonMenuSmartPopupEvent()
            {
                Show = false,
                SmartPopupType = Infrastructure.DataContract.Enum.ShellRibbonMenuSmartPopupType.PendingUpdatePatientTasks,
            };

            EventManager.Publish(closeEvent);
        }
    }
}
