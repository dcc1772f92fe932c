using System;
using System.ServiceModel;
using Infrastructure.DataContract;
using Microsoft.Practices.Prism.Regions;
using Infrastructure.WPF.ViewModelService;
using Pharmacy.DataContract;
using Pharmacy.DataContract.DIS;
using Pharmacy.Presentation.ViewportManager;
using Pharmacy.Presentation.ViewModel.Interface;
using Pharmacy.DataContract.Patient;

namespace Pharmacy.Presentation.Container.Interface.Patient
{
    /// <summary>
    /// Represents the interface that describes the methods and properties used by
    /// ViewModels to interact with the parent PatientSyncCompositeView
    /// </summary>
    public interface IPatientSyncDisViewModel : IContainerViewModel
    {    
        /// <summary>
        /// Gets or sets the current patient
        /// </summary>
        PatientDataContract CurrentPatient { get; set; }

        /// <summary>
        /// Gets or sets if the view is visible or not
        /// </summary>
        Boolean IsViewVisible { get; set; }

        /// <summary>
        /// Gets or sets if all information should be displayed or only information that has differences
        /// </summary>
        Boolean DisplayAllInformation { get; set; }

        /// <summary>
        /// Gets the viewport view type that corresponds to the ViewModel
        /// </summary>
        ViewportViews ViewportViewType { get; }

        /// <summary>
        /// Gets or sets the header text
        /// </summary>
        String HeaderText { get; set; }

        /// <summary>
        /// Refreshes the data in response to Patient DIS information                
        /// </summary>
        /// <param name="patient">A value of <see cref="PatientDataContract"/> type that specifies the current patient.</param>
        /// <param name="disProfile">A value of <see cref="DisProfileDataContract"/> type that specifies the DIS profile object.</param>
        /// <param name="displayMode">A value of <see cref="DifferenceDisplayMode"/> type that specifies the display mode</param>
        /// <param name="isVisible">A value of <see cref="Boolean"/> type that specifies if the view should be visible</param>
        /// <param name="showAll">A value of <see cref="Boolean"/> type that specifies if all information should be displayed or only the ones with differences.</param>
        void RefreshPatientSyncData(PatientDataContract patient, DisProfileDataContract disProfile, DifferenceDisplayMode? displayMode, Boolean? isVisible, Boolean? showAll, Boolean? secondaryPhnInformation = null);

        /// <summary>
        /// Gets/sets the parent IPatientSyncCompositeViewModel object
        /// </summary>
        IPatientSyncCompositeViewModel PatientSyncCompositeViewModel { get; set; }
    }
}
