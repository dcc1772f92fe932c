using Infrastructure.Client.Security;
using Infrastructure.Common.Event;
using Infrastructure.DataContract;
using Infrastructure.DataContract.CDM;
using Infrastructure.DataContract.DIS;
using Infrastructure.DataContract.Enum;
using Infrastructure.DataContract.Workflow;
using Infrastructure.Workflow.Client;
using Infrastructure.Workflow.Client.Interface;
using Pharmacy.DataContract.DUR;
using Pharmacy.DataContract.Group;
using Pharmacy.DataContract.Patient;
using Pharmacy.DataContract.ProfessionalService;
using Pharmacy.DataContract.Prescription;
using Pharmacy.Presentation.Common;
using Pharmacy.Presentation.Helpers;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Windows.Threading;

namespace Pharmacy.Presentation.Context
{
    /// <summary>
    /// A copy of the <see cref="Pharmacy.Context.ApplicationContext"/> that's implements IApplicationContext
    /// </summary>
    public interface IApplicationContext
    {
        /// <summary>
        /// Task scheduler bound to the UI thread, so continuations that touch views can be queued
        /// on it.
        /// </summary>
        TaskScheduler UiScheduler { get; }

        /// <summary>
        /// Dispatcher of the UI thread. Changes to bound view state should go through it when they
        /// start on a worker thread.
        /// </summary>
        Dispatcher UiDispatcher { get; }

        /// <summary>
        /// Buffer of captured keystrokes shared across the application.
        /// </summary>
        KeysBuffer KeysBuffer { get; }

        /// <summary>
        /// Current fast user access mode for the active user.
        /// </summary>
        FastUserAccess FastUserAccessMode { get; }

        /// <summary>
        /// Current lifecycle state of the context.
        /// </summary>
        ApplicationContextState State { get; }

        /// <summary>
        /// Patient active
        /// </summary>
        PatientDataContract ActivePatient { get; set; }

        /// <summary>
        /// Group the active patient belongs to. It is set separately from ActivePatient, so the two
        /// can get out of step.
        /// </summary>
        GroupDataContract ActivePatientGroup { get; set; }

        /// <summary>
        /// Unique id of the active group; null when no group is active.
        /// </summary>
        Guid? ActiveGroup { get; set; }

        /// <summary>
        /// Professional Service active
        /// </summary>
        ProfessionalServiceDataContract ActiveProfessionalService { get; set; }

        /// <summary>
        /// Prescription active
        /// </summary>
        PrescriptionServiceDataContract ActivePrescriptionServiceDataContract { get; set; }

        /// <summary>
        /// get the current active patient language
        /// </summary>
        SoftwareLanguage ActivePatientLanguage { get; }

        /// <summary>
        /// test de read only
        /// </summary>
        PrescriptionServiceDataContract ActivePrescriptionService { get; set; }

        /// <summary>
        /// Gets the pharmacyst responsible.
        /// </summary>
        /// <value>The pharmacyst responsible.</value>
        IPharmacystResponsible PharmacystResponsible { get; set; }

        /// <summary>
        /// Active Additional pharmacy
        /// </summary>
        EstablishmentDataContract ActiveEstablishment { get; set; }

        /// <summary>
        /// Sets the context of a workflow item that become the active workflow
        /// This work flow item become the current workflow context of the system
        /// </summary>
        /// <param name="activeWorkflowParameters">
        ///    This parameter encapsulates all the required data to make the active workflow update successfully it is required to put
        ///    the workflow item in the correct state
        ///  </param>
        void SetActiveWorkflowContext(ActiveWorkflowParameters activeWorkflowParameters);

        /// <summary>
        /// Workflow item most recently set through SetActiveWorkflowContext.
        /// </summary>
        IWorkflowDataContext ActiveWorkflowContext { get; }

        /// <summary>
        /// Raised when the active workflow context changed
        /// </summary>
        MultiThreadEvent<EventArgs> OnActiveWorkflowContextChanged { get; }

