using System;
using System.ServiceModel;
using Infrastructure.DataContract;
using Microsoft.Practices.Prism.Regions;
using Unity;
using Pharmacy.DataContract;
using Pharmacy.DataContract.File;
using Pharmacy.DataContract.Message;
using Pharmacy.DataContract.Patient;
using Pharmacy.DataContract.Prescription;
using Pharmacy.DataContract.Workflow;
using Infrastructure.Common;
using Pharmacy.Presentation.ViewModelService.Event;
using Pharmacy.Presentation.ViewModel;
using Pharmacy.Presentation.ViewportManager;
using Pharmacy.Common;

namespace Pharmacy.Presentation.Container.Interface.Patient
{
    /// <summary>
    /// A ViewModel responsible in interacting with IPatientDetailPatientPortalView
    /// </summary>
    public interface IPatientDetailPatientPortalViewModel : IContainerViewModel
    {
        /// <summary>
        /// Gets if the patient portal should be visible or not
        /// </summary>
        Boolean IsPatientPortalVisible { get; }

        /// <summary>
        /// Represents the web address to be associated with the web viewer
        /// </summary>
        WebAddress WebAddress { get; }

        /// <summary>
        /// Configure patient portal settings
        /// </summary>
        /// <param name="externalPatient"></param>
        /// <param name="pharmacyLinkProfiles"></param>
        void SetPatientDetailPatientPortalData(ExternalPatientDataContract externalPatient, PharmacyLinkProfilesDataContract pharmacyLinkProfiles);

        /// <summary>
        /// Focus on the patient portal
        /// </summary>
        void FocusPatientDetailPatientPortal();

        /// <summary>
        /// Executed when browser component has loaded
        /// </summary>
        void OnBrowserLoaded();

        /// <summary>
        /// Executed when the browser component failed to load
        /// </summary>
        /// <param name="errorCode">A value of <see cref="String"/> that identifies the error code</param>
        /// <param name="errorMessage">A value of <see cref="String"/> that identifies the error message</param>
        void OnBrowserFailed(string errorCode, string errorMessage);

        /// <summary>
        /// Event to indicate web view is to be validated
        /// </summary>
        event Action<IPatientDetailPatientPortalViewModel> ValidateWebView;
    }
}
