/*
 * Opens the pre-authorized refill popups by publishing shell ribbon smart popup events, and asks
 * for the patient's refill consent first when the patient has no active one. Each WithConsent
 * method builds the popup's data, then either shows the popup at once or shows the consent popup
 * with a deferred action that shows it after an active consent is saved. The public next-refill
 * methods first load the patient through the patient controller and pass the popup's answer to
 * StartRefill, which starts the refill workflow. The class also turns the patient and last
 * services into JSON with dates in the user's time zone, and reads back the workflow result.
 */
using Pharmacy.Presentation.PrismEvent;
using Pharmacy.Presentation.Workflow;
using Infrastructure.DataContract.Enum;
using Pharmacy.Presentation.Model;
using System;
using System.Linq;
using Infrastructure.WPF.PrismEvent;
using Infrastructure.DataContract;
using Infrastructure.DataContract.Common;
using Infrastructure.Common.Helpers;
using Pharmacy.Presentation.Controller;
using Pharmacy.DataContract.Patient;
using Pharmacy.DataContract.Patient.Enum;
using Pharmacy.DataContract.Workflow;
using Pharmacy.DataContract.Prescription;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace Pharmacy.Presentation.Helpers
{
    public static class PreAuthorizedRefillsHelper
    {
        /// <summary>
        /// Opens the editor for a new refill that is not sync-only; a null patient does nothing.
        /// </summary>
        public static void ShowNewPreAuthorizedRefillPopupWithConsent(IEventManager eventManager, IWorkflowClientController workflowClientController, PatientDataContract currentPatient)
        {
            if(currentPatient == null)
                return;

            PreAuthorizedRefillEditorAdditionalData additionalData = new PreAuthorizedRefillEditorAdditionalData
            {
                Patient = currentPatient,
                SyncOnlyMode = false
            };

            // With an active consent the editor opens now; otherwise the consent popup opens and
            // the editor follows only a saved, active consent.
            if(currentPatient.IsConsentActive(HardcodedCollections.PreAuthorizedRefillsConsentType, true, true))
            {
                ShowPreAuthorizedRefillPopup(eventManager, additionalData);
                return;
            }
            
            ShowPreAuthorizedRefillConsentPopup(eventManager, workflowClientController, currentPatient.UniqueId, () =>
            {
                ShowPreAuthorizedRefillPopup(eventManager, additionalData);
            });
        }
        public static void ShowEditPreAuthorizedRefillPopupWithConsent(IEventManager eventManager, IWorkflowClientController workflowClientController, PatientDataContract currentPatient, PreAuthorizedRefillDataContract preAuthorizedRefill)
        {
            if(currentPatient == null)
                return;

            // A null refill gives false here and a null unique id below, so it opens like a new
            // non-sync refill.
            bool isSyncOnly = preAuthorizedRefill?.RecurrenceType == PreAuthorizedRefillRecurrenceType.SyncOnly;

            PreAuthorizedRefillEditorAdditionalData additionalData = new PreAuthorizedRefillEditorAdditionalData
            {
                Patient = currentPatient,
                PreAuthorizedRefillUniqueId = preAuthorizedRefill?.UniqueId,
                SyncOnlyMode = isSyncOnly
            };

            // Sync-only refills open without consent, even when the patient has none.
            if(currentPatient.IsConsentActive(HardcodedCollections.PreAuthorizedRefillsConsentType, true, true) || isSyncOnly)
            {
                ShowPreAuthorizedRefillPopup(eventManager, additionalData);
                return;
            }

            ShowPreAuthorizedRefillConsentPopup(eventManager, workflowClientController, currentPatient.UniqueId, () =>
            {
                ShowPreAuthorizedRefillPopup(eventManager, additionalData);
            });
        }

        /// <summary>
        /// Loads the patient with demographics, profile sections and consents, the consents being
        /// needed for the consent check, then shows the next-refill editor whose answer goes to
        /// StartRefill.
        /// </summary>
        public static void ShowNextPreAuthorizedRefillEditorPopupWithConsent(IEventManager eventManager, IPatientModuleController patientModuleController, IWorkflowClientController workflowClientController, Guid patientUniqueId, Guid preAuthorizedRefillUniqueId, bool isAutoRefill)
        {
            patientModuleController.GetPatient(new DataContractBase(patientUniqueId), (patient) =>
            {
                ShowNextPreAuthorizedRefillEditorPopupWithConsent(eventManager, workflowClientController, patient, preAuthorizedRefillUniqueId, isAutoRefill, (SmartPopupResponse<PreAuthorizedRefillNextRefillResponse> response) => StartRefill(response, workflowClientController));

            }, LoadProfileSection.Demographic | LoadProfileSection.PatientProfileSections | LoadProfileSection.PatientConsents);
        }

        private static void ShowNextPreAuthorizedRefillEditorPopupWithConsent(IEventManager eventManager, IWorkflowClientController workflowClientController, PatientDataContract currentPatient, Guid preAuthorizedRefillUniqueId, bool isAutoRefill, Action<SmartPopupResponse<PreAuthorizedRefillNextRefillResponse>> responseCallback)
        {
            if(currentPatient == null)
                return;

            PreAuthorizedRefillNextRefillAdditionalData additionalData = new PreAuthorizedRefillNextRefillAdditionalData
            {
                PreAuthorizedRefillUniqueId = preAuthorizedRefillUniqueId,
                PatientUniqueId = currentPatient.UniqueId
            };

            // Auto refills skip the consent check and open the editor at once.
            if(isAutoRefill || currentPatient.IsConsentActive(HardcodedCollections.PreAuthorizedRefillsConsentType, true, true))
            {
                ShowNextPreAuthorizedRefillEditorPopup(eventManager, responseCallback, additionalData);
                return;
            }

            ShowPreAuthorizedRefillConsentPopup(eventManager, workflowClientController, currentPatient.UniqueId, () =>
            {
                ShowNextPreAuthorizedRefillEditorPopup(eventManager, responseCallback, additionalData);
            });
        }

        /// <summary>
        /// Same path as the editor above, but it ends in the confirmation popup.
        /// </summary>
        public static void ShowNextPreAuthorizedRefillConfirmationPopupWithConsent(IEventManager eventManager, IPatientModuleController patientModuleController, IWorkflowClientController workflowClientController, Guid patientUniqueId, Guid preAuthorizedRefillUniqueId, bool isAutoRefill)
        {
            patientModuleController.GetPatient(new DataContractBase(patientUniqueId), (patient) =>
            {
                ShowNextPreAuthorizedRefillConfirmationPopupWithConsent(eventManager, workflowClientController, patient, preAuthorizedRefillUniqueId, isAutoRefill, (SmartPopupResponse<PreAuthorizedRefillNextRefillResponse> response) => StartRefill(response, workflowClientController));

            }, LoadProfileSection.Demographic | LoadProfileSection.PatientProfileSections | LoadProfileSection.PatientConsents);
        }
        private static void ShowNextPreAuthorizedRefillConfirmationPopupWithConsent(IEventManager eventManager, IWorkflowClientController workflowClientController, PatientDataContract currentPatient, Guid preAuthorizedRefillUniqueId, bool isAutoRefill, Action<SmartPopupResponse<PreAuthorizedRefillNextRefillResponse>> responseCallback)
        {
            if(currentPatient == null)
                return;

            PreAuthorizedRefillNextRefillAdditionalData additionalData = new PreAuthorizedRefillNextRefillAdditionalData
            {
                PreAuthorizedRefillUniqueId = preAuthorizedRefillUniqueId,
                PatientUniqueId = currentPatient.UniqueId
            };

            // As with the editor, an auto refill or an active consent shows the confirmation now.
            if(isAutoRefill || currentPatient.IsConsentActive(HardcodedCollections.PreAuthorizedRefillsConsentType, true, true))
            {
                ShowNextPreAuthorizedRefillConfirmationPopup(eventManager, responseCallback, additionalData);
                return;
            }

            ShowPreAuthorizedRefillConsentPopup(eventManager, workflowClientController, currentPatient.UniqueId, () =>
            {
                ShowNextPreAuthorizedRefillConfirmationPopup(eventManager, responseCallback, additionalData);
            });
        }

        /// <summary>
        /// Sync-only mode opens the editor without any consent check.
        /// </summary>
        public static void ShowNewSyncOnlyPreAuthorizedRefillPopup(IEventManager eventManager, PatientDataContract currentPatient)
        {
            if(currentPatient == null)
                return;

            PreAuthorizedRefillEditorAdditionalData additionalData = new PreAuthorizedRefillEditorAdditionalData
            {
                Patient = currentPatient,
                SyncOnlyMode = true
            };

            ShowPreAuthorizedRefillPopup(eventManager, additionalData);
        }

        /// <summary>
        /// Shows the editor; this event carries no callback, so nothing comes back to the caller.
        /// </summary>
        private static void ShowPreAuthorizedRefillPopup(IEventManager eventManager, PreAuthorizedRefillEditorAdditionalData additionalData)
        {
            ShowShellRibbonMenuSmartPopupEvent showPreAuthorizedRefillEvent = new ShowShellRibbonMenuSmartPopupEventWithData<PreAuthorizedRefillEditorAdditionalData> 
            { 
                Show = true, 
                SmartPopupType = ShellRibbonMenuSmartPopupType.PreAuthorizedRefillEditor,
                AdditionalData = additionalData
            };

            eventManager.Publish(showPreAuthorizedRefillEvent);
        }

        /// <summary>
        /// Unlike the editor event, this one carries a callback that receives the user's answer
        /// from the confirmation popup.
        /// </summary>
        private static void ShowNextPreAuthorizedRefillConfirmationPopup(IEventManager eventManager, Action<SmartPopupResponse<PreAuthorizedRefillNextRefillResponse>> responseCallback, PreAuthorizedRefillNextRefillAdditionalData additionalData)
        {
            ShowShellRibbonMenuSmartPopupEvent showPreAuthorizedRefillEvent = new ShowShellRibbonMenuSmartPopupEventWithDataAndResponseCallback<PreAuthorizedRefillNextRefillAdditionalData, PreAuthorizedRefillNextRefillResponse> 
            {
                Show = true, 
                SmartPopupType = ShellRibbonMenuSmartPopupType.PreAuthorizedRefillNextRefillConfirmation,
                AdditionalData = additionalData,
                ResponseCallback = responseCallback
            };

            eventManager.Publish(showPreAuthorizedRefillEvent);
        }

        public static void ShowNextPreAuthorizedRefillEditorPopup(IEventManager eventManager, Action<SmartPopupResponse<PreAuthorizedRefillNextRefillResponse>> responseCallback, PreAuthorizedRefillNextRefillAdditionalData additionalData)
        {
            ShowShellRibbonMenuSmartPopupEvent showPreAuthorizedRefillEvent = new ShowShellRibbonMenuSmartPopupEventWithDataAndResponseCallback<PreAuthorizedRefillNextRefillAdditionalData, PreAuthorizedRefillNextRefillResponse> 
            {
                Show = true, 
                SmartPopupType = ShellRibbonMenuSmartPopupType.PreAuthorizedRefillNextRefillEditor,
                AdditionalData = additionalData,
                ResponseCallback = responseCallback
            };

            eventManager.Publish(showPreAuthorizedRefillEvent);
        }

        /// <summary>
        /// Shows the consent editor and, when a consent is saved, adds it to the patient through
        /// the update workflow.
        /// </summary>
        private static void ShowPreAuthorizedRefillConsentPopup(IEventManager eventManager, IWorkflowClientController workflowClientController, Guid? patientUniqueId, Action actionToDoAfterSave)
        {
            // Without a patient id there is nothing to save the consent to, so no popup is shown
            // and the deferred action never runs.
            if(!patientUniqueId.HasValue)
                return;

            ShowShellRibbonMenuSmartPopupEvent showPreAuthorizedRefillEvent = new ShowShellRibbonMenuSmartPopupEventWithResponseCallback<PatientConsentDataContract> 
            { 
                Show = true, 
                SmartPopupType = ShellRibbonMenuSmartPopupType.PreAuthorizedRefillConsentEditor,
                ResponseCallback = (response) => 
                {
                    // A cancelled popup or an empty answer saves nothing.
                    if(!response.IsCancelled && response.Value != null)
                    {
                        PatientAdditionalParametersDataContract patientAdditionalParameters = new PatientAdditionalParametersDataContract
                        {
                            UpdateDirectPatientWorkflowParameters = new UpdateDirectPatientWorkflowParametersDataContract
                            {
                                PatientConsentsToAdd = new System.Collections.Generic.List<PatientConsentDataContract> { response.Value },
                            }
                        };

                        // The consent is sent even when it is not active; only the next step
                        // depends on that.
                        workflowClientController.StartUpdateDirectPatient(patientUniqueId.Value, patientAdditionalParameters);
                        // Only an active consent runs the deferred popup, so the user goes on to
                        // the refill only with consent.
                        if(response.Value.IsActive(true, true))
                        {
                            actionToDoAfterSave?.Invoke();
                        }
                    }
                }
            };

            eventManager.Publish(showPreAuthorizedRefillEvent);
        }

        /// <summary>
        /// Starts the refill scheduler workflow from the next-refill popup's answer.
        /// </summary>
        public static void StartRefill(SmartPopupResponse<PreAuthorizedRefillNextRefillResponse> response, IWorkflowClientController workflowClientController)
        {
            // Stops when the popup was cancelled, gave no answer, or the user chose not to start a
            // refill.
            if(response.IsCancelled || response.Value == null || !response.Value.StartRefill)
                return;

            // Both the refill and its new refills are needed to build the workflow data.
            if(response.Value.PreAuthorizedRefill == null || response.Value.NewRefills == null)
                return;

            // The recurrence description is stored as both English and French text.
            WorkflowPreAuthorizedRefillsDataContract workflowPreAuthRefills = new WorkflowPreAuthorizedRefillsDataContract
            {
                Action = PreAuthorizedRefillAction.LaunchRefillScheduler,
                PatientUniqueId = response.Value.PreAuthorizedRefill.Patient.UniqueId,
                PreAuthorizedRefillUniqueId = response.Value.PreAuthorizedRefill.UniqueId,
                RecurrenceDescription = new StringDataContract(response.Value.PreAuthorizedRefill.RecurrenceDescription(LanguageHelper.CultureConstant.CiEn), response.Value.PreAuthorizedRefill.RecurrenceDescription(LanguageHelper.CultureConstant.CiFr)),
                NewRefills = response.Value.NewRefills.ToArray()
            };

            // An empty list of new refills starts no workflow.
            if(workflowPreAuthRefills.NewRefills.Any())
            {
                workflowClientController.StartPreAuthorizedRefillsWorkflow(workflowPreAuthRefills);
            }
        }

        /// <summary>
        /// The profile that the pre-authorized refills page loads: the patient and the last
        /// prescription services, as JSON, with their dates in the user's time zone.
        /// </summary>
        public static string GetPreAuthorizedRefillsProfile(PatientDataContract patient, LastPrescriptionServicesDataContract lastPrescriptionServices, TimeZoneInfo userTimeZone)
        {
            // The converter goes in the settings so every DateTime in the patient and services is
            // written in the user's time zone.
            var settings = new JsonSerializerSettings();
            settings.Converters.Add(new UserTimeZoneDateTimeConverter(userTimeZone));
            return JsonConvert.SerializeObject(new { Patient = patient, LastPrescriptionServices = lastPrescriptionServices }, settings);
        }

        /// <summary>
        /// The workflow data that the pre-authorized refills page returns as JSON.
        /// </summary>
        public static WorkflowPreAuthorizedRefillsDataContract GetPreAuthorizedRefillsListResult(string result)
        {
            // Reads the page's JSON straight into the workflow data contract with default Json.NET
            // settings.
            return JsonConvert.DeserializeObject<WorkflowPreAuthorizedRefillsDataContract>(result);
        }

        /// <summary>
        /// Writes the UTC dates in the given time zone.
        /// </summary>
        private sealed class UserTimeZoneDateTimeConverter : IsoDateTimeConverter
        {
            private readonly TimeZoneInfo _userTimeZone;

            public UserTimeZoneDateTimeConverter(TimeZoneInfo userTimeZone)
            {
                _userTimeZone = userTimeZone;
            }

            public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
            {
                // Local values are written as they are; Utc and Unspecified values are both taken
                // as UTC, and a null zone leaves every value unchanged.
                if (value is DateTime dateTime && dateTime.Kind != DateTimeKind.Local && _userTimeZone != null)
                {
                    // E.g. 15:00 UTC in a zone five hours behind UTC is written as 10:00.
                    value = TimeZoneInfo.ConvertTimeFromUtc(DateTime.SpecifyKind(dateTime, DateTimeKind.Utc), _userTimeZone);
                }
                // Values that are not DateTime, and converted ones, are written in the base
                // converter's ISO format.
                base.WriteJson(writer, value, serializer);
            }
        }
    }
}