        /// <summary>
        /// Represents the active workflow of the current user.  This value will OFTEN be recalculated each time it is requested.
        /// </summary>
        IWorkflowDataContext ActiveWorkflow { get; }

        /// <summary>
        /// Gets the unlocked workflows.
        /// </summary>
        /// <value>The unlocked workflows.</value>
        IEnumerable<WorkflowItem> UnlockedWorkflows { get; }

        /// <summary>
        /// Gets the current workstation.
        /// </summary>
        /// <returns>the current workstation</returns>
        WorkStationDataContract GetCurrentWorkstation();

        /// <summary>
        /// Gets the current workstation tenant.
        /// </summary>
        /// <returns>the current workstation tenant</returns>
        TenantDataContract GetCurrentWorkstationTenant();

        /// <summary>
        /// Gets all workstations.
        /// </summary>
        /// <returns>all the workstations</returns>
        WorkStationDataContract[] GetAllWorkstations();

        /// <summary>
        /// Determine if user as Personnal Auto role
        /// </summary>
        /// <returns></returns>
        bool AmIAllowedToSeeRxDsqSummary();

        /// <summary>
        /// Queries the status of the workflow
        /// </summary>
        /// <param name="workflowItem">The workflow item.</param>
        /// <returns>
        /// the status of the workflow
        /// </returns>
        bool IsWorkflowLocked(IWorkflowDataContext workflowItem);

        /// <summary> 
        /// Sets the new workflow data context.
        /// </summary>
        /// <param name="workflowDataContext">The workflow data context.</param>
        void SetNewWorkflowDataContext(IWorkflowDataContext workflowDataContext);

        /// <summary>
        /// Gets the active user.
        /// </summary>
        IUserContext ActiveUser { get; }

        /// <summary>
        /// Gets a boolean indicating if the current user is a pharmacist or a pharmacist resident
        /// </summary>
        bool ActiveUserIsResponsible { get; }

        /// <summary>
        /// Gets the active province.
        /// </summary>
        EnumCanadaProvince ActiveProvince { get; }

        /// <summary>
        /// Gets the active culture.
        /// </summary>
        string ActiveCultureName { get; set; }

        /// <summary>
        /// The active view_
        /// </summary>
        object ActiveView { get; }

        /// <summary>
        /// Gets the active view key.
        /// </summary>
        /// <value>
        /// The active view key.
        /// </value>
        string ActiveViewKey { get; }

        /// <summary>
        /// Gets the current configuration value for a given configuration parameter
        /// </summary>
        /// <param name="parameterUniqueId">The configuration cersion.</param>
        /// <typeparam name="T">The type of the expected result</typeparam>
        /// <returns></returns>
        T GetConfiguration<T>(Guid parameterUniqueId);

        /// <summary>
        /// Gets the current configuration value for a given configuration parameter
        /// </summary>
        /// <param name="parameterUniqueId">The configuration cersion.</param>
        /// <typeparam name="T">The type of the expected result</typeparam>
        /// <param name="specificConfigurationCategory">specific Configuration Category to search/save configuration</param>
        /// <returns></returns>
        T GetConfiguration<T>(Guid parameterUniqueId, ConfigurationCategory specificConfigurationCategory);

        /// <summary>
        /// Gets the current configuration value for a given configuration parameter
        /// </summary>
        /// <param name="parameterUniqueId">The configuration cersion.</param>
        /// <returns></returns>
        ConfigurationDataContract GetConfiguration(Guid parameterUniqueId);

        /// <summary>
        /// True when the given on-demand service is active for this context.
        /// </summary>
        bool IsOnDemandServiceActive(OnDemandService onDemandService);

        /// <summary>
        /// True when virtual visits are active.
        /// </summary>
        bool IsVirtualVisitActive();

        /// <summary>
        /// True when work orders are active.
        /// </summary>
        bool IsWorkOrderActive();

        ///<summary>
        ///Update an element of context if it exist or add it if not.
        ///</summary>
        void UpdateConfigurationCache<T>(Guid parameterUniqueId, T value);

