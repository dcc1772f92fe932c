/*
 * Adds helper methods to a workflow data context, mostly for reading and writing its stored
 * request data. GetRequestName maps the context's workflow type to the name under which that data
 * is held, plus an optional dirty-flag name, and the getters and setters here resolve names
 * through it. Getters read locally held request data first, and some pull the stash from the
 * server by name when nothing is held. Setters check the context key against the data's
 * identifiers before storing it. The remaining methods answer type and state questions and build
 * in-use and owner text from ownership and observer details; most return null, false or nothing on
 * a null context.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Infrastructure.DataContract.Workflow;
using Infrastructure.Workflow.Client.Interface;
using Pharmacy.DataContract.Group;
using Pharmacy.DataContract.Message.Workflow;
using Pharmacy.DataContract.Note;
using Pharmacy.DataContract.Patient;
using Pharmacy.DataContract.Prescription;
using Pharmacy.DataContract.ProfessionalService;
using Pharmacy.DataContract.Workflow;

namespace Infrastructure.Workflow.Client
{
    public static class WorkflowDataContextExtensions
    {
        #region SetIdentifiers

        /// <summary>
        /// On a null context the instance and master instance ids are set to Guid.Empty; otherwise
        /// the context fills them in through SetInstanceIdentifier.
        /// </summary>
        public static void AssignInstanceIdentifier(this IWorkflowDataContext workflowDataContext, WorkflowInstanceDataContract workflowInstance)
            {
                if (workflowDataContext == null)
                {
                    workflowInstance.InstanceId = Guid.Empty;
                    workflowInstance.MasterInstanceId = Guid.Empty;

                    return;
                }

                workflowDataContext.SetInstanceIdentifier(workflowInstance);
            }

        /// <summary>
        /// Fills in identifiers and stash version for an active workflow record. With no context,
        /// the record goes to AssignInstanceIdentifier, which as an extension method runs on a null
        /// receiver and empties both ids, and StashVersion is cleared to null. With a context,
        /// SetActiveWorkflowInstanceAndVersion does both.
        /// </summary>
        public static void AssignInstanceAndStashVersion(this IWorkflowDataContext workflowDataContext, SetActiveWorkflowDataContract activeWorkflowInstance)
        {
            if (workflowDataContext == null)
            {
                workflowDataContext.AssignInstanceIdentifier(activeWorkflowInstance);
                activeWorkflowInstance.StashVersion = null;

                return;
            }

            workflowDataContext.SetActiveWorkflowInstanceAndVersion(activeWorkflowInstance);
        }

        #endregion

        /// <summary>
        /// Compares against CreatePrescription alone, so CreatePrescriptionNoPatient and the other
        /// prescription types give false here, unlike IsPrescriptionWorkflow.
        /// </summary>
        public static bool IsCreatePrescriptionWorkflow(this IWorkflowDataContext workflowDataContext)
        {
            return
                workflowDataContext != null &&
                workflowDataContext.WorkflowType == Infrastructure.DataContract.Workflow.WorkflowType.CreatePrescription;
        }

        /// <summary>
        /// Delegates the type test to the WorkflowType extension; a null context is not a
        /// prescription workflow.
        /// </summary>
        public static bool IsPrescriptionWorkflow(this IWorkflowDataContext workflowDataContext)
        {
            if (workflowDataContext == null)
            {
                return false;
            }

            return workflowDataContext.WorkflowType.IsPrescriptionWorkflow();
        }

        public static bool IsProfessionalServiceWorkflow(this IWorkflowDataContext workflowDataContext)
        {
            if (workflowDataContext == null)
            {
                return false;
            }

            return workflowDataContext.WorkflowType.IsProfessionalServiceWorkflow();
        }

        /// <summary>
        /// Gets the working prescription, loading the stash from the server only when nothing is
        /// held locally. It returns null on a null context, because GetRequestName then returns null
        /// and no name is read.
        /// </summary>
        public static PrescriptionServiceDataContract ExtractPrescriptionFromStash(this IWorkflowDataContext workflowDataContext)
        {
            // A workflow type that has no mapping in GetRequestName also gives a null RequestName,
            // so those types return null as well.
            RequestName requestName = workflowDataContext.GetRequestName();
            string rqName = requestName == null ? null : requestName.WorkingDataContractName;

            if (string.IsNullOrEmpty(rqName))
            {
                return null;
            }

            object data;
            // This first read only checks locally held data. The stash is fetched by name only
            // when that read yields null, and the second read picks up whatever the fetch stored.
            workflowDataContext.TryGetRequestData(rqName, out data);

            if (data == null)
            {
                workflowDataContext.RetrieveStash(rqName);
            }

            workflowDataContext.TryGetRequestData(rqName, out data);

            // The stored value may be a working wrapper or a bare prescription service; the
            // wrapper is unwrapped, and anything else goes through the cast, where a null value
            // stays null.
            var prescriptionService = data as WorkingWorkflowDataContract<PrescriptionServiceDataContract>;

            if (prescriptionService != null)
            {
                return prescriptionService.DataContract;
            }

            return (PrescriptionServiceDataContract)data;
        }

        /// <summary>
        /// Two contexts are equal when both are null or when their InstanceId values match;
        /// workflow type, key and state are not compared.
        /// </summary>
        public static bool IsEqual(this IWorkflowDataContext workflowDataContext, IWorkflowDataContext context)
        {
            if (workflowDataContext == null && context == null)
            {
                return true;
            }

            if (workflowDataContext == null || context == null)
            {
                return false;
            }

            return workflowDataContext.InstanceId.Equals(context.InstanceId);
        }

        /// <summary>
        /// Sleeping counts as active alongside Active; every other state gives false.
        /// </summary>
        public static bool IsActiveWorkflow(this IWorkflowDataContext workflowDataContext)
        {
            if (workflowDataContext == null)
            {
                return false;
            }

            return workflowDataContext.State == WorkflowState.Active || workflowDataContext.State == WorkflowState.Sleeping;
        }

        /// <summary>
        /// A null context gives false without enumerating the list.
        /// </summary>
        public static bool IsWorkflowExistsInList(this IWorkflowDataContext workflowDataContext, IEnumerable<WorkflowType> workflowTypes)
        {
            if (workflowDataContext == null)
            {
                return false;
            }

            return workflowTypes.FirstOrDefault(workflowType => workflowType == workflowDataContext.WorkflowType) != default(WorkflowType);
        }

        #region wda

        /// <summary>
        /// Names the request data entries for one workflow type: the working data contract entry
        /// and, for editing workflows, a separate entry that holds the dirty-flag collection.
        /// DirtyFlagName stays null when the one-argument constructor is used, and the getters test
        /// it with string.IsNullOrEmpty before reading that entry.
        /// </summary>
        public class RequestName
        {
            public RequestName(string workingDataContractName)
            {
                this.WorkingDataContractName = workingDataContractName;
            }

            public RequestName(string workingDataContractName, string dirtyFlagName) : this(workingDataContractName)
            {
                this.DirtyFlagName = dirtyFlagName;
            }

            public string WorkingDataContractName { get; set; }

            public string DirtyFlagName { get; set; }
        }

        /// <summary>
        /// Maps the context's workflow type to its request data names. Several types share one
        /// entry; for example, CreatePrescription and CreatePrescriptionNoPatient both use the same
        /// prescription service name. The update, refill, transfer-out and own types also name
        /// DirtyFlagCollection. A type with no case here, or a null context, gives null, so no
        /// request data is read or stored for it through these helpers.
        /// </summary>
        public static RequestName GetRequestName(this IWorkflowDataContext workflowDataContext)
        {
            if (workflowDataContext == null)
            {
                return null;
            }

            switch (workflowDataContext.WorkflowType)
            {
                case WorkflowType.ConsultPatient:
                    return new RequestName("ConsultPatientRetrieveStash");
                case WorkflowType.SubWorkflowRetrieveStash:
                    return new RequestName("SubWorkflowTypeParam");
                case WorkflowType.CreatePatient:
                    return new RequestName("Patient.CreatePatient.PatientCompositeDataContract");
                case WorkflowType.SyncPatient:
                    return new RequestName("PatientDataContractRequest");
                case WorkflowType.UpdatePatient:
                    return new RequestName("Patient.UpdatePatient.PatientCompositeDataContract", "DirtyFlagCollection");
                case WorkflowType.DirectPrescriptionSearch:
                    return new RequestName("DisPrescriptionQueryResponse");
                case WorkflowType.CreatePrescription:
                case WorkflowType.CreatePrescriptionNoPatient:
                    return new RequestName("Prescription.CreatePrescription.PrescriptionServiceDataContract");
                case WorkflowType.RefillPrescription:
                case WorkflowType.RefillPrescriptionNoPatient:
                    return new RequestName("Prescription.RefillPrescription.PrescriptionServiceDataContract", "DirtyFlagCollection");
                case WorkflowType.UpdatePrescription:
                    return new RequestName("Prescription.UpdatePrescriptionService.PrescriptionServiceDataContract", "DirtyFlagCollection");
                case WorkflowType.TransferOutPrescription:
                    return new RequestName("Prescription.TransferOutPrescription.PrescriptionServiceWithTransferDataContract", "DirtyFlagCollection");
                case WorkflowType.OwnPrescription:
                    return new RequestName("Prescription.TransferOutPrescription.PrescriptionServiceWithTransferDataContract", "DirtyFlagCollection");
                case WorkflowType.ShelveUnshelvePrescription:
                case WorkflowType.DeletePrescription:
                case WorkflowType.FulfilPrescription:
                    return new RequestName("PrescriptionServiceToDelete");
                case WorkflowType.DeleteTransferPrescription:
                    return new RequestName("PrescriptionServiceToDeleteTransfer");
                case WorkflowType.CreateProfessionalService:
                    return new RequestName("ProfessionalService.CreateProfessionalService.ProfessionalServiceDataContract");
                case WorkflowType.UpdateProfessionalService:
                    return new RequestName("ProfessionalService.UpdateProfessionalService.ProfessionalServiceDataContract", "DirtyFlagCollection");
                case WorkflowType.DeleteProfessionalService:
                    return new RequestName("ProfessionalService.DeleteProfessionalService.ProfessionalServiceDataContract");
                case WorkflowType.ConsultPatientGroup:
                    return new RequestName("ConsultGroup");
                case WorkflowType.PrintLabel:
                    return new RequestName("PrescriptionDataContract");
                case WorkflowType.CreateCarePlanNote:
                    return new RequestName("Patient.CreateCarePlanNote.CarePlanNoteDataContract");
                case WorkflowType.UpdateCarePlanNote:
                    return new RequestName("Patient.UpdateCarePlanNote.CarePlanNoteDataContract", "DirtyFlagCollection");
                case WorkflowType.Faxing:
                    return new RequestName("FaxingRetrieveStash");
                case WorkflowType.CreateNote:
                    return new RequestName("CreateNoteRetrieveStash");
            }

            return null;
        }

        public static PrescriptionServiceDataContract GetPrescriptionDataContext(this IWorkflowDataContext workflowDataContext)
        {
            object unused;
            return (PrescriptionServiceDataContract)(GetPrescriptionDataContext(workflowDataContext, out unused));
        }

        /// <summary>
        /// Reads the prescription working data and, when the request names one, its dirty-flag
        /// collection. dirtyFlagCollection is set to null first, so it is null on every early
        /// return and whenever no dirty-flag name exists.
        /// </summary>
        public static WorkingWorkflowDataContract<PrescriptionServiceDataContract> GetPrescriptionDataContext(this IWorkflowDataContext workflowDataContext, out object dirtyFlagCollection, bool forceRetrieveStashFromServer = false)
        {
            dirtyFlagCollection = null;

            if (workflowDataContext == null)
            {
                return null;
            }

            object dataContract = null;
            RequestName request = GetRequestName(workflowDataContext);

            if (request != null)
            {
                // When forced, the stash is fetched before the read, so the read sees the server's
                // copy.
                if (forceRetrieveStashFromServer)
                {
                    workflowDataContext.RetrieveStash(request.WorkingDataContractName);
                }

                // Without the forced retrieve nothing is fetched from the server, so a missing
                // local entry yields null.
                workflowDataContext.TryGetRequestData(request.WorkingDataContractName, out dataContract);

                if (!string.IsNullOrEmpty(request.DirtyFlagName))
                {
                    workflowDataContext.TryGetRequestData(request.DirtyFlagName, out dirtyFlagCollection);
                }
            }

            // In the create-note workflow the entry holds a note rather than a prescription. A new
            // wrapper around the note's PrescriptionService is returned, and that wrapper is not
            // itself held in the request data.
            if (dataContract is AddNoteDataContract)
            {
                var data = dataContract as AddNoteDataContract;
                return new WorkingWorkflowDataContract<PrescriptionServiceDataContract>(data.PrescriptionService);
            }

            // Any other stored type, including a bare PrescriptionServiceDataContract, yields null
            // here.
            return dataContract as WorkingWorkflowDataContract<PrescriptionServiceDataContract>;
        }

        /// <summary>
        /// Stores a prescription working wrapper only when it belongs to this context. Returns true
        /// when it was accepted, whether stored or left as is, and false when it was refused or
        /// when the context, the wrapper or its data contract is null.
        /// </summary>
        public static bool SetPrescriptionDataContext(this IWorkflowDataContext workflowDataContext, WorkingWorkflowDataContract<PrescriptionServiceDataContract> prescriptionService, bool forceUpdate = false)
        {
            if (workflowDataContext == null || prescriptionService == null || prescriptionService.DataContract == null)
            {
                return false;
            }

            object dirtyFlagCollection;
            // The current value decides the path: with nothing stored yet, the context key must
            // match one of the incoming prescription's identifiers; with something stored, the
            // rules differ by key kind.
            WorkingWorkflowDataContract<PrescriptionServiceDataContract> currentPrescriptionService = GetPrescriptionDataContext(workflowDataContext, out dirtyFlagCollection);

            if (workflowDataContext.Key.IsLocalIdentifier())
            {
                // With nothing stored, the key must equal the incoming CreationIdentifier or
                // PrescriptionSpecific.UniqueId; otherwise the data is refused.
                if (currentPrescriptionService == null &&
                    !workflowDataContext.Key.Equals(prescriptionService.DataContract.CreationIdentifier) &&
                    !workflowDataContext.Key.Equals(prescriptionService.DataContract.PrescriptionSpecific.UniqueId))
                {
                    return false;
                }

                // Accepted when nothing is stored and the key matched one of those ids, or when
                // the stored prescription has the same CreationIdentifier as the incoming one. In
                // the second case the key itself is not compared, so a stored and an incoming
                // prescription that share a creation id replace each other.
                if ((currentPrescriptionService == null && workflowDataContext.Key.Equals(prescriptionService.DataContract.CreationIdentifier)) ||
                    (currentPrescriptionService == null && workflowDataContext.Key.Equals(prescriptionService.DataContract.PrescriptionSpecific.UniqueId)) ||
                    (currentPrescriptionService != null && currentPrescriptionService.DataContract.CreationIdentifier.Equals(prescriptionService.DataContract.CreationIdentifier)))
                {
                    // A stored wrapper already marked submitted is kept unless forceUpdate is set,
                    // yet the call still returns true, so callers see it as accepted.
                    if (currentPrescriptionService != null && !forceUpdate && currentPrescriptionService.IsSubmitted)
                    {
                        return true;
                    }

                    AssignPrescriptionDataContext(workflowDataContext, prescriptionService);

                    return true;
                }
            }
            else
            {
                // For a non-local key the match is against RxDisNumber or UniqueId, and only when
                // nothing is stored. Once a wrapper is stored, any incoming prescription replaces
                // it and the submitted flag is not checked.
                if (currentPrescriptionService == null && !workflowDataContext.Key.Equals(prescriptionService.DataContract.PrescriptionSpecific.RxDisNumber) &&
                    !workflowDataContext.Key.Equals(prescriptionService.DataContract.PrescriptionSpecific.UniqueId))
                {
                    return false;
                }

                AssignPrescriptionDataContext(workflowDataContext, prescriptionService);

                return true;
            }

            // Reached only with a local key when a stored prescription exists whose
            // CreationIdentifier differs from the incoming one.
            return false;
        }

        /// <summary>
        /// Writes the wrapper under the working data name. The create-note entry is skipped because
        /// it holds an AddNoteDataContract, and storing the prescription wrapper there would
        /// replace the note that GetPrescriptionDataContext reads its prescription from.
        /// </summary>
        private static void AssignPrescriptionDataContext(IWorkflowDataContext workflowDataContext, WorkingWorkflowDataContract<PrescriptionServiceDataContract> prescriptionService)
        {
            RequestName request = GetRequestName(workflowDataContext);
            if (request != null && request.WorkingDataContractName != "CreateNoteRetrieveStash")
            {
                workflowDataContext.TryAddRequestData(request.WorkingDataContractName, prescriptionService);
            }
        }

        /// <summary>
        /// Reads a request's working data locally, with the server stash as fallback. With
        /// forceFallbackOnServer false and a local value, that value returns; with no local value
        /// and fallbackOnServer false, null returns. With no local value and fallbackOnServer true,
        /// or with forceFallbackOnServer true whatever fallbackOnServer says, the stash is
        /// retrieved and read again.
        /// </summary>
        public static Object GetDataContract(this IWorkflowDataContext workflowDataContext, bool fallbackOnServer, RequestName request, bool forceFallbackOnServer = false)
        {
            if (workflowDataContext == null || request == null)
            {
                return null;
            }

            object dataContract;

            if (!forceFallbackOnServer)
            {
                workflowDataContext.TryGetRequestData(request.WorkingDataContractName, out dataContract);

                if (dataContract != null || !fallbackOnServer)
                {
                    return dataContract;
                }
            }

            workflowDataContext.RetrieveStash(request.WorkingDataContractName);

            workflowDataContext.TryGetRequestData(request.WorkingDataContractName, out dataContract);

            return dataContract;
        }

        /// <summary>
        /// Returns the patient held inside a patient composite wrapper. Any missing level (no
        /// request name, no data, a different wrapper type or a null composite) yields null.
        /// </summary>
        public static PatientDataContract GetUpdatedPatientDataContract(this IWorkflowDataContext workflowDataContext, bool fallbackOnServer = true)
        {
            if (workflowDataContext == null)
            {
                return null;
            }

            RequestName request = GetRequestName(workflowDataContext);

            // fallbackOnServer defaults to true, so an empty local entry triggers a stash
            // retrieval from the server.
            object dataContext = workflowDataContext.GetDataContract(fallbackOnServer, request);

            if (dataContext == null)
            {
                return null;
            }

            // If the stored value is not a patient composite wrapper, 'as' gives null and null is
            // returned.
            var wrapper = dataContext as WorkingWorkflowDataContract<WorkflowPatientCompositeDataContract>;
            if (wrapper == null)
            {
                return null;
            }
            var dataContract = wrapper.DataContract;

            if (dataContract == null)
            {
                return null;
            }

            return dataContract.Patient;
        }

        /// <summary>
        /// Unlike GetUpdatedPatientDataContract, this returns the working wrapper itself and only
        /// when the stored value is a patient wrapper; a composite wrapper gives null here.
        /// forceFallbackOnServer skips the local read and always retrieves the stash.
        /// </summary>
        public static WorkingWorkflowDataContract<PatientDataContract> GetPatientDataContract(this IWorkflowDataContext workflowDataContext, bool fallbackOnServer = true, bool forceFallbackOnServer = false)
        {
            if (workflowDataContext == null)
            {
                return null;
            }

            RequestName request = GetRequestName(workflowDataContext);

            return workflowDataContext.GetDataContract(fallbackOnServer, request, forceFallbackOnServer) as WorkingWorkflowDataContract<PatientDataContract>;
        }

        /// <summary>
        /// Same lookup as GetPatientDataContract for the group working wrapper; values of other
        /// types give null.
        /// </summary>
        public static WorkingWorkflowDataContract<GroupDataContract> GetGroupDataContract(this IWorkflowDataContext workflowDataContext, bool fallbackOnServer = true)
        {
            if (workflowDataContext == null)
            {
                return null;
            }

            RequestName request = GetRequestName(workflowDataContext);

            return workflowDataContext.GetDataContract(fallbackOnServer, request) as WorkingWorkflowDataContract<GroupDataContract>;
        }

        /// <summary>
        /// For a SubWorkflowRetrieveStash context GetRequestName points at the SubWorkflowTypeParam
        /// entry; other stored types give null.
        /// </summary>
        public static WorkingWorkflowDataContract<SubWorkflowTypeDataContract> GetSubWorkflowTypeDataContract(this IWorkflowDataContext workflowDataContext, bool fallbackOnServer = true)
        {
            if (workflowDataContext == null)
            {
                return null;
            }

            RequestName request = GetRequestName(workflowDataContext);

            return workflowDataContext.GetDataContract(fallbackOnServer, request) as WorkingWorkflowDataContract<SubWorkflowTypeDataContract>;
        }

        /// <summary>
        /// Callback form of GetPatientDataContract. It returns at once, and when the value is
        /// missing locally and fallbackOnServer is set, the callback runs after RetrieveStashAsync
        /// completes. The callback is not run at all on a null context, an unmapped type, or a
        /// missing value with fallbackOnServer false.
        /// </summary>
        public static void GetPatientDataContractAsync(this IWorkflowDataContext workflowDataContext, Action<WorkingWorkflowDataContract<PatientDataContract>> patientDataContractCallback = null, bool fallbackOnServer = true)
        {
            if (workflowDataContext == null)
            {
                return;
            }

            RequestName request = GetRequestName(workflowDataContext);
            if (request == null)
            {
                return;
            }

            object dataContract;
            workflowDataContext.TryGetRequestData(request.WorkingDataContractName, out dataContract);

            if (dataContract == null & fallbackOnServer)
            {
                // The completion handler ignores its argument and rereads under the captured
                // request name; a stash that still holds nothing, or a value of another type,
                // reaches the callback as null.
                workflowDataContext.RetrieveStashAsync(request.WorkingDataContractName, rqName =>
                                                                                         {
                                                                                             object data;
                                                                                             workflowDataContext.TryGetRequestData(request.WorkingDataContractName,
                                                                                                                                   out data);

                                                                                             if (patientDataContractCallback != null)
                                                                                             {
                                                                                                 patientDataContractCallback(data as
                                                                                                                             WorkingWorkflowDataContract
                                                                                                                                 <PatientDataContract>);
                                                                                             }
                                                                                         });
                // Returning here keeps the local path below from also running, so the callback is
                // called at most once.
                return;
            }

            // A local value of another type reaches the callback as null.
            if (dataContract != null && patientDataContractCallback != null)
            {
                patientDataContractCallback(
                dataContract as WorkingWorkflowDataContract<PatientDataContract>);
            }
        }

        /// <summary>
        /// Reads the professional service working wrapper and, when the request names one, its
        /// dirty-flag collection. When the working entry is missing or of another type, it falls
        /// back to the create-note entry and wraps what Clone returns for that note's
        /// ProfessionalService rather than the note's own instance.
        /// </summary>
        public static WorkingWorkflowDataContract<ProfessionalServiceDataContract> GetProfessionalDataContext(this IWorkflowDataContext workflowDataContext, out object dirtyFlagCollection)
        {
            dirtyFlagCollection = null;

            if (workflowDataContext == null)
            {
                return null;
            }

            object dataContract = null;
            RequestName request = GetRequestName(workflowDataContext);

            if (request != null)
            {
                workflowDataContext.TryGetRequestData(request.WorkingDataContractName, out dataContract);

                if (!string.IsNullOrEmpty(request.DirtyFlagName))
                {
                    workflowDataContext.TryGetRequestData(request.DirtyFlagName, out dirtyFlagCollection);
                }
            }

            var wrapper = dataContract as WorkingWorkflowDataContract<ProfessionalServiceDataContract>;
            if (wrapper != null)
            {
                return wrapper;
            }

            // This fallback runs for any workflow type, including an unmapped one, whenever the
            // working entry did not hold a professional service wrapper.
            var note = workflowDataContext.TryGetRequestData<AddNoteDataContract>("CreateNoteRetrieveStash");
            if ((note != null) && (note.ProfessionalService != null))
            {
                return new WorkingWorkflowDataContract<ProfessionalServiceDataContract>((ProfessionalServiceDataContract)note.ProfessionalService.Clone());
            }

            return null;
        }

        /// <summary>
        /// Follows the same acceptance rules as SetPrescriptionDataContext, but matches on UniqueId
        /// alone for both key kinds.
        /// </summary>
        public static bool SetProfessionalServiceDataContext(this IWorkflowDataContext workflowDataContext, WorkingWorkflowDataContract<ProfessionalServiceDataContract> professionalService, bool forceUpdate = false)
        {
            if (workflowDataContext == null || professionalService == null || professionalService.DataContract == null)
            {
                return false;
            }

            object dirtyFlagCollection;
            WorkingWorkflowDataContract<ProfessionalServiceDataContract> currentProfessionalService = GetProfessionalDataContext(workflowDataContext, out dirtyFlagCollection);

            if (workflowDataContext.Key.IsLocalIdentifier())
            {
                if (currentProfessionalService == null &&
                    !workflowDataContext.Key.Equals(professionalService.DataContract.UniqueId))
                {
                    return false;
                }

                // A stored service whose UniqueId is Guid.Empty never matches, so two services
                // that both lack an id are not taken as the same, and with such a stored value the
                // method ends at the final false.
                if ((currentProfessionalService == null && workflowDataContext.Key.Equals(professionalService.DataContract.UniqueId)) ||
                    (currentProfessionalService != null && !currentProfessionalService.DataContract.UniqueId.Equals(Guid.Empty) && currentProfessionalService.DataContract.UniqueId.Equals(professionalService.DataContract.UniqueId)))
                {
                    // As with prescriptions, a submitted stored value is kept without forceUpdate,
                    // and true is still returned.
                    if (currentProfessionalService != null && !forceUpdate && currentProfessionalService.IsSubmitted)
                    {
                        return true;
                    }

                    AssignProfessionalDataContext(workflowDataContext, professionalService);

                    return true;
                }
            }
            else
            {
                // A non-local key is only checked while nothing is stored; once a service is
                // stored, any incoming one replaces it.
                if (currentProfessionalService == null && !workflowDataContext.Key.Equals(professionalService.DataContract.UniqueId))
                {
                    return false;
                }

                AssignProfessionalDataContext(workflowDataContext, professionalService);

                return true;
            }

            return false;
        }

        /// <summary>
        /// Writes the wrapper under the working data name; an unmapped type stores nothing.
        /// </summary>
        private static void AssignProfessionalDataContext(IWorkflowDataContext workflowDataContext, WorkingWorkflowDataContract<ProfessionalServiceDataContract> professionalService)
        {
            RequestName request = GetRequestName(workflowDataContext);
            if (request != null)
            {
                workflowDataContext.TryAddRequestData(request.WorkingDataContractName, professionalService);
            }
        }

        public static bool IsCarePlanWorkflow(this IWorkflowDataContext workflowDataContext)
        {
            if (workflowDataContext == null)
            {
                return false;
            }

            return workflowDataContext.WorkflowType.IsCarePlanNoteWorkflow();
        }

        /// <summary>
        /// Same read as GetProfessionalDataContext without the note fallback. dirtyFlagCollection
        /// is reset to null first and only read when the request names a dirty-flag entry.
        /// </summary>
        public static WorkingWorkflowDataContract<CarePlanNoteDataContract> GetCarePlanNoteDataContext(this IWorkflowDataContext workflowDataContext, out object dirtyFlagCollection)
        {
            dirtyFlagCollection = null;

            if (workflowDataContext == null)
            {
                return null;
            }

            object dataContract = null;
            RequestName request = GetRequestName(workflowDataContext);

            if (request != null)
            {
                workflowDataContext.TryGetRequestData(request.WorkingDataContractName, out dataContract);

                if (!string.IsNullOrEmpty(request.DirtyFlagName))
                {
                    workflowDataContext.TryGetRequestData(request.DirtyFlagName, out dirtyFlagCollection);
                }
            }

            return dataContract as WorkingWorkflowDataContract<CarePlanNoteDataContract>;
        }

        #endregion

        #region alreadyInUseCheck

        /// <summary>
        /// Joins message and detail into one string, with the detail on a new line; for example,
        /// message "In use" and detail "by X" give "In use", Environment.NewLine, "by X". Null is
        /// returned when the other overload reports false, which happens on a null context.
        /// </summary>
        public static string FormatAlreadyInUse(this IWorkflowDataContext workflowDataContext, WorkflowType requestedActionWorkflowType, bool forExecutingActivity)
        {
            string message, detail;
            if (!workflowDataContext.FormatAlreadyInUse(requestedActionWorkflowType, forExecutingActivity, out message, out detail))
            {
                return null;
            }

            // A blank or whitespace detail is appended unchanged, without a line break before it.
            if (!string.IsNullOrWhiteSpace(detail))
            {
                detail = Environment.NewLine + detail;
            }

            return message + detail;
        }

        /// <summary>
        /// Gathers the owner and observers from the optional ownership and observer interfaces,
        /// leaving either null when the context does not implement it. It passes them, with tags
        /// and additional keys, to the WorkflowType formatter. The return value only tells whether
        /// a context was given.
        /// </summary>
        public static bool FormatAlreadyInUse(this IWorkflowDataContext workflowDataContext, WorkflowType requestedActionWorkflowType, bool forExecutingActivity, out string message, out string detail)
        {
            message = null;
            detail = null;

            if (workflowDataContext == null)
            {
                return false;
            }

            WorkflowOwner owner = null;
            var ownershipWorkflowDataContext = workflowDataContext as IOwnershipWorkflowDataContext;
            if (ownershipWorkflowDataContext != null)
            {
                owner = ownershipWorkflowDataContext.Owner;
            }

            List<WorkflowOwner> observers = null;
            var observableWorkflowDataContext = workflowDataContext as IObservableWorkflowDataContext;
            if (observableWorkflowDataContext != null)
            {
                observers = observableWorkflowDataContext.Observers;
            }

            workflowDataContext.WorkflowType.FormatAlreadyInUse(requestedActionWorkflowType, workflowDataContext.Tags, workflowDataContext.AdditionnalKeys, owner, observers, null, forExecutingActivity, out message, out detail);
            return true;
        }

        /// <summary>
        /// Builds the owner tooltip from the same optional owner and observer details as
        /// FormatAlreadyInUse, returning null on a null context.
        /// </summary>
        public static string FormatOwnerTooltip(this IWorkflowDataContext workflowDataContext)
        {
            if (workflowDataContext == null)
            {
                return null;
            }

            WorkflowOwner owner = null;
            var ownershipWorkflowDataContext = workflowDataContext as IOwnershipWorkflowDataContext;
            if (ownershipWorkflowDataContext != null)
            {
                owner = ownershipWorkflowDataContext.Owner;
            }

            List<WorkflowOwner> observers = null;
            var observableWorkflowDataContext = workflowDataContext as IObservableWorkflowDataContext;
            if (observableWorkflowDataContext != null)
            {
                observers = observableWorkflowDataContext.Observers;
            }

            return workflowDataContext.WorkflowType.FormatOwnerTooltip(owner, observers, null);
        }

        /// <summary>
        /// Any additional keys make the result false, as does a context without ownership. An
        /// ownership context with no owner gives true for any userUid; otherwise the owner's
        /// UniqueId must equal userUid.
        /// </summary>
        public static bool IsOwnedByUser(this IWorkflowDataContext workflowDataContext, Guid userUid)
        {
            if (workflowDataContext == null)
            {
                return false;
            }

            if (workflowDataContext.AdditionnalKeys != null && workflowDataContext.AdditionnalKeys.Count > 0)
            {
                return false;
            }

            var ownershipWorkflowDataContext = workflowDataContext as IOwnershipWorkflowDataContext;
            if (ownershipWorkflowDataContext != null)
            {
                if (ownershipWorkflowDataContext.Owner == null)
                {
                    return true;
                }

                return ownershipWorkflowDataContext.Owner.UniqueId == userUid;
            }

            return false;
        }

        /// <summary>
        /// Returns the owner only for contexts that carry ownership; other contexts and null give
        /// null.
        /// </summary>
        public static WorkflowOwner WorkflowOwner(this IWorkflowDataContext workflowDataContext)
        {
            if (workflowDataContext == null)
            {
                return null;
            }

            var ownershipWorkflowDataContext = workflowDataContext as IOwnershipWorkflowDataContext;
            if (ownershipWorkflowDataContext != null)
            {
                return ownershipWorkflowDataContext.Owner;
            }

            return null;
        }

        #endregion

    }
}
