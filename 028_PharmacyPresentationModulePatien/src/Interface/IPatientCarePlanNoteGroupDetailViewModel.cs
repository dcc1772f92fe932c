/*
 * Detail view of a care plan's note group, tied to the same composite parent type as the note
 * detail.
 */
using System.Collections.Generic;
using Pharmacy.DataContract.Patient;
using Pharmacy.Presentation.Container.Interface;
using Pharmacy.Presentation.Module.Patient.CompositeViewModels;
using Pharmacy.Presentation.Module.Patient.ViewModels;

namespace Pharmacy.Presentation.Module.Patient.Interface
{
    public interface IPatientCarePlanNoteGroupDetailViewModel : IContainerViewModel
    {
        PatientCarePlanNoteCompositeViewModel ParentCompositeViewModel { get; set; }
        /// <summary>
        /// Takes the care plan together with its prebuilt note item view models.
        /// </summary>
        void RefreshView(CarePlanDataContract carePlan, List<PatientCarePlanNoteItemViewModel> patientCarePlanNoteItems);
    }
}
