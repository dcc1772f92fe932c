/*
 * Contract for a view model that loads care plan notes by prescription unique id.
 */
using Infrastructure.Interface;
using System;

namespace Pharmacy.Presentation.Container.Interface.Prescription
{
    public interface ICarePlanNoteLinksViewModel : IContainerViewModel
    {
        void LoadCarePlanNotes(Guid prescriptionUniqueId);
    }
}
