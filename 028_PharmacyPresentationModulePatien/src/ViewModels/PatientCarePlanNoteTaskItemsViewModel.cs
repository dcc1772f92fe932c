/*
 * Specializes the patient task list for tasks attached to a care-plan note. After the base
 * defaults are applied, each new task is stamped with the parent note's UniqueId, care plan name,
 * care plan status and note creation date. ParentComposite must be assigned before
 * SetDefaultValues runs, because that method dereferences ParentComposite.Binding and its
 * CarePlan. Filtering is always turned off, and Create exposes the base add command as a plain
 * method.
 */
using System;
using System.ComponentModel;
using Pharmacy.DataContract.Claim;
using Pharmacy.Presentation.Container.Interface;
using Pharmacy.Presentation.Container.Interface.Patient;
using Pharmacy.Presentation.Module.Patient.Controllers.Interfaces;
using Pharmacy.Presentation.Module.Patient.Interface;
using Pharmacy.Presentation.Module.Patient.ViewModels.Resources;
using Pharmacy.Presentation.ViewModelService.Converter;
using Pharmacy.Presentation.Workflow;

namespace Pharmacy.Presentation.Module.Patient.ViewModels
{
    [TypeConverter(typeof(ViewModelConverter<PatientCarePlanNoteTaskItemsViewModel, IPatientCarePlanNoteTaskItemsViewModel>))]
    public class PatientCarePlanNoteTaskItemsViewModel : PatientTaskItemsViewModel, IPatientCarePlanNoteTaskItemsViewModel, IContainerViewModel
    {
        public IPatientCarePlanNoteDetailViewModel ParentComposite { get; set; }

        public PatientCarePlanNoteTaskItemsViewModel(
            Func<IWorkflowClientController> workflowClientControllerFactory,
            Func<IPatientTaskItemController> patientTaskItemControllerFactory)
            : base(workflowClientControllerFactory, patientTaskItemControllerFactory)
        {
        }

        protected override void SetDefaultValues(Pharmacy.DataContract.Patient.TaskItemDataContract taskItem)
        {
            base.SetDefaultValues(taskItem);

            // The base defaults are set first, so these note-specific values take precedence over
            // any the base assigns to the same fields.
            taskItem.CarePlanNoteUniqueId = ParentComposite.Binding.UniqueId;
            taskItem.CarePlanName = ParentComposite.Binding.CarePlan.Name;
            taskItem.CarePlanStatus = ParentComposite.Binding.CarePlan.Status;
            taskItem.CarePlanNoteCreationDate = ParentComposite.Binding.CreationDate;
        }

        public void Create()
        {
            // This runs the same path as the inherited add command.
            AddCommandExecute();
        }

        public override bool CanFilterTaskItems
        {
            get { return false; }
        }
    }
}
