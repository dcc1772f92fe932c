using System;
using System.ServiceModel;
using Infrastructure.DataContract;
using Microsoft.Practices.Prism.Regions;
using Unity;
using Pharmacy.DataContract;
using Pharmacy.DataContract.File;
using Pharmacy.DataContract.Patient;
using Pharmacy.Presentation;
using Pharmacy.Presentation.ViewModelService.Event;
using Infrastructure.DataContract.Enum;
using Pharmacy.Common;
using Pharmacy.Presentation.ViewportManager;
using Infrastructure.WPF.ViewModelService;

namespace Pharmacy.Presentation.Container.Interface.Patient
{
    /// <summary>
    /// Documents tab of a patient. LoadPatientDocuments takes only the patient's unique identifier,
    /// so the list follows whichever patient Guid is passed in. IsDocumentsTabVisible is settable,
    /// so the owner controls whether the tab shows, separately from loading the documents.
    /// </summary>
    public interface IPatientDocumentsViewModel : IContainerViewModel
    {
        /// <summary>
        /// Gets or sets a value that indicates Documents Tab visibility
        /// </summary>
        Boolean IsDocumentsTabVisible { get; set; }

        /// <summary>
        /// Load list of patient documents
        /// </summary>
        /// <param name="patientUniqueId">A value of <see cref="Guid"/> type that specifies the unique identifier of patient.</param>
        void LoadPatientDocuments(Guid patientUniqueId);
    }
}
