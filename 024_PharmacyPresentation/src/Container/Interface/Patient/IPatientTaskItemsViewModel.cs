using System;
using System.ServiceModel;
using System.Threading.Tasks;
using Infrastructure.DataContract;
using Microsoft.Practices.Prism.Regions;
using Unity;
using Pharmacy.DataContract;
using Pharmacy.DataContract.Patient;
using Pharmacy.Presentation;
using Pharmacy.Presentation.ViewModelService.Event;
using Pharmacy.Presentation.ViewModelService.Persistence;
using Pharmacy.Common;
using Pharmacy.Presentation.ViewportManager;
using Infrastructure.WPF.ViewModelService;

namespace Pharmacy.Presentation.Container.Interface.Patient
{
    /// <summary>
    /// Task items tab of a patient, persisted as an array of task items. There are two ways to fill
    /// it. SetCurrentTaskItemCollection takes a collection that is already loaded.
    /// LoadPatientTaskItems loads the items from the patient's unique identifier. Tab visibility is
    /// set separately from either of these.
    /// </summary>
    public interface IPatientTaskItemsViewModel : IContainerViewModel, IPersistenceService<TaskItemDataContract[]>
    {
        /// <summary>
        /// Gets or sets a value that indicates Task Items Tab visibility
        /// </summary>
        Boolean IsTaskItemsTabVisible { get; set; }

        /// <summary>
        /// Set the current collection of task items
        /// </summary>
        /// <param name="taskItems">Collection of task items</param>
        void SetCurrentTaskItemCollection(TaskItemCollectionDataContract taskItems);

        /// <summary>
        /// Display Task items for a patient.
        /// </summary>
        /// <param name="patientUniqueId">The patient unique identifier.</param>
        void LoadPatientTaskItems(Guid patientUniqueId);
    }
}