        /// <summary>
        /// Get DisCredential to send to Dis
        /// </summary>
        DisCredential ActiveDisCredential { get; set; }

        /// <summary>
        /// Indicate if a user decided to disconnect from DIS services and the pharmacy decide to not check interactions 
        /// until the patient return in the pharmacy
        /// </summary>
        bool DisUserWorkingOffline { get; set; }

        /// <summary>
        /// Indicate if the DIS user is still log even when the system is disconect
        /// </summary>
        bool DisUserLogged { get; set; }

        /// <summary>
        /// Gets the IsPatientPortalOffline.
        /// </summary>
        bool IsPatientPortalOffline { get; set; }

        /// <summary>
        /// Get application user logged in the application
        /// </summary>
        ApplicationUserDataContract CurrentApplicationUserDataContract { get; }

        /// <summary>
        /// Called to exit the application
        /// </summary>
        void Exit();

        /// <summary>
        /// Returns a session key of the given type. When forceNewSession is true, a new session is
        /// requested instead of reusing the current one.
        /// </summary>
        string GetVigilanceKey(SessionKeyType sessionKeyType, bool forceNewSession);

        /// <summary>
        /// Discards the current vigilance key, so the next GetVigilanceKey call has to obtain a new
        /// one.
        /// </summary>
        void ResetVigilanceKey();

        /// <summary>
        /// Locks the application. The flags tell whether the user asked for the lock and whether it
        /// came from sleep.
        /// </summary>
        void Lock(bool userInitiated, bool sleepInitiated);

        /// <summary>
        /// Puts the context to sleep; Resume brings it back.
        /// </summary>
        void Sleep();

        /// <summary>
        /// Restores the context after Sleep.
        /// </summary>
        void Resume();

        /// <summary>
        /// When user logout
        /// </summary>
        /// <param name="userInitiated">Indicate if logout was triggered by an user or by the system(auto logout of-BCA)</param>
        void Logout(bool userInitiated);

        /// <summary>
        /// Clears all context state, including the active patient, prescription and workflow.
        /// </summary>
        void FlushAllContext();

        /// <summary>
        /// Builds the authorization header for the given browser link type.
        /// </summary>
        AuthorizationHeader GetAuthorizationHeader(BrowserTypeLink browserTypeLink);

        /// <summary>
        /// Gets indicator that is telling if current user is workflow owner or in observer mode for the workflowItem passed as argument.
        /// </summary>
        /// <param name="workflowItem">the workflow to check if user is owner of</param>
        /// <returns>true if user is allowed to lock and continue workflow</returns>
        bool IsCurrentUserWorkflowOwnerOrObserver(IWorkflowDataContext workflowItem);

        /// <summary>
        /// Has the application timed-out
        /// </summary>
        bool IsApplicationInactive { get; set; }

        /// <summary>
        /// Gets the buttons collection.
        /// </summary>
        /// <returns></returns>
        ButtonHardCodedCollection GetButtonHardCodedCollection();

        /// <summary>
        /// True when searches may include linked pharmacies.
        /// </summary>
        bool CanSearchInLinkedPharmacies { get; }

        /// <summary>
        /// True when the automatic dispensers menu should be enabled.
        /// </summary>
        bool IsAutomaticDispensersMenuEnabled { get; }

        /// <summary>
        /// Returns every application user of the current tenant.
        /// </summary>
        ApplicationUserDataContract[] GetAllCurrentTenantUsers();

        /// <summary>
        /// True when the pharmacy has a patient network third party configuration for pharmacy
        /// links.
        /// </summary>
        bool HasPharmacyLinkPatientNetworkThirdPartyConfiguration();

        /// <summary>
        /// If this date is set in the context, 
        /// any action linked to admission that needs the date will use this value instead of the current date  
        /// </summary>
        DateTime? WorkDate { get; set; }

        /// <summary>
        /// True while the context is active.
        /// </summary>
        bool IsActive { get; }

        /// <summary>
        /// True when claiming with old RAMQ numbers is active.
        /// </summary>
        bool IsOldRamqNumberClaimingActive { get; }
    }
}
