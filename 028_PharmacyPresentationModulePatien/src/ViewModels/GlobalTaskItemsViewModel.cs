using System;
using Pharmacy.DataContract.Patient;
using Pharmacy.Presentation.Controller;
using Pharmacy.Presentation.Module.Patient.Controllers.Interfaces;
using Pharmacy.Presentation.PrismEvent;
using Pharmacy.Presentation.Workflow;

namespace Pharmacy.Presentation.Module.Patient.ViewModels
{
    /// <summary>
    /// Task items screen of the pharmacy: the active task items of every patient, with the patient
    /// and product columns shown; refresh reads them again.
    /// </summary>
    public class GlobalTaskItemsViewModel : PatientTaskItemsViewModel
    {
        private readonly Lazy<ITaskItemController> _taskItemController;

        public GlobalTaskItemsViewModel(
            Func<IWorkflowClientController> workflowClientControllerFactory,
            Func<IPatientTaskItemController> patientTaskItemControllerFactory,
            Func<ITaskItemController> taskItemControllerFactory)
            : base(workflowClientControllerFactory, patientTaskItemControllerFactory)
        {
            _taskItemController = new Lazy<ITaskItemController>(taskItemControllerFactory);
            RefreshCommandExecute();

            // A patient's saved or deleted task changes the active task items of the pharmacy.
            EventManager.Subscribe<PatientTaskItemsChangedEvent>(e => RefreshCommandExecute());
        }

        public override bool ShowPatient
        {
            get { return true; }
        }

        public override bool ShowProduct
        {
            get { return true; }
        }

        /// <summary>
        /// Reads the active task items of the pharmacy.
        /// </summary>
        protected override void RefreshCommandExecute()
        {
            IsLoading = true;
            _taskItemController.Value.ReadActiveTaskItems(ReadActiveTaskItemsCallback);
        }

        private void ReadActiveTaskItemsCallback(TaskItemCollectionDataContract taskItems)
        {
            // A null result is shown as an empty grid.
            AssignCollection(taskItems?.ToArray() ?? new TaskItemDataContract[] { });
            IsLoading = false;
        }
    }
}
