/*
 * Wraps the remote patient service contract. Each public call follows the same steps: check that
 * the current user context is active, pass the shared proxy to ServiceRepair.AutoRepair, run the
 * operation through ServiceRepair.Execute, then check the context again before handing back only
 * the response payload. The class owns one IPatientService proxy, resolved from the Unity
 * container when the object is built and shared by every method. AutoRepair and Execute both
 * receive that field by reference, so either may leave a different instance in it. Arguments go
 * out as the DataContract of a Request: the caller's contract, a DataContractBase carrying a Guid,
 * a bare value, or a new EmptyDataContract. ResetUserContext closes an open proxy and resolves a
 * new one, and EndPointAddress reads or writes the address of whichever proxy is current.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ServiceModel;
using Infrastructure.Common.Context;
using Infrastructure.Interface;
using Unity;
using Infrastructure.DataContract.Message;
using Pharmacy.DataContract.Patient;
using Infrastructure.DataContract.Common;
using Pharmacy.DataContract.Transaction;
using Pharmacy.DataContract.AR;
using Infrastructure.DataContract;
using Pharmacy.DataContract.LabTest;
using Pharmacy.DataContract.File;
using Pharmacy.DataContract.Agenda;
using Pharmacy.DataContract.CompliancePack;
using Infrastructure.DataContract.Patient;
using Pharmacy.DataContract.TaskItem;
using Pharmacy.DataContract.Prescription;
using Infrastructure.DataContract.ExternalSystem.NotificationRequest;
using Pharmacy.DataContract.Printing;
using Infrastructure.DataContract.EventsHistory;
using Infrastructure.DataContract.Address;
using Pharmacy.DataContract.Search;
using Pharmacy.DataContract.Receipt;
using Infrastructure.DataContract.Search;
using Infrastructure.Common.Service;

namespace Infrastructure.Proxy
{
    /// <summary>
    /// Client-side entry point for patient operations. It also exposes the proxy's endpoint address
    /// and lets the user context be reset. It keeps no per-call state, so the proxy field and the
    /// two injected services are the only things shared between calls.
    /// </summary>
    public class PatientServiceSimpleClient : IPatientServiceSimpleClient, IEndPointAddress, ISimpleClientUpdatableUserContext
    {
        #region Fields

        /// <summary>
        /// Left writable because every call passes it by ref to ServiceRepair and ResetUserContext
        /// reassigns it; making it readonly would break both. It is the only proxy the class talks
        /// to.
        /// </summary>
        private IPatientService _client;
        /// <summary>
        /// Source of every proxy instance, both at construction and whenever InitializeClient or
        /// ServiceRepair needs a new one.
        /// </summary>
        private readonly IUnityContainer _container;
        /// <summary>
        /// Read before and after each remote call. Its IsActive flag decides whether a call is made
        /// at all and whether its result reaches the caller.
        /// </summary>
        private readonly IUserContextSensitive _userContextSensitive;

        #endregion

        #region Constructors

        /// <summary>
        /// The container must resolve both IUserContextSensitive and IPatientService, or
        /// construction fails here rather than on the first call.
        /// </summary>
        public PatientServiceSimpleClient(IUnityContainer container)
        {
            // Assigned first because the resolve calls below, and InitializeClient, all go through
            // this field.
            _container = container;

            // Resolved once and kept for the object's lifetime. Every method reads IsActive from
            // this same instance, so a context change made through it is seen by later calls.
            _userContextSensitive = _container.Resolve<IUserContextSensitive>();
            // The field is still unset at this point in a fresh object, so the proxy is resolved
            // during construction.
            if (_client == null)
            {
                // After this returns, _client holds a container-built proxy, which the
                // EndPointAddress property and every method rely on.
                InitializeClient();
            }
        }

        #endregion

        #region Properties

        /// <summary>
        /// Passes straight through to the current proxy. The resolved IPatientService
        /// implementation must also implement IEndPointAddress, or both the getter and the setter
        /// throw InvalidCastException.
        /// </summary>
        public EndpointAddress EndPointAddress
        {
            get
            {
                // The value applies to whatever instance _client holds at this moment. Because
                // ResetUserContext and ServiceRepair can swap that instance, a later read may come
                // from a different proxy than the one written to.
                return ((IEndPointAddress)_client).EndPointAddress;
            }
            set
            {
                ((IEndPointAddress)_client).EndPointAddress = value;
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Replaces the proxy with a fresh resolve from the container. It is called by the
        /// constructor and by ResetUserContext after the old proxy is closed. Whether the container
        /// hands back a new object or a shared one is decided by its registration, not here.
        /// </summary>
        private void InitializeClient()
        {
            _client = _container.Resolve<IPatientService>();
        }

        /// <summary>
        /// Sends a full patient profile and returns the profile the service puts in its response,
        /// not the caller's object. It returns null without any remote work when the context is
        /// inactive beforehand. It also returns null when the context turns inactive during the
        /// call; in that case the profile has already reached the service.
        /// </summary>
        public Pharmacy.DataContract.Patient.PatientDataContract AddFullProfile(Pharmacy.DataContract.Patient.PatientDataContract request)
        {
            // Guard placed before any remote work: with no active user context the method stops
            // here, so neither AutoRepair nor the service call runs.
            if (!_userContextSensitive.IsActive)
            {
                return null;
            }

            // AutoRepair gets the proxy field by reference and the container alongside it, so
            // after this line _client may hold a different instance. It must stay before Execute,
            // because Execute's arguments read _client.
            ServiceRepair<IPatientService>.AutoRepair(ref _client, _container, false);

            // C# evaluates arguments left to right, so the _client.AddFullProfile delegate is
            // bound to the instance left by AutoRepair. The final argument is true in every method
            // of this class whose response is read, and false in every void one.
            Response<Pharmacy.DataContract.Patient.PatientDataContract> result = ServiceRepair<IPatientService>.Execute(
				ref _client,
				_container,
				_client.AddFullProfile,
				new Infrastructure.DataContract.Message.Request<Pharmacy.DataContract.Patient.PatientDataContract>
				    {
				        DataContract = request
				    },
				true);

			// Checked a second time because the context can change while the call is in flight. A
			// response that arrives after that is dropped, and the caller sees the same null as if
			// nothing had been sent.
			if (!_userContextSensitive.IsActive)
			{
				return null;
			}

			// Only the payload leaves the class; no method here returns the Response wrapper
			// itself.
			return result.DataContract;
        }

        /// <summary>
        /// Batch form of AddFullProfile. The request list is typed on
        /// PatientForConversionDataContract and the response list on PatientDataContract, so input
        /// and output elements differ in type. The list goes out as the caller built it, and the
        /// method returns null on an inactive context at either check.
        /// </summary>
        public System.Collections.Generic.List<Pharmacy.DataContract.Patient.PatientDataContract> AddFullProfiles(System.Collections.Generic.List<Pharmacy.DataContract.Patient.PatientForConversionDataContract> request)
        {
            if (!_userContextSensitive.IsActive)
            {
                return null;
            }

            ServiceRepair<IPatientService>.AutoRepair(ref _client, _container, false);

            Response<System.Collections.Generic.List<Pharmacy.DataContract.Patient.PatientDataContract>> result = ServiceRepair<IPatientService>.Execute(
				ref _client,
				_container,
				_client.AddFullProfiles,
				new Infrastructure.DataContract.Message.Request<System.Collections.Generic.List<Pharmacy.DataContract.Patient.PatientForConversionDataContract>>
				    {
				        DataContract = request
				    },
				true);

			if (!_userContextSensitive.IsActive)
			{
				return null;
			}

			return result.DataContract;
        }

        /// <summary>
        /// Records one patient id in the access history. The Guid is placed in the UniqueId of a
        /// new DataContractBase. In this class every Guid parameter named uniqueId is sent that
        /// way, while one named request is sent bare.
        /// </summary>
        public void AddPatientToUserPatientAccessHistory(System.Guid uniqueId)
        {
            if (!_userContextSensitive.IsActive)
            {
                return;
            }

            ServiceRepair<IPatientService>.AutoRepair(ref _client, _container, false);

            // This call has no second context check because the method returns nothing, so there
            // is no result to discard. Its false flag matches the other void methods.
            ServiceRepair<IPatientService>.Execute(
				ref _client,
				_container,
				_client.AddPatientToUserPatientAccessHistory,
				new Infrastructure.DataContract.Message.Request<Infrastructure.DataContract.DataContractBase>
				    {
				        DataContract = new Infrastructure.DataContract.DataContractBase
				            {
				                UniqueId = uniqueId
				            }
				    },
				false);
        }

        /// <summary>
        /// Hands the caller's image-set contract to the service unchanged as the DataContract. Any
        /// field the caller left unset travels as it is, since nothing here fills in or checks the
        /// request.
        /// </summary>
        public void AttachCarePlanNoteImages(Pharmacy.DataContract.Patient.CarePlanNoteAttachedImagesDataContract request)
        {
            if (!_userContextSensitive.IsActive)
            {
                return;
            }

            ServiceRepair<IPatientService>.AutoRepair(ref _client, _container, false);

            ServiceRepair<IPatientService>.Execute(
				ref _client,
				_container,
				_client.AttachCarePlanNoteImages,
				new Infrastructure.DataContract.Message.Request<Pharmacy.DataContract.Patient.CarePlanNoteAttachedImagesDataContract>
				    {
				        DataContract = request
				    },
				false);
        }

        /// <summary>
        /// Same flow as AttachCarePlanNoteImages, but using PatientAttachedImagesDataContract. When
        /// the context is inactive the method returns at once and the images are never sent.
        /// </summary>
        public void AttachImages(Pharmacy.DataContract.Patient.PatientAttachedImagesDataContract request)
        {
            if (!_userContextSensitive.IsActive)
            {
                return;
            }

            ServiceRepair<IPatientService>.AutoRepair(ref _client, _container, false);

            ServiceRepair<IPatientService>.Execute(
				ref _client,
				_container,
				_client.AttachImages,
				new Infrastructure.DataContract.Message.Request<Pharmacy.DataContract.Patient.PatientAttachedImagesDataContract>
				    {
				        DataContract = request
				    },
				false);
        }

        /// <summary>
        /// Sends an AR payment and returns the result contract from the response. A null result has
        /// two causes. If the context was inactive before the call, nothing was sent. If it went
        /// inactive during the call, the payment request had already been executed by the service.
        /// </summary>
        public Pharmacy.DataContract.AR.CreateAndSendARPaymentResultDataContract CreateAndSendARPayment(Pharmacy.DataContract.AR.ARPaymentDataContract request)
        {
            if (!_userContextSensitive.IsActive)
            {
                return null;
            }

            ServiceRepair<IPatientService>.AutoRepair(ref _client, _container, false);

            Response<Pharmacy.DataContract.AR.CreateAndSendARPaymentResultDataContract> result = ServiceRepair<IPatientService>.Execute(
				ref _client,
				_container,
				_client.CreateAndSendARPayment,
				new Infrastructure.DataContract.Message.Request<Pharmacy.DataContract.AR.ARPaymentDataContract>
				    {
				        DataContract = request
				    },
				true);

			if (!_userContextSensitive.IsActive)
			{
				return null;
			}

			return result.DataContract;
        }

        /// <summary>
        /// Creates a care plan template and returns only an id, not the template. Guid is a value
        /// type, so where other methods return null this one returns new Guid(), the default value.
        /// </summary>
        public System.Guid CreateCarePlanTemplate(Pharmacy.DataContract.Patient.CarePlanTemplateDataContract request)
        {
            if (!_userContextSensitive.IsActive)
            {
                return new Guid();
            }

            ServiceRepair<IPatientService>.AutoRepair(ref _client, _container, false);

            // The response is typed as a DataContractBase rather than the template type, which is
            // why the last line reads UniqueId from it.
            Response<DataContractBase> result = ServiceRepair<IPatientService>.Execute(
				ref _client,
				_container,
				_client.CreateCarePlanTemplate,
				new Infrastructure.DataContract.Message.Request<Pharmacy.DataContract.Patient.CarePlanTemplateDataContract>
				    {
				        DataContract = request
				    },
				true);

			// When this guard fires after the call, the service may already hold the new template
			// while the caller receives only the default Guid.
			if (!_userContextSensitive.IsActive)
			{
				return new Guid();
			}

			return result.DataContract.UniqueId;
        }

        /// <summary>
        /// Mirrors CreateCarePlanTemplate for communication templates: the caller's contract goes
        /// out whole, and the UniqueId of the DataContractBase response comes back. The default
        /// Guid is returned when the context is inactive.
        /// </summary>
        public System.Guid CreateCommunicationTemplate(Pharmacy.DataContract.Patient.CommunicationTemplateDataContract request)
        {
            if (!_userContextSensitive.IsActive)
            {
                return new Guid();
            }

            ServiceRepair<IPatientService>.AutoRepair(ref _client, _container, false);

            Response<DataContractBase> result = ServiceRepair<IPatientService>.Execute(
				ref _client,
				_container,
				_client.CreateCommunicationTemplate,
				new Infrastructure.DataContract.Message.Request<Pharmacy.DataContract.Patient.CommunicationTemplateDataContract>
				    {
				        DataContract = request
				    },
				true);

			if (!_userContextSensitive.IsActive)
			{
				return new Guid();
			}

			return result.DataContract.UniqueId;
        }

        /// <summary>
        /// One remote operation covers both insert and update of a lab result; which one happens is
        /// decided by the service, not here. The value returned is whatever UniqueId the service
        /// places in its response.
        /// </summary>
        public System.Guid CreateOrUpdateLabResult(Pharmacy.DataContract.LabTest.LabResultDataContract request)
        {
            if (!_userContextSensitive.IsActive)
            {
                return new Guid();
            }

            ServiceRepair<IPatientService>.AutoRepair(ref _client, _container, false);

            Response<DataContractBase> result = ServiceRepair<IPatientService>.Execute(
				ref _client,
				_container,
				_client.CreateOrUpdateLabResult,
				new Infrastructure.DataContract.Message.Request<Pharmacy.DataContract.LabTest.LabResultDataContract>
				    {
				        DataContract = request
				    },
				true);

			if (!_userContextSensitive.IsActive)
			{
				return new Guid();
			}

			return result.DataContract.UniqueId;
        }

        /// <summary>
        /// Saves a patient incident through the create-or-update operation and returns the
        /// response's UniqueId. DeletePatientIncident removes one using the same contract type.
        /// </summary>
        public System.Guid CreateOrUpdatePatientIncident(Pharmacy.DataContract.Patient.PatientIncidentDataContract request)
        {
            if (!_userContextSensitive.IsActive)
            {
                return new Guid();
            }

            ServiceRepair<IPatientService>.AutoRepair(ref _client, _container, false);

            Response<DataContractBase> result = ServiceRepair<IPatientService>.Execute(
				ref _client,
				_container,
				_client.CreateOrUpdatePatientIncident,
				new Infrastructure.DataContract.Message.Request<Pharmacy.DataContract.Patient.PatientIncidentDataContract>
				    {
				        DataContract = request
				    },
				true);

			if (!_userContextSensitive.IsActive)
			{
				return new Guid();
			}

			return result.DataContract.UniqueId;
        }

        /// <summary>
        /// Saves a task item and returns its id from the response. ReadTaskItem reads one back, and
        /// DeletePatientTaskItem removes one by id alone.
        /// </summary>
        public System.Guid CreateOrUpdatePatientTaskItem(Pharmacy.DataContract.Patient.TaskItemDataContract request)
        {
            if (!_userContextSensitive.IsActive)
            {
                return new Guid();
            }

            ServiceRepair<IPatientService>.AutoRepair(ref _client, _container, false);

            Response<DataContractBase> result = ServiceRepair<IPatientService>.Execute(
				ref _client,
				_container,
				_client.CreateOrUpdatePatientTaskItem,
				new Infrastructure.DataContract.Message.Request<Pharmacy.DataContract.Patient.TaskItemDataContract>
				    {
				        DataContract = request
				    },
				true);

			if (!_userContextSensitive.IsActive)
			{
				return new Guid();
			}

			return result.DataContract.UniqueId;
        }

        /// <summary>
        /// Create-or-update for a task item exception. It has the same Guid-returning shape as
        /// CreateOrUpdatePatientTaskItem, but a different request type and remote operation.
        /// </summary>
        public System.Guid CreateOrUpdateTaskItemException(Pharmacy.DataContract.Patient.TaskItemExceptionDataContract request)
        {
            if (!_userContextSensitive.IsActive)
            {
                return new Guid();
            }

            ServiceRepair<IPatientService>.AutoRepair(ref _client, _container, false);

            Response<DataContractBase> result = ServiceRepair<IPatientService>.Execute(
				ref _client,
				_container,
				_client.CreateOrUpdateTaskItemException,
				new Infrastructure.DataContract.Message.Request<Pharmacy.DataContract.Patient.TaskItemExceptionDataContract>
				    {
				        DataContract = request
				    },
				true);

			if (!_userContextSensitive.IsActive)
			{
				return new Guid();
			}

			return result.DataContract.UniqueId;
        }

        /// <summary>
        /// Creates a consent record from the caller's contract and returns the id the service
        /// reports. There is no matching update or delete call in this class.
        /// </summary>
        public System.Guid CreatePatientConsent(Pharmacy.DataContract.Patient.PatientConsentDataContract request)
        {
            if (!_userContextSensitive.IsActive)
            {
                return new Guid();
            }

            ServiceRepair<IPatientService>.AutoRepair(ref _client, _container, false);

            Response<DataContractBase> result = ServiceRepair<IPatientService>.Execute(
				ref _client,
				_container,
				_client.CreatePatientConsent,
				new Infrastructure.DataContract.Message.Request<Pharmacy.DataContract.Patient.PatientConsentDataContract>
				    {
				        DataContract = request
				    },
				true);

			if (!_userContextSensitive.IsActive)
			{
				return new Guid();
			}

			return result.DataContract.UniqueId;
        }

        /// <summary>
        /// Both the input and the return value are plain Guids. The parameter is what gets sent,
        /// inside a DataContractBase, and the return value is the UniqueId of the DataContractBase
        /// the service sends back. Nothing in this method makes the two equal.
        /// </summary>
        public System.Guid CreatePersonalAccount(System.Guid uniqueId)
        {
            if (!_userContextSensitive.IsActive)
            {
                return new Guid();
            }

            ServiceRepair<IPatientService>.AutoRepair(ref _client, _container, false);

            Response<DataContractBase> result = ServiceRepair<IPatientService>.Execute(
				ref _client,
				_container,
				_client.CreatePersonalAccount,
				new Infrastructure.DataContract.Message.Request<Infrastructure.DataContract.DataContractBase>
				    {
				        DataContract = new Infrastructure.DataContract.DataContractBase
				            {
				                UniqueId = uniqueId
				            }
				    },
				true);

			if (!_userContextSensitive.IsActive)
			{
				return new Guid();
			}

			return result.DataContract.UniqueId;
        }

        /// <summary>
        /// Creates a pre-authorized refill and returns the response's id. UpdatePreAuthorizedRefill
        /// further down has identical request and response types; only the remote operation bound
        /// by the delegate differs.
        /// </summary>
        public System.Guid CreatePreAuthorizedRefill(Pharmacy.DataContract.Patient.PreAuthorizedRefillDataContract request)
        {
            if (!_userContextSensitive.IsActive)
            {
                return new Guid();
            }

            ServiceRepair<IPatientService>.AutoRepair(ref _client, _container, false);

            Response<DataContractBase> result = ServiceRepair<IPatientService>.Execute(
				ref _client,
				_container,
				_client.CreatePreAuthorizedRefill,
				new Infrastructure.DataContract.Message.Request<Pharmacy.DataContract.Patient.PreAuthorizedRefillDataContract>
				    {
				        DataContract = request
				    },
				true);

			if (!_userContextSensitive.IsActive)
			{
				return new Guid();
			}

			return result.DataContract.UniqueId;
        }

        /// <summary>
        /// The request type comes from the AR namespace, while the result is a Transaction
        /// WorkOrderDataContract that this method returns whole. It returns null when the context
        /// is inactive at either check.
        /// </summary>
        public Pharmacy.DataContract.Transaction.WorkOrderDataContract CreateWorkOrderWithRxDataEntryTaskItems(Pharmacy.DataContract.AR.CreateWorkOrderWithRxDataEntryTaskItemsRequestDataContract request)
        {
            if (!_userContextSensitive.IsActive)
            {
                return null;
            }

            ServiceRepair<IPatientService>.AutoRepair(ref _client, _container, false);

            Response<Pharmacy.DataContract.Transaction.WorkOrderDataContract> result = ServiceRepair<IPatientService>.Execute(
				ref _client,
				_container,
				_client.CreateWorkOrderWithRxDataEntryTaskItems,
				new Infrastructure.DataContract.Message.Request<Pharmacy.DataContract.AR.CreateWorkOrderWithRxDataEntryTaskItemsRequestDataContract>
				    {
				        DataContract = request
				    },
				true);

			if (!_userContextSensitive.IsActive)
			{
				return null;
			}

			return result.DataContract;
        }

        /// <summary>
        /// Deletes by sending the whole template contract rather than an id; which of its fields
        /// the service matches on is decided on the service side.
        /// </summary>
        public void DeleteCarePlanTemplate(Pharmacy.DataContract.Patient.CarePlanTemplateDataContract request)
        {
            if (!_userContextSensitive.IsActive)
            {
                return;
            }

            ServiceRepair<IPatientService>.AutoRepair(ref _client, _container, false);

            ServiceRepair<IPatientService>.Execute(
				ref _client,
				_container,
				_client.DeleteCarePlanTemplate,
				new Infrastructure.DataContract.Message.Request<Pharmacy.DataContract.Patient.CarePlanTemplateDataContract>
				    {
				        DataContract = request
				    },
				false);
        }

        /// <summary>
        /// Counterpart of DeleteCarePlanTemplate for communication templates. Nothing comes back to
        /// the caller, though the call still runs through Execute like every other operation.
        /// </summary>
        public void DeleteCommunicationTemplate(Pharmacy.DataContract.Patient.CommunicationTemplateDataContract request)
        {
            if (!_userContextSensitive.IsActive)
            {
                return;
            }

            ServiceRepair<IPatientService>.AutoRepair(ref _client, _container, false);

            ServiceRepair<IPatientService>.Execute(
				ref _client,
				_container,
				_client.DeleteCommunicationTemplate,
				new Infrastructure.DataContract.Message.Request<Pharmacy.DataContract.Patient.CommunicationTemplateDataContract>
				    {
				        DataContract = request
				    },
				false);
        }

        /// <summary>
        /// Removes a lab result by sending the full LabResultDataContract. That is the same type
        /// CreateOrUpdateLabResult accepts, so a contract read or saved earlier can be passed
        /// straight in.
        /// </summary>
        public void DeleteLabResult(Pharmacy.DataContract.LabTest.LabResultDataContract request)
        {
            if (!_userContextSensitive.IsActive)
            {
                return;
            }

            ServiceRepair<IPatientService>.AutoRepair(ref _client, _container, false);

            ServiceRepair<IPatientService>.Execute(
				ref _client,
				_container,
				_client.DeleteLabResult,
				new Infrastructure.DataContract.Message.Request<Pharmacy.DataContract.LabTest.LabResultDataContract>
				    {
				        DataContract = request
				    },
				false);
        }

        /// <summary>
        /// Removes an incident by sending its full contract. When the context is inactive the
        /// method returns silently, with no sign to the caller that nothing was deleted.
        /// </summary>
        public void DeletePatientIncident(Pharmacy.DataContract.Patient.PatientIncidentDataContract request)
        {
            if (!_userContextSensitive.IsActive)
            {
                return;
            }

            ServiceRepair<IPatientService>.AutoRepair(ref _client, _container, false);

            ServiceRepair<IPatientService>.Execute(
				ref _client,
				_container,
				_client.DeletePatientIncident,
				new Infrastructure.DataContract.Message.Request<Pharmacy.DataContract.Patient.PatientIncidentDataContract>
				    {
				        DataContract = request
				    },
				false);
        }

        /// <summary>
        /// Unlike the other delete methods, which send a full contract, this one takes only an id
        /// and wraps it in a DataContractBase.
        /// </summary>
        public void DeletePatientTaskItem(System.Guid uniqueId)
        {
            if (!_userContextSensitive.IsActive)
            {
                return;
            }

            ServiceRepair<IPatientService>.AutoRepair(ref _client, _container, false);

            ServiceRepair<IPatientService>.Execute(
				ref _client,
				_container,
				_client.DeletePatientTaskItem,
				new Infrastructure.DataContract.Message.Request<Infrastructure.DataContract.DataContractBase>
				    {
				        DataContract = new Infrastructure.DataContract.DataContractBase
				            {
				                UniqueId = uniqueId
				            }
				    },
				false);
        }

        /// <summary>
        /// Reverse of AttachCarePlanNoteImages, with the same request type, so the same kind of
        /// contract drives both attach and detach.
        /// </summary>
        public void DetachCarePlanNoteImages(Pharmacy.DataContract.Patient.CarePlanNoteAttachedImagesDataContract request)
        {
            if (!_userContextSensitive.IsActive)
            {
                return;
            }

            ServiceRepair<IPatientService>.AutoRepair(ref _client, _container, false);

            ServiceRepair<IPatientService>.Execute(
				ref _client,
				_container,
				_client.DetachCarePlanNoteImages,
				new Infrastructure.DataContract.Message.Request<Pharmacy.DataContract.Patient.CarePlanNoteAttachedImagesDataContract>
				    {
				        DataContract = request
				    },
				false);
        }

        /// <summary>
        /// Reverse of AttachImages, with the same PatientAttachedImagesDataContract request. An
        /// inactive context skips the call entirely.
        /// </summary>
        public void DetachImages(Pharmacy.DataContract.Patient.PatientAttachedImagesDataContract request)
        {
            if (!_userContextSensitive.IsActive)
            {
                return;
            }

            ServiceRepair<IPatientService>.AutoRepair(ref _client, _container, false);

            ServiceRepair<IPatientService>.Execute(
				ref _client,
				_container,
				_client.DetachImages,
				new Infrastructure.DataContract.Message.Request<Pharmacy.DataContract.Patient.PatientAttachedImagesDataContract>
				    {
				        DataContract = request
				    },
				false);
        }

        /// <summary>
        /// Returns the accounts for the given id as an array. Null is returned only for an inactive
        /// context; otherwise the caller gets whatever array the response carries.
        /// </summary>
        public Pharmacy.DataContract.Patient.AccountDataContract[] GetAccounts(System.Guid uniqueId)
        {
            if (!_userContextSensitive.IsActive)
            {
                return null;
            }

            ServiceRepair<IPatientService>.AutoRepair(ref _client, _container, false);

            Response<Pharmacy.DataContract.Patient.AccountDataContract[]> result = ServiceRepair<IPatientService>.Execute(
				ref _client,
				_container,
				_client.GetAccounts,
				new Infrastructure.DataContract.Message.Request<Infrastructure.DataContract.DataContractBase>
				    {
				        DataContract = new Infrastructure.DataContract.DataContractBase
				            {
				                UniqueId = uniqueId
				            }
				    },
				true);

			if (!_userContextSensitive.IsActive)
			{
				return null;
			}

			return result.DataContract;
        }

        /// <summary>
        /// The bool goes out bare in a Request&lt;bool&gt;, not inside a contract, and what it
        /// selects is up to the service. The result is a response contract rather than a plain
        /// number, unlike GetPreAuthorizedRefillsTotalCount.
        /// </summary>
        public Pharmacy.DataContract.Patient.GetActiveTaskItemResponseDataContract GetActiveTaskItemCount(bool request)
        {
            if (!_userContextSensitive.IsActive)
            {
                return null;
            }

            ServiceRepair<IPatientService>.AutoRepair(ref _client, _container, false);

            Response<Pharmacy.DataContract.Patient.GetActiveTaskItemResponseDataContract> result = ServiceRepair<IPatientService>.Execute(
				ref _client,
				_container,
				_client.GetActiveTaskItemCount,
				new Infrastructure.DataContract.Message.Request<System.Boolean>
				    {
				        DataContract = request
				    },
				true);

			if (!_userContextSensitive.IsActive)
			{
				return null;
			}

			return result.DataContract;
        }

        /// <summary>
        /// Returns a FileInfoDataContractCollection for the id, which is sent in the UniqueId of a
        /// DataContractBase.
        /// </summary>
        public Pharmacy.DataContract.File.FileInfoDataContractCollection GetAttachedImages(System.Guid uniqueId)
        {
            if (!_userContextSensitive.IsActive)
            {
                return null;
            }

            ServiceRepair<IPatientService>.AutoRepair(ref _client, _container, false);

            Response<Pharmacy.DataContract.File.FileInfoDataContractCollection> result = ServiceRepair<IPatientService>.Execute(
				ref _client,
				_container,
				_client.GetAttachedImages,
				new Infrastructure.DataContract.Message.Request<Infrastructure.DataContract.DataContractBase>
				    {
				        DataContract = new Infrastructure.DataContract.DataContractBase
				            {
				                UniqueId = uniqueId
				            }
				    },
				true);

			if (!_userContextSensitive.IsActive)
			{
				return null;
			}

			return result.DataContract;
        }

        /// <summary>
        /// Because the parameter is named request, the Guid goes out bare as Request&lt;Guid&gt;.
        /// Calls with the same parameter type but the name uniqueId wrap it in a DataContractBase
        /// instead, so the two forms must not be swapped when signatures change.
        /// </summary>
        public System.Collections.Generic.IEnumerable<Pharmacy.DataContract.Agenda.AppointmentSummaryDataContract> GetCarePlanNoteAppointments(System.Guid request)
        {
            if (!_userContextSensitive.IsActive)
            {
                return null;
            }

            ServiceRepair<IPatientService>.AutoRepair(ref _client, _container, false);

            Response<System.Collections.Generic.IEnumerable<Pharmacy.DataContract.Agenda.AppointmentSummaryDataContract>> result = ServiceRepair<IPatientService>.Execute(
				ref _client,
				_container,
				_client.GetCarePlanNoteAppointments,
				new Infrastructure.DataContract.Message.Request<System.Guid>
				    {
				        DataContract = request
				    },
				true);

			if (!_userContextSensitive.IsActive)
			{
				return null;
			}

			return result.DataContract;
        }

        /// <summary>
        /// Returns the images for a care plan note id, wrapped in a DataContractBase. The result
        /// collection type is the one GetAttachedImages uses.
        /// </summary>
        public Pharmacy.DataContract.File.FileInfoDataContractCollection GetCarePlanNoteAttachedImages(System.Guid uniqueId)
        {
            if (!_userContextSensitive.IsActive)
            {
                return null;
            }

            ServiceRepair<IPatientService>.AutoRepair(ref _client, _container, false);

            Response<Pharmacy.DataContract.File.FileInfoDataContractCollection> result = ServiceRepair<IPatientService>.Execute(
				ref _client,
				_container,
				_client.GetCarePlanNoteAttachedImages,
				new Infrastructure.DataContract.Message.Request<Infrastructure.DataContract.DataContractBase>
				    {
				        DataContract = new Infrastructure.DataContract.DataContractBase
				            {
				                UniqueId = uniqueId
				            }
				    },
				true);

			if (!_userContextSensitive.IsActive)
			{
				return null;
			}

			return result.DataContract;
        }

        /// <summary>
        /// Sends the Guid bare and returns the task item collection for it, or null when the
        /// context is inactive at either check.
        /// </summary>
        public Pharmacy.DataContract.Patient.TaskItemCollectionDataContract GetCarePlanNoteFollowUps(System.Guid request)
        {
            if (!_userContextSensitive.IsActive)
            {
                return null;
            }

            ServiceRepair<IPatientService>.AutoRepair(ref _client, _container, false);

            Response<Pharmacy.DataContract.Patient.TaskItemCollectionDataContract> result = ServiceRepair<IPatientService>.Execute(
				ref _client,
				_container,
				_client.GetCarePlanNoteFollowUps,
				new Infrastructure.DataContract.Message.Request<System.Guid>
				    {
				        DataContract = request
				    },
				true);

			if (!_userContextSensitive.IsActive)
			{
				return null;
			}

			return result.DataContract;
        }

        /// <summary>
        /// Reads compliance pack output details for an id sent in a DataContractBase; the single
        /// result contract is returned as is.
        /// </summary>
        public Pharmacy.DataContract.CompliancePack.CompliancePackOutputDetailsDataContract GetCompliancePackOutputDetails(System.Guid uniqueId)
        {
            if (!_userContextSensitive.IsActive)
            {
                return null;
            }

            ServiceRepair<IPatientService>.AutoRepair(ref _client, _container, false);

            Response<Pharmacy.DataContract.CompliancePack.CompliancePackOutputDetailsDataContract> result = ServiceRepair<IPatientService>.Execute(
				ref _client,
				_container,
				_client.GetCompliancePackOutputDetails,
				new Infrastructure.DataContract.Message.Request<Infrastructure.DataContract.DataContractBase>
				    {
				        DataContract = new Infrastructure.DataContract.DataContractBase
				            {
				                UniqueId = uniqueId
				            }
				    },
				true);

			if (!_userContextSensitive.IsActive)
			{
				return null;
			}

			return result.DataContract;
        }

        /// <summary>
        /// Takes a dedicated PatientGetFullProfileRequest rather than an id. It returns the same
        /// PatientDataContract type that AddFullProfile and Save accept, so the three calls
        /// exchange one contract type.
        /// </summary>
        public Pharmacy.DataContract.Patient.PatientDataContract GetFullProfile(Pharmacy.DataContract.Patient.PatientGetFullProfileRequest request)
        {
            if (!_userContextSensitive.IsActive)
            {
                return null;
            }

            ServiceRepair<IPatientService>.AutoRepair(ref _client, _container, false);

            Response<Pharmacy.DataContract.Patient.PatientDataContract> result = ServiceRepair<IPatientService>.Execute(
				ref _client,
				_container,
				_client.GetFullProfile,
				new Infrastructure.DataContract.Message.Request<Pharmacy.DataContract.Patient.PatientGetFullProfileRequest>
				    {
				        DataContract = request
				    },
				true);

			if (!_userContextSensitive.IsActive)
			{
				return null;
			}

			return result.DataContract;
        }

        /// <summary>
        /// Filters lab results by the criteria in GetLabResultsByLabTestDataContract and returns
        /// them as an IEnumerable. The criteria are passed through untouched.
        /// </summary>
        public System.Collections.Generic.IEnumerable<Pharmacy.DataContract.LabTest.LabResultDataContract> GetLabResultsByLabTest(Pharmacy.DataContract.Patient.GetLabResultsByLabTestDataContract request)
        {
            if (!_userContextSensitive.IsActive)
            {
                return null;
            }

            ServiceRepair<IPatientService>.AutoRepair(ref _client, _container, false);

            Response<System.Collections.Generic.IEnumerable<Pharmacy.DataContract.LabTest.LabResultDataContract>> result = ServiceRepair<IPatientService>.Execute(
				ref _client,
				_container,
				_client.GetLabResultsByLabTest,
				new Infrastructure.DataContract.Message.Request<Pharmacy.DataContract.Patient.GetLabResultsByLabTestDataContract>
				    {
				        DataContract = request
				    },
				true);

			if (!_userContextSensitive.IsActive)
			{
				return null;
			}

			return result.DataContract;
        }

        /// <summary>
        /// Returns appointment summaries for an id sent in a DataContractBase.
        /// HasPatientAppointment takes the same id and request shape but answers with a bool.
        /// </summary>
        public System.Collections.Generic.IEnumerable<Pharmacy.DataContract.Agenda.AppointmentSummaryDataContract> GetPatientAppointments(System.Guid uniqueId)
        {
            if (!_userContextSensitive.IsActive)
            {
                return null;
            }

            ServiceRepair<IPatientService>.AutoRepair(ref _client, _container, false);

            Response<System.Collections.Generic.IEnumerable<Pharmacy.DataContract.Agenda.AppointmentSummaryDataContract>> result = ServiceRepair<IPatientService>.Execute(
				ref _client,
				_container,
				_client.GetPatientAppointments,
				new Infrastructure.DataContract.Message.Request<Infrastructure.DataContract.DataContractBase>
				    {
				        DataContract = new Infrastructure.DataContract.DataContractBase
				            {
				                UniqueId = uniqueId
				            }
				    },
				true);

			if (!_userContextSensitive.IsActive)
			{
				return null;
			}

			return result.DataContract;
        }

        /// <summary>
        /// Returns the care plan notes matching a GetPatientCarePlanNotesDataContract. Compare
        /// GetPatientLastestCarePlanNotes, which takes only an id.
        /// </summary>
        public System.Collections.Generic.IEnumerable<Pharmacy.DataContract.Patient.CarePlanNoteDataContract> GetPatientCarePlanNotes(Pharmacy.DataContract.Patient.GetPatientCarePlanNotesDataContract request)
        {
            if (!_userContextSensitive.IsActive)
            {
                return null;
            }

            ServiceRepair<IPatientService>.AutoRepair(ref _client, _container, false);

            Response<System.Collections.Generic.IEnumerable<Pharmacy.DataContract.Patient.CarePlanNoteDataContract>> result = ServiceRepair<IPatientService>.Execute(
				ref _client,
				_container,
				_client.GetPatientCarePlanNotes,
				new Infrastructure.DataContract.Message.Request<Pharmacy.DataContract.Patient.GetPatientCarePlanNotesDataContract>
				    {
				        DataContract = request
				    },
				true);

			if (!_userContextSensitive.IsActive)
			{
				return null;
			}

			return result.DataContract;
        }

        /// <summary>
        /// The response elements are typed as DataContractBase, so callers see each lab test only
        /// through that base type, for example its UniqueId.
        /// </summary>
        public System.Collections.Generic.IEnumerable<Infrastructure.DataContract.DataContractBase> GetPatientDistinctLabTests(System.Guid uniqueId)
        {
            if (!_userContextSensitive.IsActive)
            {
                return null;
            }

            ServiceRepair<IPatientService>.AutoRepair(ref _client, _container, false);

            Response<System.Collections.Generic.IEnumerable<Infrastructure.DataContract.DataContractBase>> result = ServiceRepair<IPatientService>.Execute(
				ref _client,
				_container,
				_client.GetPatientDistinctLabTests,
				new Infrastructure.DataContract.Message.Request<Infrastructure.DataContract.DataContractBase>
				    {
				        DataContract = new Infrastructure.DataContract.DataContractBase
				            {
				                UniqueId = uniqueId
				            }
				    },
				true);

			if (!_userContextSensitive.IsActive)
			{
				return null;
			}

			return result.DataContract;
        }

        /// <summary>
        /// Sends a bare Guid and returns a TaskItemCollectionDataContract. That is the same result
        /// type GetCarePlanNoteFollowUps and ReadFollowUpsForPatient return, though each binds a
        /// different remote operation.
        /// </summary>
        public Pharmacy.DataContract.Patient.TaskItemCollectionDataContract GetPatientFollowUpsForAlert(System.Guid request)
        {
            if (!_userContextSensitive.IsActive)
            {
                return null;
            }

            ServiceRepair<IPatientService>.AutoRepair(ref _client, _container, false);

            Response<Pharmacy.DataContract.Patient.TaskItemCollectionDataContract> result = ServiceRepair<IPatientService>.Execute(
				ref _client,
				_container,
				_client.GetPatientFollowUpsForAlert,
				new Infrastructure.DataContract.Message.Request<System.Guid>
				    {
				        DataContract = request
				    },
				true);

			if (!_userContextSensitive.IsActive)
			{
				return null;
			}

			return result.DataContract;
        }

        /// <summary>
        /// Read side for lab reference ranges: the criteria contract goes out whole, and the ranges
        /// come back as an IEnumerable. SavePatientLabReferenceRanges writes them.
        /// </summary>
        public System.Collections.Generic.IEnumerable<Pharmacy.DataContract.LabTest.LabReferenceRangeDataContract> GetPatientLabReferenceRanges(Pharmacy.DataContract.Patient.GetPatientLabReferenceRangesDataContract request)
        {
            if (!_userContextSensitive.IsActive)
            {
                return null;
            }

            ServiceRepair<IPatientService>.AutoRepair(ref _client, _container, false);

            Response<System.Collections.Generic.IEnumerable<Pharmacy.DataContract.LabTest.LabReferenceRangeDataContract>> result = ServiceRepair<IPatientService>.Execute(
				ref _client,
				_container,
				_client.GetPatientLabReferenceRanges,
				new Infrastructure.DataContract.Message.Request<Pharmacy.DataContract.Patient.GetPatientLabReferenceRangesDataContract>
				    {
				        DataContract = request
				    },
				true);

			if (!_userContextSensitive.IsActive)
			{
				return null;
			}

			return result.DataContract;
        }

        /// <summary>
        /// Returns the lab results selected by a GetPatientLabResultsDataContract. The wrapping and
        /// the null-on-inactive rule match the other list reads.
        /// </summary>
        public System.Collections.Generic.IEnumerable<Pharmacy.DataContract.LabTest.LabResultDataContract> GetPatientLabResults(Pharmacy.DataContract.Patient.GetPatientLabResultsDataContract request)
        {
            if (!_userContextSensitive.IsActive)
            {
                return null;
            }

            ServiceRepair<IPatientService>.AutoRepair(ref _client, _container, false);

            Response<System.Collections.Generic.IEnumerable<Pharmacy.DataContract.LabTest.LabResultDataContract>> result = ServiceRepair<IPatientService>.Execute(
				ref _client,
				_container,
				_client.GetPatientLabResults,
				new Infrastructure.DataContract.Message.Request<Pharmacy.DataContract.Patient.GetPatientLabResultsDataContract>
				    {
				        DataContract = request
				    },
				true);

			if (!_userContextSensitive.IsActive)
			{
				return null;
			}

			return result.DataContract;
        }

        /// <summary>
        /// The member name keeps the spelling Lastest; it must match the IPatientService member the
        /// delegate binds to, or the code does not compile.
        /// </summary>
        public System.Collections.Generic.IEnumerable<Pharmacy.DataContract.Patient.CarePlanNoteDataContract> GetPatientLastestCarePlanNotes(System.Guid uniqueId)
        {
            if (!_userContextSensitive.IsActive)
            {
                return null;
            }

            ServiceRepair<IPatientService>.AutoRepair(ref _client, _container, false);

            Response<System.Collections.Generic.IEnumerable<Pharmacy.DataContract.Patient.CarePlanNoteDataContract>> result = ServiceRepair<IPatientService>.Execute(
				ref _client,
				_container,
				_client.GetPatientLastestCarePlanNotes,
				new Infrastructure.DataContract.Message.Request<Infrastructure.DataContract.DataContractBase>
				    {
				        DataContract = new Infrastructure.DataContract.DataContractBase
				            {
				                UniqueId = uniqueId
				            }
				    },
				true);

			if (!_userContextSensitive.IsActive)
			{
				return null;
			}

			return result.DataContract;
        }

        /// <summary>
        /// Takes a criteria contract rather than an id, unlike GetPatientLastestCarePlanNotes, and
        /// returns lab results as an IEnumerable.
        /// </summary>
        public System.Collections.Generic.IEnumerable<Pharmacy.DataContract.LabTest.LabResultDataContract> GetPatientLastestLabResults(Pharmacy.DataContract.Patient.GetPatientLastestLabResultsDataContract request)
        {
            if (!_userContextSensitive.IsActive)
            {
                return null;
            }

            ServiceRepair<IPatientService>.AutoRepair(ref _client, _container, false);

            Response<System.Collections.Generic.IEnumerable<Pharmacy.DataContract.LabTest.LabResultDataContract>> result = ServiceRepair<IPatientService>.Execute(
				ref _client,
				_container,
				_client.GetPatientLastestLabResults,
				new Infrastructure.DataContract.Message.Request<Pharmacy.DataContract.Patient.GetPatientLastestLabResultsDataContract>
				    {
				        DataContract = request
				    },
				true);

			if (!_userContextSensitive.IsActive)
			{
				return null;
			}

			return result.DataContract;
        }

        /// <summary>
        /// Returns a single FileInfoDataContract rather than a collection, read for the id sent
        /// inside a DataContractBase.
        /// </summary>
        public Pharmacy.DataContract.File.FileInfoDataContract GetPatientPicture(System.Guid uniqueId)
        {
            if (!_userContextSensitive.IsActive)
            {
                return null;
            }

            ServiceRepair<IPatientService>.AutoRepair(ref _client, _container, false);

            Response<Pharmacy.DataContract.File.FileInfoDataContract> result = ServiceRepair<IPatientService>.Execute(
				ref _client,
				_container,
				_client.GetPatientPicture,
				new Infrastructure.DataContract.Message.Request<Infrastructure.DataContract.DataContractBase>
				    {
				        DataContract = new Infrastructure.DataContract.DataContractBase
				            {
				                UniqueId = uniqueId
				            }
				    },
				true);

			if (!_userContextSensitive.IsActive)
			{
				return null;
			}

			return result.DataContract;
        }

        /// <summary>
        /// Returns one PatientPreAuthorizedRefillsDataContract built by the service from the
        /// request criteria. Compare GetPreAuthorizedRefills, which returns a plain list.
        /// </summary>
        public Pharmacy.DataContract.Patient.PatientPreAuthorizedRefillsDataContract GetPatientPreAuthorizedRefills(Pharmacy.DataContract.Patient.GetPatientPreAuthorizedRefillsRequestDataContract request)
        {
            if (!_userContextSensitive.IsActive)
            {
                return null;
            }

            ServiceRepair<IPatientService>.AutoRepair(ref _client, _container, false);

            Response<Pharmacy.DataContract.Patient.PatientPreAuthorizedRefillsDataContract> result = ServiceRepair<IPatientService>.Execute(
				ref _client,
				_container,
				_client.GetPatientPreAuthorizedRefills,
				new Infrastructure.DataContract.Message.Request<Pharmacy.DataContract.Patient.GetPatientPreAuthorizedRefillsRequestDataContract>
				    {
				        DataContract = request
				    },
				true);

			if (!_userContextSensitive.IsActive)
			{
				return null;
			}

			return result.DataContract;
        }

        /// <summary>
        /// Takes the same request type as GetPatientWorkOrders but returns only a list of Guids.
        /// Callers can use it when they need ids rather than full work order contracts.
        /// </summary>
        public System.Collections.Generic.List<System.Guid> GetPatientWorkOrderUniqueIds(Pharmacy.DataContract.Transaction.GetPatientWorkOrdersRequestDataContract request)
        {
            if (!_userContextSensitive.IsActive)
            {
                return null;
            }

            ServiceRepair<IPatientService>.AutoRepair(ref _client, _container, false);

            Response<System.Collections.Generic.List<System.Guid>> result = ServiceRepair<IPatientService>.Execute(
				ref _client,
				_container,
				_client.GetPatientWorkOrderUniqueIds,
				new Infrastructure.DataContract.Message.Request<Pharmacy.DataContract.Transaction.GetPatientWorkOrdersRequestDataContract>
				    {
				        DataContract = request
				    },
				true);

			if (!_userContextSensitive.IsActive)
			{
				return null;
			}

			return result.DataContract;
        }

        /// <summary>
        /// Returns full work order contracts for the same criteria type that
        /// GetPatientWorkOrderUniqueIds takes.
        /// </summary>
        public System.Collections.Generic.List<Pharmacy.DataContract.Transaction.WorkOrderDataContract> GetPatientWorkOrders(Pharmacy.DataContract.Transaction.GetPatientWorkOrdersRequestDataContract request)
        {
            if (!_userContextSensitive.IsActive)
            {
                return null;
            }

            ServiceRepair<IPatientService>.AutoRepair(ref _client, _container, false);

            Response<System.Collections.Generic.List<Pharmacy.DataContract.Transaction.WorkOrderDataContract>> result = ServiceRepair<IPatientService>.Execute(
				ref _client,
				_container,
				_client.GetPatientWorkOrders,
				new Infrastructure.DataContract.Message.Request<Pharmacy.DataContract.Transaction.GetPatientWorkOrdersRequestDataContract>
				    {
				        DataContract = request
				    },
				true);

			if (!_userContextSensitive.IsActive)
			{
				return null;
			}

			return result.DataContract;
        }

        /// <summary>
        /// Returns pending vaccinations for the request criteria. ListVaccinations returns the same
        /// element type through a different request contract.
        /// </summary>
        public System.Collections.Generic.IEnumerable<Pharmacy.DataContract.Patient.VaccinationDataContract> GetPendingVaccinations(Pharmacy.DataContract.Patient.GetPendingVaccinationsRequestDataContract request)
        {
            if (!_userContextSensitive.IsActive)
            {
                return null;
            }

            ServiceRepair<IPatientService>.AutoRepair(ref _client, _container, false);

            Response<System.Collections.Generic.IEnumerable<Pharmacy.DataContract.Patient.VaccinationDataContract>> result = ServiceRepair<IPatientService>.Execute(
				ref _client,
				_container,
				_client.GetPendingVaccinations,
				new Infrastructure.DataContract.Message.Request<Pharmacy.DataContract.Patient.GetPendingVaccinationsRequestDataContract>
				    {
				        DataContract = request
				    },
				true);

			if (!_userContextSensitive.IsActive)
			{
				return null;
			}

			return result.DataContract;
        }

        /// <summary>
        /// Reads refill info for the request and returns the service's contract, or null when the
        /// context is inactive before or after the call.
        /// </summary>
        public Pharmacy.DataContract.Patient.PreAuthorizedRefillInfoDataContract GetPreAuthorizedRefillInfo(Pharmacy.DataContract.Patient.GetPreAuthorizedRefillInfoRequestDataContract request)
        {
            if (!_userContextSensitive.IsActive)
            {
                return null;
            }

            ServiceRepair<IPatientService>.AutoRepair(ref _client, _container, false);

            Response<Pharmacy.DataContract.Patient.PreAuthorizedRefillInfoDataContract> result = ServiceRepair<IPatientService>.Execute(
				ref _client,
				_container,
				_client.GetPreAuthorizedRefillInfo,
				new Infrastructure.DataContract.Message.Request<Pharmacy.DataContract.Patient.GetPreAuthorizedRefillInfoRequestDataContract>
				    {
				        DataContract = request
				    },
				true);

			if (!_userContextSensitive.IsActive)
			{
				return null;
			}

			return result.DataContract;
        }

        /// <summary>
        /// Next-refill variant of GetPreAuthorizedRefillInfo, with its own request and result
        /// contract types.
        /// </summary>
        public Pharmacy.DataContract.Patient.PreAuthorizedRefillInfoNextRefillDataContract GetPreAuthorizedRefillInfoNextRefill(Pharmacy.DataContract.Patient.GetPreAuthorizedRefillInfoNextRefillRequestDataContract request)
        {
            if (!_userContextSensitive.IsActive)
            {
                return null;
            }

            ServiceRepair<IPatientService>.AutoRepair(ref _client, _container, false);

            Response<Pharmacy.DataContract.Patient.PreAuthorizedRefillInfoNextRefillDataContract> result = ServiceRepair<IPatientService>.Execute(
				ref _client,
				_container,
				_client.GetPreAuthorizedRefillInfoNextRefill,
				new Infrastructure.DataContract.Message.Request<Pharmacy.DataContract.Patient.GetPreAuthorizedRefillInfoNextRefillRequestDataContract>
				    {
				        DataContract = request
				    },
				true);

			if (!_userContextSensitive.IsActive)
			{
				return null;
			}

			return result.DataContract;
        }

        /// <summary>
        /// Returns a List of pre-authorized refills. Its total can be obtained separately through
        /// GetPreAuthorizedRefillsTotalCount.
        /// </summary>
        public System.Collections.Generic.List<Pharmacy.DataContract.Patient.PreAuthorizedRefillDataContract> GetPreAuthorizedRefills(Pharmacy.DataContract.Patient.GetPreAuthorizedRefillsRequestDataContract request)
        {
            if (!_userContextSensitive.IsActive)
            {
                return null;
            }

            ServiceRepair<IPatientService>.AutoRepair(ref _client, _container, false);

            Response<System.Collections.Generic.List<Pharmacy.DataContract.Patient.PreAuthorizedRefillDataContract>> result = ServiceRepair<IPatientService>.Execute(
				ref _client,
				_container,
				_client.GetPreAuthorizedRefills,
				new Infrastructure.DataContract.Message.Request<Pharmacy.DataContract.Patient.GetPreAuthorizedRefillsRequestDataContract>
				    {
				        DataContract = request
				    },
				true);

			if (!_userContextSensitive.IsActive)
			{
				return null;
			}

			return result.DataContract;
        }

        /// <summary>
        /// Takes no argument, so it sends a new EmptyDataContract and the Request still carries a
        /// contract. An inactive context returns 0 at either check. For example, a real total of 12
        /// that arrives after the context went inactive is reported as 0.
        /// </summary>
        public System.Int32 GetPreAuthorizedRefillsTotalCount()
        {
            if (!_userContextSensitive.IsActive)
            {
                return 0;
            }

            ServiceRepair<IPatientService>.AutoRepair(ref _client, _container, false);

            Response<System.Int32> result = ServiceRepair<IPatientService>.Execute(
				ref _client,
				_container,
				_client.GetPreAuthorizedRefillsTotalCount,
				new Infrastructure.DataContract.Message.Request<Infrastructure.DataContract.Common.EmptyDataContract>
				    {
				        DataContract = new Infrastructure.DataContract.Common.EmptyDataContract()
				    },
				true);

			if (!_userContextSensitive.IsActive)
			{
				return 0;
			}

			return result.DataContract;
        }

        /// <summary>
        /// Returns care plan notes linked to the id sent in a DataContractBase, using the same
        /// element type as the other care plan note reads.
        /// </summary>
        public System.Collections.Generic.IEnumerable<Pharmacy.DataContract.Patient.CarePlanNoteDataContract> GetPrescriptionCarePlanNoteLinks(System.Guid uniqueId)
        {
            if (!_userContextSensitive.IsActive)
            {
                return null;
            }

            ServiceRepair<IPatientService>.AutoRepair(ref _client, _container, false);

            Response<System.Collections.Generic.IEnumerable<Pharmacy.DataContract.Patient.CarePlanNoteDataContract>> result = ServiceRepair<IPatientService>.Execute(
				ref _client,
				_container,
				_client.GetPrescriptionCarePlanNoteLinks,
				new Infrastructure.DataContract.Message.Request<Infrastructure.DataContract.DataContractBase>
				    {
				        DataContract = new Infrastructure.DataContract.DataContractBase
				            {
				                UniqueId = uniqueId
				            }
				    },
				true);

			if (!_userContextSensitive.IsActive)
			{
				return null;
			}

			return result.DataContract;
        }

        /// <summary>
        /// Sends the Guid bare and returns a list of work order status contracts for it.
        /// </summary>
        public System.Collections.Generic.List<Pharmacy.DataContract.Prescription.PrescriptionServiceRxSummaryWorkOrderStatusDataContract> GetPrescriptionServiceRxSummaryWorkOrderStatuses(System.Guid request)
        {
            if (!_userContextSensitive.IsActive)
            {
                return null;
            }

            ServiceRepair<IPatientService>.AutoRepair(ref _client, _container, false);

            Response<System.Collections.Generic.List<Pharmacy.DataContract.Prescription.PrescriptionServiceRxSummaryWorkOrderStatusDataContract>> result = ServiceRepair<IPatientService>.Execute(
				ref _client,
				_container,
				_client.GetPrescriptionServiceRxSummaryWorkOrderStatuses,
				new Infrastructure.DataContract.Message.Request<System.Guid>
				    {
				        DataContract = request
				    },
				true);

			if (!_userContextSensitive.IsActive)
			{
				return null;
			}

			return result.DataContract;
        }

        /// <summary>
        /// Fetches several profiles at once from a GetPatientProfilesDataContract and returns them
        /// in a PatientDataContractCollection.
        /// </summary>
        public Pharmacy.DataContract.Patient.PatientDataContractCollection GetProfileByUniqueIds(Pharmacy.DataContract.Patient.GetPatientProfilesDataContract request)
        {
            if (!_userContextSensitive.IsActive)
            {
                return null;
            }

            ServiceRepair<IPatientService>.AutoRepair(ref _client, _container, false);

            Response<Pharmacy.DataContract.Patient.PatientDataContractCollection> result = ServiceRepair<IPatientService>.Execute(
				ref _client,
				_container,
				_client.GetProfileByUniqueIds,
				new Infrastructure.DataContract.Message.Request<Pharmacy.DataContract.Patient.GetPatientProfilesDataContract>
				    {
				        DataContract = request
				    },
				true);

			if (!_userContextSensitive.IsActive)
			{
				return null;
			}

			return result.DataContract;
        }

        /// <summary>
        /// Sends the Guid bare and returns a list of claim result contracts. The method name is
        /// kept as the service contract spells it.
        /// </summary>
        public System.Collections.Generic.List<Pharmacy.DataContract.Prescription.PrescriptionServiceClaimResultDataContract> GetRamqCumulativeContribution(System.Guid request)
        {
            if (!_userContextSensitive.IsActive)
            {
                return null;
            }

            ServiceRepair<IPatientService>.AutoRepair(ref _client, _container, false);

            Response<System.Collections.Generic.List<Pharmacy.DataContract.Prescription.PrescriptionServiceClaimResultDataContract>> result = ServiceRepair<IPatientService>.Execute(
				ref _client,
				_container,
				_client.GetRamqCumulativeContribution,
				new Infrastructure.DataContract.Message.Request<System.Guid>
				    {
				        DataContract = request
				    },
				true);

			if (!_userContextSensitive.IsActive)
			{
				return null;
			}

			return result.DataContract;
        }

        /// <summary>
        /// Returns the summary contract for an id sent in a DataContractBase, which is lighter than
        /// the PatientDataContract that GetFullProfile returns.
        /// </summary>
        public Pharmacy.DataContract.Patient.PatientSummaryDataContract GetSummaryProfile(System.Guid uniqueId)
        {
            if (!_userContextSensitive.IsActive)
            {
                return null;
            }

            ServiceRepair<IPatientService>.AutoRepair(ref _client, _container, false);

            Response<Pharmacy.DataContract.Patient.PatientSummaryDataContract> result = ServiceRepair<IPatientService>.Execute(
				ref _client,
				_container,
				_client.GetSummaryProfile,
				new Infrastructure.DataContract.Message.Request<Infrastructure.DataContract.DataContractBase>
				    {
				        DataContract = new Infrastructure.DataContract.DataContractBase
				            {
				                UniqueId = uniqueId
				            }
				    },
				true);

			if (!_userContextSensitive.IsActive)
			{
				return null;
			}

			return result.DataContract;
        }

        /// <summary>
        /// An inactive context yields false, so false alone does not distinguish "no appointment"
        /// from "the service was never asked" or "the answer was discarded".
        /// </summary>
        public System.Boolean HasPatientAppointment(System.Guid uniqueId)
        {
            if (!_userContextSensitive.IsActive)
            {
                return false;
            }

            ServiceRepair<IPatientService>.AutoRepair(ref _client, _container, false);

            Response<System.Boolean> result = ServiceRepair<IPatientService>.Execute(
				ref _client,
				_container,
				_client.HasPatientAppointment,
				new Infrastructure.DataContract.Message.Request<Infrastructure.DataContract.DataContractBase>
				    {
				        DataContract = new Infrastructure.DataContract.DataContractBase
				            {
				                UniqueId = uniqueId
				            }
				    },
				true);

			if (!_userContextSensitive.IsActive)
			{
				return false;
			}

			return result.DataContract;
        }

        /// <summary>
        /// Sends the list of Guids bare as the DataContract. An empty or null list is passed on
        /// unchanged, since nothing here checks it.
        /// </summary>
        public System.Boolean HasScheduledTransaction(System.Collections.Generic.List<System.Guid> request)
        {
            if (!_userContextSensitive.IsActive)
            {
                return false;
            }

            ServiceRepair<IPatientService>.AutoRepair(ref _client, _container, false);

            Response<System.Boolean> result = ServiceRepair<IPatientService>.Execute(
				ref _client,
				_container,
				_client.HasScheduledTransaction,
				new Infrastructure.DataContract.Message.Request<System.Collections.Generic.List<System.Guid>>
				    {
				        DataContract = request
				    },
				true);

			if (!_userContextSensitive.IsActive)
			{
				return false;
			}

			return result.DataContract;
        }

        /// <summary>
        /// Bool check on a bare Guid. The false returned for an inactive context looks the same as
        /// a real negative answer.
        /// </summary>
        public System.Boolean IsCardUsed(System.Guid request)
        {
            if (!_userContextSensitive.IsActive)
            {
                return false;
            }

            ServiceRepair<IPatientService>.AutoRepair(ref _client, _container, false);

            Response<System.Boolean> result = ServiceRepair<IPatientService>.Execute(
				ref _client,
				_container,
				_client.IsCardUsed,
				new Infrastructure.DataContract.Message.Request<System.Guid>
				    {
				        DataContract = request
				    },
				true);

			if (!_userContextSensitive.IsActive)
			{
				return false;
			}

			return result.DataContract;
        }

        /// <summary>
        /// Sends the Guid bare and returns the service's bool. Callers that act on false should
        /// keep in mind that an inactive context also produces false.
        /// </summary>
        public System.Boolean IsPatientExists(System.Guid request)
        {
            if (!_userContextSensitive.IsActive)
            {
                return false;
            }

            ServiceRepair<IPatientService>.AutoRepair(ref _client, _container, false);

            Response<System.Boolean> result = ServiceRepair<IPatientService>.Execute(
				ref _client,
				_container,
				_client.IsPatientExists,
				new Infrastructure.DataContract.Message.Request<System.Guid>
				    {
				        DataContract = request
				    },
				true);

			if (!_userContextSensitive.IsActive)
			{
				return false;
			}

			return result.DataContract;
        }

        /// <summary>
        /// Sends the link request and returns the PatientPharmacyLinkDataContract the service
        /// creates, or null on an inactive context.
        /// </summary>
        public Pharmacy.DataContract.Patient.PatientPharmacyLinkDataContract LinkPatientToVirtualRegistration(Pharmacy.DataContract.Patient.LinkPatientToVirtualRegistrationDataContract request)
        {
            if (!_userContextSensitive.IsActive)
            {
                return null;
            }

            ServiceRepair<IPatientService>.AutoRepair(ref _client, _container, false);

            Response<Pharmacy.DataContract.Patient.PatientPharmacyLinkDataContract> result = ServiceRepair<IPatientService>.Execute(
				ref _client,
				_container,
				_client.LinkPatientToVirtualRegistration,
				new Infrastructure.DataContract.Message.Request<Pharmacy.DataContract.Patient.LinkPatientToVirtualRegistrationDataContract>
				    {
				        DataContract = request
				    },
				true);

			if (!_userContextSensitive.IsActive)
			{
				return null;
			}

			return result.DataContract;
        }

        /// <summary>
        /// Lookup by contact info: the request contract goes out whole, and a single response
        /// contract comes back rather than a bare list.
        /// </summary>
        public Pharmacy.DataContract.Patient.ListPatientsByContactInfoResponseDataContract ListPatientsByContactInfo(Pharmacy.DataContract.Patient.ListPatientsByContactInfoRequestDataContract request)
        {
            if (!_userContextSensitive.IsActive)
            {
                return null;
            }

            ServiceRepair<IPatientService>.AutoRepair(ref _client, _container, false);

            Response<Pharmacy.DataContract.Patient.ListPatientsByContactInfoResponseDataContract> result = ServiceRepair<IPatientService>.Execute(
				ref _client,
				_container,
				_client.ListPatientsByContactInfo,
				new Infrastructure.DataContract.Message.Request<Pharmacy.DataContract.Patient.ListPatientsByContactInfoRequestDataContract>
				    {
				        DataContract = request
				    },
				true);

			if (!_userContextSensitive.IsActive)
			{
				return null;
			}

			return result.DataContract;
        }

        /// <summary>
        /// Returns booster contracts for the request. UpdateBoosterStatus accepts the same
        /// VaccinationBoosterDataContract type when one needs changing.
        /// </summary>
        public System.Collections.Generic.IEnumerable<Pharmacy.DataContract.Patient.VaccinationBoosterDataContract> ListVaccinationBoosters(Pharmacy.DataContract.Patient.ListVaccinationBoostersRequestDataContract request)
        {
            if (!_userContextSensitive.IsActive)
            {
                return null;
            }

            ServiceRepair<IPatientService>.AutoRepair(ref _client, _container, false);

            Response<System.Collections.Generic.IEnumerable<Pharmacy.DataContract.Patient.VaccinationBoosterDataContract>> result = ServiceRepair<IPatientService>.Execute(
				ref _client,
				_container,
				_client.ListVaccinationBoosters,
				new Infrastructure.DataContract.Message.Request<Pharmacy.DataContract.Patient.ListVaccinationBoostersRequestDataContract>
				    {
				        DataContract = request
				    },
				true);

			if (!_userContextSensitive.IsActive)
			{
				return null;
			}

			return result.DataContract;
        }

        /// <summary>
        /// Returns vaccinations for the request criteria as an IEnumerable, or null when the
        /// context is inactive.
        /// </summary>
        public System.Collections.Generic.IEnumerable<Pharmacy.DataContract.Patient.VaccinationDataContract> ListVaccinations(Pharmacy.DataContract.Patient.ListVaccinationsRequestDataContract request)
        {
            if (!_userContextSensitive.IsActive)
            {
                return null;
            }

            ServiceRepair<IPatientService>.AutoRepair(ref _client, _container, false);

            Response<System.Collections.Generic.IEnumerable<Pharmacy.DataContract.Patient.VaccinationDataContract>> result = ServiceRepair<IPatientService>.Execute(
				ref _client,
				_container,
				_client.ListVaccinations,
				new Infrastructure.DataContract.Message.Request<Pharmacy.DataContract.Patient.ListVaccinationsRequestDataContract>
				    {
				        DataContract = request
				    },
				true);

			if (!_userContextSensitive.IsActive)
			{
				return null;
			}

			return result.DataContract;
        }

        /// <summary>
        /// One of four PatientHas checks that all send a bare Guid and return a bool. Each binds a
        /// different remote operation, and all four map an inactive context to false.
        /// </summary>
        public System.Boolean PatientHasCarePlans(System.Guid request)
        {
            if (!_userContextSensitive.IsActive)
            {
                return false;
            }

            ServiceRepair<IPatientService>.AutoRepair(ref _client, _container, false);

            Response<System.Boolean> result = ServiceRepair<IPatientService>.Execute(
				ref _client,
				_container,
				_client.PatientHasCarePlans,
				new Infrastructure.DataContract.Message.Request<System.Guid>
				    {
				        DataContract = request
				    },
				true);

			if (!_userContextSensitive.IsActive)
			{
				return false;
			}

			return result.DataContract;
        }

        /// <summary>
        /// Document presence check. ReadAllDocumentsForPatient returns the documents themselves for
        /// the same bare Guid.
        /// </summary>
        public System.Boolean PatientHasDocuments(System.Guid request)
        {
            if (!_userContextSensitive.IsActive)
            {
                return false;
            }

            ServiceRepair<IPatientService>.AutoRepair(ref _client, _container, false);

            Response<System.Boolean> result = ServiceRepair<IPatientService>.Execute(
				ref _client,
				_container,
				_client.PatientHasDocuments,
				new Infrastructure.DataContract.Message.Request<System.Guid>
				    {
				        DataContract = request
				    },
				true);

			if (!_userContextSensitive.IsActive)
			{
				return false;
			}

			return result.DataContract;
        }

        /// <summary>
        /// Follow-up presence check. ReadFollowUpsForPatient takes the same bare Guid and returns
        /// the items.
        /// </summary>
        public System.Boolean PatientHasFollowUps(System.Guid request)
        {
            if (!_userContextSensitive.IsActive)
            {
                return false;
            }

            ServiceRepair<IPatientService>.AutoRepair(ref _client, _container, false);

            Response<System.Boolean> result = ServiceRepair<IPatientService>.Execute(
				ref _client,
				_container,
				_client.PatientHasFollowUps,
				new Infrastructure.DataContract.Message.Request<System.Guid>
				    {
				        DataContract = request
				    },
				true);

			if (!_userContextSensitive.IsActive)
			{
				return false;
			}

			return result.DataContract;
        }

        /// <summary>
        /// Lab result presence check for a bare Guid. The list itself comes from
        /// GetPatientLabResults, which needs a criteria contract instead.
        /// </summary>
        public System.Boolean PatientHasLabResults(System.Guid request)
        {
            if (!_userContextSensitive.IsActive)
            {
                return false;
            }

            ServiceRepair<IPatientService>.AutoRepair(ref _client, _container, false);

            Response<System.Boolean> result = ServiceRepair<IPatientService>.Execute(
				ref _client,
				_container,
				_client.PatientHasLabResults,
				new Infrastructure.DataContract.Message.Request<System.Guid>
				    {
				        DataContract = request
				    },
				true);

			if (!_userContextSensitive.IsActive)
			{
				return false;
			}

			return result.DataContract;
        }

        /// <summary>
        /// Sends a bare Guid and returns nothing. When the context is inactive the reset is skipped
        /// with no signal to the caller.
        /// </summary>
        public void PreAuthorizedRefillResetForNextOperation(System.Guid request)
        {
            if (!_userContextSensitive.IsActive)
            {
                return;
            }

            ServiceRepair<IPatientService>.AutoRepair(ref _client, _container, false);

            ServiceRepair<IPatientService>.Execute(
				ref _client,
				_container,
				_client.PreAuthorizedRefillResetForNextOperation,
				new Infrastructure.DataContract.Message.Request<System.Guid>
				    {
				        DataContract = request
				    },
				false);
        }

        /// <summary>
        /// Sends merge parameters and returns the service's precalculated merge contract. This
        /// class has no call that performs the merge itself.
        /// </summary>
        public Pharmacy.DataContract.Patient.PatientPreMergeDataContract PrecalculateMerge(Pharmacy.DataContract.Patient.PatientPreMergeParamDataContract request)
        {
            if (!_userContextSensitive.IsActive)
            {
                return null;
            }

            ServiceRepair<IPatientService>.AutoRepair(ref _client, _container, false);

            Response<Pharmacy.DataContract.Patient.PatientPreMergeDataContract> result = ServiceRepair<IPatientService>.Execute(
				ref _client,
				_container,
				_client.PrecalculateMerge,
				new Infrastructure.DataContract.Message.Request<Pharmacy.DataContract.Patient.PatientPreMergeParamDataContract>
				    {
				        DataContract = request
				    },
				true);

			if (!_userContextSensitive.IsActive)
			{
				return null;
			}

			return result.DataContract;
        }

        /// <summary>
        /// Parameterless read that sends a new EmptyDataContract and returns the active task items
        /// as one collection contract.
        /// </summary>
        public Pharmacy.DataContract.Patient.TaskItemCollectionDataContract ReadActiveTaskItems()
        {
            if (!_userContextSensitive.IsActive)
            {
                return null;
            }

            ServiceRepair<IPatientService>.AutoRepair(ref _client, _container, false);

            Response<Pharmacy.DataContract.Patient.TaskItemCollectionDataContract> result = ServiceRepair<IPatientService>.Execute(
				ref _client,
				_container,
				_client.ReadActiveTaskItems,
				new Infrastructure.DataContract.Message.Request<Infrastructure.DataContract.Common.EmptyDataContract>
				    {
				        DataContract = new Infrastructure.DataContract.Common.EmptyDataContract()
				    },
				true);

			if (!_userContextSensitive.IsActive)
			{
				return null;
			}

			return result.DataContract;
        }

        /// <summary>
        /// Returns every care plan for an id sent in a DataContractBase. SavePatientCarePlans
        /// writes care plans through its own request contract.
        /// </summary>
        public System.Collections.Generic.IEnumerable<Pharmacy.DataContract.Patient.CarePlanDataContract> ReadAllCarePlanForPatient(System.Guid uniqueId)
        {
            if (!_userContextSensitive.IsActive)
            {
                return null;
            }

            ServiceRepair<IPatientService>.AutoRepair(ref _client, _container, false);

            Response<System.Collections.Generic.IEnumerable<Pharmacy.DataContract.Patient.CarePlanDataContract>> result = ServiceRepair<IPatientService>.Execute(
				ref _client,
				_container,
				_client.ReadAllCarePlanForPatient,
				new Infrastructure.DataContract.Message.Request<Infrastructure.DataContract.DataContractBase>
				    {
				        DataContract = new Infrastructure.DataContract.DataContractBase
				            {
				                UniqueId = uniqueId
				            }
				    },
				true);

			if (!_userContextSensitive.IsActive)
			{
				return null;
			}

			return result.DataContract;
        }

        /// <summary>
        /// Parameterless read of all care plan templates. It sends an EmptyDataContract, and null
        /// results only from an inactive context.
        /// </summary>
        public System.Collections.Generic.IEnumerable<Pharmacy.DataContract.Patient.CarePlanTemplateDataContract> ReadAllCarePlanTemplates()
        {
            if (!_userContextSensitive.IsActive)
            {
                return null;
            }

            ServiceRepair<IPatientService>.AutoRepair(ref _client, _container, false);

            Response<System.Collections.Generic.IEnumerable<Pharmacy.DataContract.Patient.CarePlanTemplateDataContract>> result = ServiceRepair<IPatientService>.Execute(
				ref _client,
				_container,
				_client.ReadAllCarePlanTemplates,
				new Infrastructure.DataContract.Message.Request<Infrastructure.DataContract.Common.EmptyDataContract>
				    {
				        DataContract = new Infrastructure.DataContract.Common.EmptyDataContract()
				    },
				true);

			if (!_userContextSensitive.IsActive)
			{
				return null;
			}

			return result.DataContract;
        }

        /// <summary>
        /// Parameterless read of all communication templates. Create, update and delete for these
        /// templates are the other communication template methods here.
        /// </summary>
        public System.Collections.Generic.IEnumerable<Pharmacy.DataContract.Patient.CommunicationTemplateDataContract> ReadAllCommunicationTemplates()
        {
            if (!_userContextSensitive.IsActive)
            {
                return null;
            }

            ServiceRepair<IPatientService>.AutoRepair(ref _client, _container, false);

            Response<System.Collections.Generic.IEnumerable<Pharmacy.DataContract.Patient.CommunicationTemplateDataContract>> result = ServiceRepair<IPatientService>.Execute(
				ref _client,
				_container,
				_client.ReadAllCommunicationTemplates,
				new Infrastructure.DataContract.Message.Request<Infrastructure.DataContract.Common.EmptyDataContract>
				    {
				        DataContract = new Infrastructure.DataContract.Common.EmptyDataContract()
				    },
				true);

			if (!_userContextSensitive.IsActive)
			{
				return null;
			}

			return result.DataContract;
        }

        /// <summary>
        /// Returns the compliance pack printing preferences as an array. No argument is needed, so
        /// an EmptyDataContract is sent.
        /// </summary>
        public Pharmacy.DataContract.Printing.PrintCompliancePackParamDataContract[] ReadAllCompliancePackPrintingPreferences()
        {
            if (!_userContextSensitive.IsActive)
            {
                return null;
            }

            ServiceRepair<IPatientService>.AutoRepair(ref _client, _container, false);

            Response<Pharmacy.DataContract.Printing.PrintCompliancePackParamDataContract[]> result = ServiceRepair<IPatientService>.Execute(
				ref _client,
				_container,
				_client.ReadAllCompliancePackPrintingPreferences,
				new Infrastructure.DataContract.Message.Request<Infrastructure.DataContract.Common.EmptyDataContract>
				    {
				        DataContract = new Infrastructure.DataContract.Common.EmptyDataContract()
				    },
				true);

			if (!_userContextSensitive.IsActive)
			{
				return null;
			}

			return result.DataContract;
        }

        /// <summary>
        /// Returns a System.ComponentModel BindingList, which raises list-change events, so the
        /// result can be bound directly to a UI list.
        /// </summary>
        public System.ComponentModel.BindingList<Pharmacy.DataContract.Patient.ContactInfoDataContract> ReadAllContactInfoForPatient(System.Guid request)
        {
            if (!_userContextSensitive.IsActive)
            {
                return null;
            }

            ServiceRepair<IPatientService>.AutoRepair(ref _client, _container, false);

            Response<System.ComponentModel.BindingList<Pharmacy.DataContract.Patient.ContactInfoDataContract>> result = ServiceRepair<IPatientService>.Execute(
				ref _client,
				_container,
				_client.ReadAllContactInfoForPatient,
				new Infrastructure.DataContract.Message.Request<System.Guid>
				    {
				        DataContract = request
				    },
				true);

			if (!_userContextSensitive.IsActive)
			{
				return null;
			}

			return result.DataContract;
        }

        /// <summary>
        /// Returns the coverage cards for an id sent in a DataContractBase, as a
        /// PatientCardDataContract array.
        /// </summary>
        public Pharmacy.DataContract.Patient.PatientCardDataContract[] ReadAllCoverage(System.Guid uniqueId)
        {
            if (!_userContextSensitive.IsActive)
            {
                return null;
            }

            ServiceRepair<IPatientService>.AutoRepair(ref _client, _container, false);

            Response<Pharmacy.DataContract.Patient.PatientCardDataContract[]> result = ServiceRepair<IPatientService>.Execute(
				ref _client,
				_container,
				_client.ReadAllCoverage,
				new Infrastructure.DataContract.Message.Request<Infrastructure.DataContract.DataContractBase>
				    {
				        DataContract = new Infrastructure.DataContract.DataContractBase
				            {
				                UniqueId = uniqueId
				            }
				    },
				true);

			if (!_userContextSensitive.IsActive)
			{
				return null;
			}

			return result.DataContract;
        }

        /// <summary>
        /// Reads every dispensing option with no argument. ReadDispensingOption narrows the same
        /// element type to one id.
        /// </summary>
        public Pharmacy.DataContract.Patient.PharmacyDispensingOptionDataContract[] ReadAllDispensingOptions()
        {
            if (!_userContextSensitive.IsActive)
            {
                return null;
            }

            ServiceRepair<IPatientService>.AutoRepair(ref _client, _container, false);

            Response<Pharmacy.DataContract.Patient.PharmacyDispensingOptionDataContract[]> result = ServiceRepair<IPatientService>.Execute(
				ref _client,
				_container,
				_client.ReadAllDispensingOptions,
				new Infrastructure.DataContract.Message.Request<Infrastructure.DataContract.Common.EmptyDataContract>
				    {
				        DataContract = new Infrastructure.DataContract.Common.EmptyDataContract()
				    },
				true);

			if (!_userContextSensitive.IsActive)
			{
				return null;
			}

			return result.DataContract;
        }

        /// <summary>
        /// Sends a bare Guid and returns a List of document contracts, or null when the context is
        /// inactive on either side.
        /// </summary>
        public System.Collections.Generic.List<Pharmacy.DataContract.Patient.PatientDocumentDataContract> ReadAllDocumentsForPatient(System.Guid request)
        {
            if (!_userContextSensitive.IsActive)
            {
                return null;
            }

            ServiceRepair<IPatientService>.AutoRepair(ref _client, _container, false);

            Response<System.Collections.Generic.List<Pharmacy.DataContract.Patient.PatientDocumentDataContract>> result = ServiceRepair<IPatientService>.Execute(
				ref _client,
				_container,
				_client.ReadAllDocumentsForPatient,
				new Infrastructure.DataContract.Message.Request<System.Guid>
				    {
				        DataContract = request
				    },
				true);

			if (!_userContextSensitive.IsActive)
			{
				return null;
			}

			return result.DataContract;
        }

        /// <summary>
        /// Passes the work order request contract through and returns the combined result contract
        /// the service builds.
        /// </summary>
        public Pharmacy.DataContract.Transaction.ReadAllForWorkOrderResultDataContract ReadAllForWorkOrder(Pharmacy.DataContract.Transaction.ReadAllForWorkOrderRequestDataContract request)
        {
            if (!_userContextSensitive.IsActive)
            {
                return null;
            }

            ServiceRepair<IPatientService>.AutoRepair(ref _client, _container, false);

            Response<Pharmacy.DataContract.Transaction.ReadAllForWorkOrderResultDataContract> result = ServiceRepair<IPatientService>.Execute(
				ref _client,
				_container,
				_client.ReadAllForWorkOrder,
				new Infrastructure.DataContract.Message.Request<Pharmacy.DataContract.Transaction.ReadAllForWorkOrderRequestDataContract>
				    {
				        DataContract = request
				    },
				true);

			if (!_userContextSensitive.IsActive)
			{
				return null;
			}

			return result.DataContract;
        }

        /// <summary>
        /// Returns one result contract holding group patient details for the request criteria.
        /// </summary>
        public Pharmacy.DataContract.Patient.ReadAllGroupPatientDetailsResultDataContract ReadAllGroupPatientDetails(Pharmacy.DataContract.Patient.ReadAllGroupPatientDetailsDataContract request)
        {
            if (!_userContextSensitive.IsActive)
            {
                return null;
            }

            ServiceRepair<IPatientService>.AutoRepair(ref _client, _container, false);

            Response<Pharmacy.DataContract.Patient.ReadAllGroupPatientDetailsResultDataContract> result = ServiceRepair<IPatientService>.Execute(
				ref _client,
				_container,
				_client.ReadAllGroupPatientDetails,
				new Infrastructure.DataContract.Message.Request<Pharmacy.DataContract.Patient.ReadAllGroupPatientDetailsDataContract>
				    {
				        DataContract = request
				    },
				true);

			if (!_userContextSensitive.IsActive)
			{
				return null;
			}

			return result.DataContract;
        }

        /// <summary>
        /// Parameterless read of the medication administration record printing preferences,
        /// returned as an array.
        /// </summary>
        public Pharmacy.DataContract.Printing.PrintingMedicationAdministrationRecordParamDataContract[] ReadAllMarChartPrintingPreferences()
        {
            if (!_userContextSensitive.IsActive)
            {
                return null;
            }

            ServiceRepair<IPatientService>.AutoRepair(ref _client, _container, false);

            Response<Pharmacy.DataContract.Printing.PrintingMedicationAdministrationRecordParamDataContract[]> result = ServiceRepair<IPatientService>.Execute(
				ref _client,
				_container,
				_client.ReadAllMarChartPrintingPreferences,
				new Infrastructure.DataContract.Message.Request<Infrastructure.DataContract.Common.EmptyDataContract>
				    {
				        DataContract = new Infrastructure.DataContract.Common.EmptyDataContract()
				    },
				true);

			if (!_userContextSensitive.IsActive)
			{
				return null;
			}

			return result.DataContract;
        }

        /// <summary>
        /// Reads every patient group with no argument; the list comes back exactly as the response
        /// holds it.
        /// </summary>
        public System.Collections.Generic.List<Pharmacy.DataContract.Patient.PatientsGroupsDataContract> ReadAllPatientsGroups()
        {
            if (!_userContextSensitive.IsActive)
            {
                return null;
            }

            ServiceRepair<IPatientService>.AutoRepair(ref _client, _container, false);

            Response<System.Collections.Generic.List<Pharmacy.DataContract.Patient.PatientsGroupsDataContract>> result = ServiceRepair<IPatientService>.Execute(
				ref _client,
				_container,
				_client.ReadAllPatientsGroups,
				new Infrastructure.DataContract.Message.Request<Infrastructure.DataContract.Common.EmptyDataContract>
				    {
				        DataContract = new Infrastructure.DataContract.Common.EmptyDataContract()
				    },
				true);

			if (!_userContextSensitive.IsActive)
			{
				return null;
			}

			return result.DataContract;
        }

        /// <summary>
        /// Takes a ReadAllForPatientsParamDataContract and returns one contract grouping the
        /// refills the service found.
        /// </summary>
        public Pharmacy.DataContract.Patient.PreAuthorizedRefillsForPatientsDataContract ReadAllPreAuthorizedRefillsForPatients(Pharmacy.DataContract.Patient.ReadAllForPatientsParamDataContract request)
        {
            if (!_userContextSensitive.IsActive)
            {
                return null;
            }

            ServiceRepair<IPatientService>.AutoRepair(ref _client, _container, false);

            Response<Pharmacy.DataContract.Patient.PreAuthorizedRefillsForPatientsDataContract> result = ServiceRepair<IPatientService>.Execute(
				ref _client,
				_container,
				_client.ReadAllPreAuthorizedRefillsForPatients,
				new Infrastructure.DataContract.Message.Request<Pharmacy.DataContract.Patient.ReadAllForPatientsParamDataContract>
				    {
				        DataContract = request
				    },
				true);

			if (!_userContextSensitive.IsActive)
			{
				return null;
			}

			return result.DataContract;
        }

        /// <summary>
        /// Reads a single care plan note by an id wrapped in a DataContractBase.
        /// </summary>
        public Pharmacy.DataContract.Patient.CarePlanNoteDataContract ReadCarePlanNote(System.Guid uniqueId)
        {
            if (!_userContextSensitive.IsActive)
            {
                return null;
            }

            ServiceRepair<IPatientService>.AutoRepair(ref _client, _container, false);

            Response<Pharmacy.DataContract.Patient.CarePlanNoteDataContract> result = ServiceRepair<IPatientService>.Execute(
				ref _client,
				_container,
				_client.ReadCarePlanNote,
				new Infrastructure.DataContract.Message.Request<Infrastructure.DataContract.DataContractBase>
				    {
				        DataContract = new Infrastructure.DataContract.DataContractBase
				            {
				                UniqueId = uniqueId
				            }
				    },
				true);

			if (!_userContextSensitive.IsActive)
			{
				return null;
			}

			return result.DataContract;
        }

        /// <summary>
        /// Sends the notification query contract and returns the notifications contract, both from
        /// the Infrastructure patient namespace.
        /// </summary>
        public Infrastructure.DataContract.Patient.CommunicationNotificationsDataContract ReadCommunicationNotifications(Infrastructure.DataContract.Patient.ReadCommunicationNotificationsDataContract request)
        {
            if (!_userContextSensitive.IsActive)
            {
                return null;
            }

            ServiceRepair<IPatientService>.AutoRepair(ref _client, _container, false);

            Response<Infrastructure.DataContract.Patient.CommunicationNotificationsDataContract> result = ServiceRepair<IPatientService>.Execute(
				ref _client,
				_container,
				_client.ReadCommunicationNotifications,
				new Infrastructure.DataContract.Message.Request<Infrastructure.DataContract.Patient.ReadCommunicationNotificationsDataContract>
				    {
				        DataContract = request
				    },
				true);

			if (!_userContextSensitive.IsActive)
			{
				return null;
			}

			return result.DataContract;
        }

        /// <summary>
        /// Returns dispensing options for the id sent in a DataContractBase, typed as an
        /// IEnumerable rather than the array ReadAllDispensingOptions returns.
        /// </summary>
        public System.Collections.Generic.IEnumerable<Pharmacy.DataContract.Patient.PharmacyDispensingOptionDataContract> ReadDispensingOption(System.Guid uniqueId)
        {
            if (!_userContextSensitive.IsActive)
            {
                return null;
            }

            ServiceRepair<IPatientService>.AutoRepair(ref _client, _container, false);

            Response<System.Collections.Generic.IEnumerable<Pharmacy.DataContract.Patient.PharmacyDispensingOptionDataContract>> result = ServiceRepair<IPatientService>.Execute(
				ref _client,
				_container,
				_client.ReadDispensingOption,
				new Infrastructure.DataContract.Message.Request<Infrastructure.DataContract.DataContractBase>
				    {
				        DataContract = new Infrastructure.DataContract.DataContractBase
				            {
				                UniqueId = uniqueId
				            }
				    },
				true);

			if (!_userContextSensitive.IsActive)
			{
				return null;
			}

			return result.DataContract;
        }

        /// <summary>
        /// Passes the events history query through and returns the histories contract, or null when
        /// the context is inactive.
        /// </summary>
        public Infrastructure.DataContract.EventsHistory.EventsHistoriesDataContract ReadEventsHistories(Infrastructure.DataContract.EventsHistory.ReadEventsHistoriesDataContract request)
        {
            if (!_userContextSensitive.IsActive)
            {
                return null;
            }

            ServiceRepair<IPatientService>.AutoRepair(ref _client, _container, false);

            Response<Infrastructure.DataContract.EventsHistory.EventsHistoriesDataContract> result = ServiceRepair<IPatientService>.Execute(
				ref _client,
				_container,
				_client.ReadEventsHistories,
				new Infrastructure.DataContract.Message.Request<Infrastructure.DataContract.EventsHistory.ReadEventsHistoriesDataContract>
				    {
				        DataContract = request
				    },
				true);

			if (!_userContextSensitive.IsActive)
			{
				return null;
			}

			return result.DataContract;
        }

        /// <summary>
        /// Sends a bare Guid and returns the follow-up task items in a collection contract.
        /// </summary>
        public Pharmacy.DataContract.Patient.TaskItemCollectionDataContract ReadFollowUpsForPatient(System.Guid request)
        {
            if (!_userContextSensitive.IsActive)
            {
                return null;
            }

            ServiceRepair<IPatientService>.AutoRepair(ref _client, _container, false);

            Response<Pharmacy.DataContract.Patient.TaskItemCollectionDataContract> result = ServiceRepair<IPatientService>.Execute(
				ref _client,
				_container,
				_client.ReadFollowUpsForPatient,
				new Infrastructure.DataContract.Message.Request<System.Guid>
				    {
				        DataContract = request
				    },
				true);

			if (!_userContextSensitive.IsActive)
			{
				return null;
			}

			return result.DataContract;
        }

        /// <summary>
        /// Returns group patient list entries as an array for the request criteria.
        /// </summary>
        public Pharmacy.DataContract.Patient.GroupPatientListDataContract[] ReadGroupPatientList(Pharmacy.DataContract.Patient.ReadGroupPatientListDataContract request)
        {
            if (!_userContextSensitive.IsActive)
            {
                return null;
            }

            ServiceRepair<IPatientService>.AutoRepair(ref _client, _container, false);

            Response<Pharmacy.DataContract.Patient.GroupPatientListDataContract[]> result = ServiceRepair<IPatientService>.Execute(
				ref _client,
				_container,
				_client.ReadGroupPatientList,
				new Infrastructure.DataContract.Message.Request<Pharmacy.DataContract.Patient.ReadGroupPatientListDataContract>
				    {
				        DataContract = request
				    },
				true);

			if (!_userContextSensitive.IsActive)
			{
				return null;
			}

			return result.DataContract;
        }

        /// <summary>
        /// Returns attached image files for a lab result, using the same
        /// ReadAttachedImageParameterDataContract that ReadPatientConsentAttachedImages takes.
        /// </summary>
        public Pharmacy.DataContract.File.FileInfoDataContract[] ReadLabResultAttachedImages(Pharmacy.DataContract.File.ReadAttachedImageParameterDataContract request)
        {
            if (!_userContextSensitive.IsActive)
            {
                return null;
            }

            ServiceRepair<IPatientService>.AutoRepair(ref _client, _container, false);

            Response<Pharmacy.DataContract.File.FileInfoDataContract[]> result = ServiceRepair<IPatientService>.Execute(
				ref _client,
				_container,
				_client.ReadLabResultAttachedImages,
				new Infrastructure.DataContract.Message.Request<Pharmacy.DataContract.File.ReadAttachedImageParameterDataContract>
				    {
				        DataContract = request
				    },
				true);

			if (!_userContextSensitive.IsActive)
			{
				return null;
			}

			return result.DataContract;
        }

        /// <summary>
        /// Parameterless read of the access history that AddPatientToUserPatientAccessHistory adds
        /// to, returned as an array of display contracts.
        /// </summary>
        public Pharmacy.DataContract.Patient.PatientCacheHistoryDisplayDataContract[] ReadPatientAccessHistory()
        {
            if (!_userContextSensitive.IsActive)
            {
                return null;
            }

            ServiceRepair<IPatientService>.AutoRepair(ref _client, _container, false);

            Response<Pharmacy.DataContract.Patient.PatientCacheHistoryDisplayDataContract[]> result = ServiceRepair<IPatientService>.Execute(
				ref _client,
				_container,
				_client.ReadPatientAccessHistory,
				new Infrastructure.DataContract.Message.Request<Infrastructure.DataContract.Common.EmptyDataContract>
				    {
				        DataContract = new Infrastructure.DataContract.Common.EmptyDataContract()
				    },
				true);

			if (!_userContextSensitive.IsActive)
			{
				return null;
			}

			return result.DataContract;
        }

        /// <summary>
        /// Same request and result types as ReadLabResultAttachedImages, bound instead to the
        /// consent image operation.
        /// </summary>
        public Pharmacy.DataContract.File.FileInfoDataContract[] ReadPatientConsentAttachedImages(Pharmacy.DataContract.File.ReadAttachedImageParameterDataContract request)
        {
            if (!_userContextSensitive.IsActive)
            {
                return null;
            }

            ServiceRepair<IPatientService>.AutoRepair(ref _client, _container, false);

            Response<Pharmacy.DataContract.File.FileInfoDataContract[]> result = ServiceRepair<IPatientService>.Execute(
				ref _client,
				_container,
				_client.ReadPatientConsentAttachedImages,
				new Infrastructure.DataContract.Message.Request<Pharmacy.DataContract.File.ReadAttachedImageParameterDataContract>
				    {
				        DataContract = request
				    },
				true);

			if (!_userContextSensitive.IsActive)
			{
				return null;
			}

			return result.DataContract;
        }

        /// <summary>
        /// Returns patient prescription aggregates selected by the dispense-based request.
        /// ReadPrescriptionList and ReadTreatmentFidelity return the same element type.
        /// </summary>
        public System.Collections.Generic.IEnumerable<Pharmacy.DataContract.Patient.PatientPrescriptionAggregateDataContract> ReadPatientList(Pharmacy.DataContract.Patient.ReadPatientListBasedOnDispenceDataContract request)
        {
            if (!_userContextSensitive.IsActive)
            {
                return null;
            }

            ServiceRepair<IPatientService>.AutoRepair(ref _client, _container, false);

            Response<System.Collections.Generic.IEnumerable<Pharmacy.DataContract.Patient.PatientPrescriptionAggregateDataContract>> result = ServiceRepair<IPatientService>.Execute(
				ref _client,
				_container,
				_client.ReadPatientList,
				new Infrastructure.DataContract.Message.Request<Pharmacy.DataContract.Patient.ReadPatientListBasedOnDispenceDataContract>
				    {
				        DataContract = request
				    },
				true);

			if (!_userContextSensitive.IsActive)
			{
				return null;
			}

			return result.DataContract;
        }

        /// <summary>
        /// Sends a bare Guid and returns the eligibility contract, or null when the context is
        /// inactive at either check.
        /// </summary>
        public Pharmacy.DataContract.Patient.PatientMedsCheckEligibilityDataContract ReadPatientMedsCheckEligibility(System.Guid request)
        {
            if (!_userContextSensitive.IsActive)
            {
                return null;
            }

            ServiceRepair<IPatientService>.AutoRepair(ref _client, _container, false);

            Response<Pharmacy.DataContract.Patient.PatientMedsCheckEligibilityDataContract> result = ServiceRepair<IPatientService>.Execute(
				ref _client,
				_container,
				_client.ReadPatientMedsCheckEligibility,
				new Infrastructure.DataContract.Message.Request<System.Guid>
				    {
				        DataContract = request
				    },
				true);

			if (!_userContextSensitive.IsActive)
			{
				return null;
			}

			return result.DataContract;
        }

        /// <summary>
        /// Returns prescription aggregates for a ReadPrescriptionListDataContract; the request
        /// passes through unchanged.
        /// </summary>
        public System.Collections.Generic.IEnumerable<Pharmacy.DataContract.Patient.PatientPrescriptionAggregateDataContract> ReadPrescriptionList(Pharmacy.DataContract.Patient.ReadPrescriptionListDataContract request)
        {
            if (!_userContextSensitive.IsActive)
            {
                return null;
            }

            ServiceRepair<IPatientService>.AutoRepair(ref _client, _container, false);

            Response<System.Collections.Generic.IEnumerable<Pharmacy.DataContract.Patient.PatientPrescriptionAggregateDataContract>> result = ServiceRepair<IPatientService>.Execute(
				ref _client,
				_container,
				_client.ReadPrescriptionList,
				new Infrastructure.DataContract.Message.Request<Pharmacy.DataContract.Patient.ReadPrescriptionListDataContract>
				    {
				        DataContract = request
				    },
				true);

			if (!_userContextSensitive.IsActive)
			{
				return null;
			}

			return result.DataContract;
        }

        /// <summary>
        /// Reads one task item by an id wrapped in a DataContractBase. The result type is the one
        /// CreateOrUpdatePatientTaskItem accepts.
        /// </summary>
        public Pharmacy.DataContract.Patient.TaskItemDataContract ReadTaskItem(System.Guid uniqueId)
        {
            if (!_userContextSensitive.IsActive)
            {
                return null;
            }

            ServiceRepair<IPatientService>.AutoRepair(ref _client, _container, false);

            Response<Pharmacy.DataContract.Patient.TaskItemDataContract> result = ServiceRepair<IPatientService>.Execute(
				ref _client,
				_container,
				_client.ReadTaskItem,
				new Infrastructure.DataContract.Message.Request<Infrastructure.DataContract.DataContractBase>
				    {
				        DataContract = new Infrastructure.DataContract.DataContractBase
				            {
				                UniqueId = uniqueId
				            }
				    },
				true);

			if (!_userContextSensitive.IsActive)
			{
				return null;
			}

			return result.DataContract;
        }

        /// <summary>
        /// Returns prescription aggregates for a treatment fidelity request, typed as an
        /// IEnumerable.
        /// </summary>
        public System.Collections.Generic.IEnumerable<Pharmacy.DataContract.Patient.PatientPrescriptionAggregateDataContract> ReadTreatmentFidelity(Pharmacy.DataContract.Patient.ReadTreatmentFidelityDataContract request)
        {
            if (!_userContextSensitive.IsActive)
            {
                return null;
            }

            ServiceRepair<IPatientService>.AutoRepair(ref _client, _container, false);

            Response<System.Collections.Generic.IEnumerable<Pharmacy.DataContract.Patient.PatientPrescriptionAggregateDataContract>> result = ServiceRepair<IPatientService>.Execute(
				ref _client,
				_container,
				_client.ReadTreatmentFidelity,
				new Infrastructure.DataContract.Message.Request<Pharmacy.DataContract.Patient.ReadTreatmentFidelityDataContract>
				    {
				        DataContract = request
				    },
				true);

			if (!_userContextSensitive.IsActive)
			{
				return null;
			}

			return result.DataContract;
        }

        /// <summary>
        /// Sends the rejection request and returns nothing. An inactive context skips the call
        /// without telling the caller.
        /// </summary>
        public void RejectVirtualPharmacyRegistration(Pharmacy.DataContract.Patient.RejectVirtualPharmacyRegistrationRequestDataContract request)
        {
            if (!_userContextSensitive.IsActive)
            {
                return;
            }

            ServiceRepair<IPatientService>.AutoRepair(ref _client, _container, false);

            ServiceRepair<IPatientService>.Execute(
				ref _client,
				_container,
				_client.RejectVirtualPharmacyRegistration,
				new Infrastructure.DataContract.Message.Request<Pharmacy.DataContract.Patient.RejectVirtualPharmacyRegistrationRequestDataContract>
				    {
				        DataContract = request
				    },
				false);
        }

        /// <summary>
        /// Saves a profile and returns the contract the service sends back, which callers should
        /// use in place of the one they passed. A null return can also mean the save ran but the
        /// context went inactive before the response was handed back.
        /// </summary>
        public Pharmacy.DataContract.Patient.PatientDataContract Save(Pharmacy.DataContract.Patient.PatientDataContract request)
        {
            if (!_userContextSensitive.IsActive)
            {
                return null;
            }

            ServiceRepair<IPatientService>.AutoRepair(ref _client, _container, false);

            Response<Pharmacy.DataContract.Patient.PatientDataContract> result = ServiceRepair<IPatientService>.Execute(
				ref _client,
				_container,
				_client.Save,
				new Infrastructure.DataContract.Message.Request<Pharmacy.DataContract.Patient.PatientDataContract>
				    {
				        DataContract = request
				    },
				true);

			if (!_userContextSensitive.IsActive)
			{
				return null;
			}

			return result.DataContract;
        }

        /// <summary>
        /// Writes care plans from a dedicated request contract; the response is not read, so the
        /// false flag is passed.
        /// </summary>
        public void SavePatientCarePlans(Pharmacy.DataContract.Patient.SavePatientCarePlansRequestDataContract request)
        {
            if (!_userContextSensitive.IsActive)
            {
                return;
            }

            ServiceRepair<IPatientService>.AutoRepair(ref _client, _container, false);

            ServiceRepair<IPatientService>.Execute(
				ref _client,
				_container,
				_client.SavePatientCarePlans,
				new Infrastructure.DataContract.Message.Request<Pharmacy.DataContract.Patient.SavePatientCarePlansRequestDataContract>
				    {
				        DataContract = request
				    },
				false);
        }

        /// <summary>
        /// Writes lab reference ranges. GetPatientLabReferenceRanges reads them back through its
        /// own request type.
        /// </summary>
        public void SavePatientLabReferenceRanges(Pharmacy.DataContract.Patient.SavePatientLabReferenceRangesRequestDataContract request)
        {
            if (!_userContextSensitive.IsActive)
            {
                return;
            }

            ServiceRepair<IPatientService>.AutoRepair(ref _client, _container, false);

            ServiceRepair<IPatientService>.Execute(
				ref _client,
				_container,
				_client.SavePatientLabReferenceRanges,
				new Infrastructure.DataContract.Message.Request<Pharmacy.DataContract.Patient.SavePatientLabReferenceRangesRequestDataContract>
				    {
				        DataContract = request
				    },
				false);
        }

        /// <summary>
        /// Allergen search: the criteria contract goes out whole, and one result contract comes
        /// back.
        /// </summary>
        public Pharmacy.DataContract.Patient.AllAllergenSearchResultDataContract SearchAllergens(Pharmacy.DataContract.Patient.AllAllergenSearchCriteriaDataContract request)
        {
            if (!_userContextSensitive.IsActive)
            {
                return null;
            }

            ServiceRepair<IPatientService>.AutoRepair(ref _client, _container, false);

            Response<Pharmacy.DataContract.Patient.AllAllergenSearchResultDataContract> result = ServiceRepair<IPatientService>.Execute(
				ref _client,
				_container,
				_client.SearchAllergens,
				new Infrastructure.DataContract.Message.Request<Pharmacy.DataContract.Patient.AllAllergenSearchCriteriaDataContract>
				    {
				        DataContract = request
				    },
				true);

			if (!_userContextSensitive.IsActive)
			{
				return null;
			}

			return result.DataContract;
        }

        /// <summary>
        /// Returns condition matches wrapped in an AggregateSearchResultDataContract, the generic
        /// search result type also used by the patient and street searches.
        /// </summary>
        public Infrastructure.DataContract.Search.AggregateSearchResultDataContract<Pharmacy.DataContract.Patient.ConditionResultDataContract> SearchConditions(Pharmacy.DataContract.Patient.ConditionSearchParametersDataContract request)
        {
            if (!_userContextSensitive.IsActive)
            {
                return null;
            }

            ServiceRepair<IPatientService>.AutoRepair(ref _client, _container, false);

            Response<Infrastructure.DataContract.Search.AggregateSearchResultDataContract<Pharmacy.DataContract.Patient.ConditionResultDataContract>> result = ServiceRepair<IPatientService>.Execute(
				ref _client,
				_container,
				_client.SearchConditions,
				new Infrastructure.DataContract.Message.Request<Pharmacy.DataContract.Patient.ConditionSearchParametersDataContract>
				    {
				        DataContract = request
				    },
				true);

			if (!_userContextSensitive.IsActive)
			{
				return null;
			}

			return result.DataContract;
        }

        /// <summary>
        /// Dispensing option search returning an AggregateSearchResultDataContract.
        /// ReadAllDispensingOptions returns the unfiltered set instead.
        /// </summary>
        public Infrastructure.DataContract.Search.AggregateSearchResultDataContract<Pharmacy.DataContract.Patient.DispensingOptionResultDataContract> SearchDispensingOptions(Pharmacy.DataContract.Patient.DispensingOptionSearchParametersDataContract request)
        {
            if (!_userContextSensitive.IsActive)
            {
                return null;
            }

            ServiceRepair<IPatientService>.AutoRepair(ref _client, _container, false);

            Response<Infrastructure.DataContract.Search.AggregateSearchResultDataContract<Pharmacy.DataContract.Patient.DispensingOptionResultDataContract>> result = ServiceRepair<IPatientService>.Execute(
				ref _client,
				_container,
				_client.SearchDispensingOptions,
				new Infrastructure.DataContract.Message.Request<Pharmacy.DataContract.Patient.DispensingOptionSearchParametersDataContract>
				    {
				        DataContract = request
				    },
				true);

			if (!_userContextSensitive.IsActive)
			{
				return null;
			}

			return result.DataContract;
        }

        /// <summary>
        /// Sends the string bare. A null or empty value is passed on as given, since nothing here
        /// checks it, and the names come back as an IEnumerable of strings.
        /// </summary>
        public System.Collections.Generic.IEnumerable<System.String> SearchExistingCarePlanNames(System.String request)
        {
            if (!_userContextSensitive.IsActive)
            {
                return null;
            }

            ServiceRepair<IPatientService>.AutoRepair(ref _client, _container, false);

            Response<System.Collections.Generic.IEnumerable<System.String>> result = ServiceRepair<IPatientService>.Execute(
				ref _client,
				_container,
				_client.SearchExistingCarePlanNames,
				new Infrastructure.DataContract.Message.Request<System.String>
				    {
				        DataContract = request
				    },
				true);

			if (!_userContextSensitive.IsActive)
			{
				return null;
			}

			return result.DataContract;
        }

        /// <summary>
        /// Takes an id wrapped in a DataContractBase and returns patient search results in the same
        /// aggregate type SearchPatient uses.
        /// </summary>
        public Infrastructure.DataContract.Search.AggregateSearchResultDataContract<Pharmacy.DataContract.Search.PatientSearchResultDataContract> SearchMergedPatients(System.Guid uniqueId)
        {
            if (!_userContextSensitive.IsActive)
            {
                return null;
            }

            ServiceRepair<IPatientService>.AutoRepair(ref _client, _container, false);

            Response<Infrastructure.DataContract.Search.AggregateSearchResultDataContract<Pharmacy.DataContract.Search.PatientSearchResultDataContract>> result = ServiceRepair<IPatientService>.Execute(
				ref _client,
				_container,
				_client.SearchMergedPatients,
				new Infrastructure.DataContract.Message.Request<Infrastructure.DataContract.DataContractBase>
				    {
				        DataContract = new Infrastructure.DataContract.DataContractBase
				            {
				                UniqueId = uniqueId
				            }
				    },
				true);

			if (!_userContextSensitive.IsActive)
			{
				return null;
			}

			return result.DataContract;
        }

        /// <summary>
        /// Main patient search: the parameter contract goes out whole, and patient search results
        /// come back in an aggregate contract.
        /// </summary>
        public Infrastructure.DataContract.Search.AggregateSearchResultDataContract<Pharmacy.DataContract.Search.PatientSearchResultDataContract> SearchPatient(Pharmacy.DataContract.Patient.PatientSearchParametersDataContract request)
        {
            if (!_userContextSensitive.IsActive)
            {
                return null;
            }

            ServiceRepair<IPatientService>.AutoRepair(ref _client, _container, false);

            Response<Infrastructure.DataContract.Search.AggregateSearchResultDataContract<Pharmacy.DataContract.Search.PatientSearchResultDataContract>> result = ServiceRepair<IPatientService>.Execute(
				ref _client,
				_container,
				_client.SearchPatient,
				new Infrastructure.DataContract.Message.Request<Pharmacy.DataContract.Patient.PatientSearchParametersDataContract>
				    {
				        DataContract = request
				    },
				true);

			if (!_userContextSensitive.IsActive)
			{
				return null;
			}

			return result.DataContract;
        }

        /// <summary>
        /// Takes a SearchStringByPatientDataContract and returns Rx number results.
        /// SearchProfessionalServiceByPatient takes the same request type.
        /// </summary>
        public System.Collections.Generic.IEnumerable<Pharmacy.DataContract.Search.RxNumberSearchResultDataContract> SearchPrescriptionsByPatient(Infrastructure.DataContract.Patient.SearchStringByPatientDataContract request)
        {
            if (!_userContextSensitive.IsActive)
            {
                return null;
            }

            ServiceRepair<IPatientService>.AutoRepair(ref _client, _container, false);

            Response<System.Collections.Generic.IEnumerable<Pharmacy.DataContract.Search.RxNumberSearchResultDataContract>> result = ServiceRepair<IPatientService>.Execute(
				ref _client,
				_container,
				_client.SearchPrescriptionsByPatient,
				new Infrastructure.DataContract.Message.Request<Infrastructure.DataContract.Patient.SearchStringByPatientDataContract>
				    {
				        DataContract = request
				    },
				true);

			if (!_userContextSensitive.IsActive)
			{
				return null;
			}

			return result.DataContract;
        }

        /// <summary>
        /// Same request type as SearchPrescriptionsByPatient, returning professional service
        /// results instead.
        /// </summary>
        public System.Collections.Generic.IEnumerable<Pharmacy.DataContract.Search.ProfessionalServiceSearchResultDataContract> SearchProfessionalServiceByPatient(Infrastructure.DataContract.Patient.SearchStringByPatientDataContract request)
        {
            if (!_userContextSensitive.IsActive)
            {
                return null;
            }

            ServiceRepair<IPatientService>.AutoRepair(ref _client, _container, false);

            Response<System.Collections.Generic.IEnumerable<Pharmacy.DataContract.Search.ProfessionalServiceSearchResultDataContract>> result = ServiceRepair<IPatientService>.Execute(
				ref _client,
				_container,
				_client.SearchProfessionalServiceByPatient,
				new Infrastructure.DataContract.Message.Request<Infrastructure.DataContract.Patient.SearchStringByPatientDataContract>
				    {
				        DataContract = request
				    },
				true);

			if (!_userContextSensitive.IsActive)
			{
				return null;
			}

			return result.DataContract;
        }

        /// <summary>
        /// The receipt number is a long sent bare in a Request&lt;long&gt;. A single receipt
        /// contract comes back, or null.
        /// </summary>
        public Pharmacy.DataContract.Receipt.ReceiptDataContract SearchReceiptByNumber(System.Int64 request)
        {
            if (!_userContextSensitive.IsActive)
            {
                return null;
            }

            ServiceRepair<IPatientService>.AutoRepair(ref _client, _container, false);

            Response<Pharmacy.DataContract.Receipt.ReceiptDataContract> result = ServiceRepair<IPatientService>.Execute(
				ref _client,
				_container,
				_client.SearchReceiptByNumber,
				new Infrastructure.DataContract.Message.Request<System.Int64>
				    {
				        DataContract = request
				    },
				true);

			if (!_userContextSensitive.IsActive)
			{
				return null;
			}

			return result.DataContract;
        }

        /// <summary>
        /// Street name search, taking an address criteria contract and returning an aggregate
        /// search result.
        /// </summary>
        public Infrastructure.DataContract.Search.AggregateSearchResultDataContract<Pharmacy.DataContract.Search.StreetNameSearchResultDataContract> SearchStreetName(Infrastructure.DataContract.Address.SearchStreetCriteriaDataContract request)
        {
            if (!_userContextSensitive.IsActive)
            {
                return null;
            }

            ServiceRepair<IPatientService>.AutoRepair(ref _client, _container, false);

            Response<Infrastructure.DataContract.Search.AggregateSearchResultDataContract<Pharmacy.DataContract.Search.StreetNameSearchResultDataContract>> result = ServiceRepair<IPatientService>.Execute(
				ref _client,
				_container,
				_client.SearchStreetName,
				new Infrastructure.DataContract.Message.Request<Infrastructure.DataContract.Address.SearchStreetCriteriaDataContract>
				    {
				        DataContract = request
				    },
				true);

			if (!_userContextSensitive.IsActive)
			{
				return null;
			}

			return result.DataContract;
        }

        /// <summary>
        /// Sends a custom notification request and returns nothing. When the context is inactive
        /// the notification is not sent and the caller gets no sign of it.
        /// </summary>
        public void SendPatientNotifications(Infrastructure.DataContract.ExternalSystem.NotificationRequest.SendCustomNotificationDataContract request)
        {
            if (!_userContextSensitive.IsActive)
            {
                return;
            }

            ServiceRepair<IPatientService>.AutoRepair(ref _client, _container, false);

            ServiceRepair<IPatientService>.Execute(
				ref _client,
				_container,
				_client.SendPatientNotifications,
				new Infrastructure.DataContract.Message.Request<Infrastructure.DataContract.ExternalSystem.NotificationRequest.SendCustomNotificationDataContract>
				    {
				        DataContract = request
				    },
				false);
        }

        /// <summary>
        /// Sends a booster contract, like those ListVaccinationBoosters returns, so its status is
        /// updated. Nothing is returned.
        /// </summary>
        public void UpdateBoosterStatus(Pharmacy.DataContract.Patient.VaccinationBoosterDataContract request)
        {
            if (!_userContextSensitive.IsActive)
            {
                return;
            }

            ServiceRepair<IPatientService>.AutoRepair(ref _client, _container, false);

            ServiceRepair<IPatientService>.Execute(
				ref _client,
				_container,
				_client.UpdateBoosterStatus,
				new Infrastructure.DataContract.Message.Request<Pharmacy.DataContract.Patient.VaccinationBoosterDataContract>
				    {
				        DataContract = request
				    },
				false);
        }

        /// <summary>
        /// Updates a care plan template and returns the response's UniqueId. Request and response
        /// types match CreateCarePlanTemplate exactly.
        /// </summary>
        public System.Guid UpdateCarePlanTemplate(Pharmacy.DataContract.Patient.CarePlanTemplateDataContract request)
        {
            if (!_userContextSensitive.IsActive)
            {
                return new Guid();
            }

            ServiceRepair<IPatientService>.AutoRepair(ref _client, _container, false);

            Response<DataContractBase> result = ServiceRepair<IPatientService>.Execute(
				ref _client,
				_container,
				_client.UpdateCarePlanTemplate,
				new Infrastructure.DataContract.Message.Request<Pharmacy.DataContract.Patient.CarePlanTemplateDataContract>
				    {
				        DataContract = request
				    },
				true);

			if (!_userContextSensitive.IsActive)
			{
				return new Guid();
			}

			return result.DataContract.UniqueId;
        }

        /// <summary>
        /// Update counterpart of CreateCommunicationTemplate with identical shapes, returning the
        /// default Guid when the context is inactive.
        /// </summary>
        public System.Guid UpdateCommunicationTemplate(Pharmacy.DataContract.Patient.CommunicationTemplateDataContract request)
        {
            if (!_userContextSensitive.IsActive)
            {
                return new Guid();
            }

            ServiceRepair<IPatientService>.AutoRepair(ref _client, _container, false);

            Response<DataContractBase> result = ServiceRepair<IPatientService>.Execute(
				ref _client,
				_container,
				_client.UpdateCommunicationTemplate,
				new Infrastructure.DataContract.Message.Request<Pharmacy.DataContract.Patient.CommunicationTemplateDataContract>
				    {
				        DataContract = request
				    },
				true);

			if (!_userContextSensitive.IsActive)
			{
				return new Guid();
			}

			return result.DataContract.UniqueId;
        }

        /// <summary>
        /// Sends its dedicated update contract and returns nothing, so only the first context check
        /// applies.
        /// </summary>
        public void UpdateNextContactedPreAuthorizedRefill(Pharmacy.DataContract.Patient.UpdateNextContactedPreAuthorizedRefillDataContract request)
        {
            if (!_userContextSensitive.IsActive)
            {
                return;
            }

            ServiceRepair<IPatientService>.AutoRepair(ref _client, _container, false);

            ServiceRepair<IPatientService>.Execute(
				ref _client,
				_container,
				_client.UpdateNextContactedPreAuthorizedRefill,
				new Infrastructure.DataContract.Message.Request<Pharmacy.DataContract.Patient.UpdateNextContactedPreAuthorizedRefillDataContract>
				    {
				        DataContract = request
				    },
				false);
        }

        /// <summary>
        /// Returns only the id from the response. UpdatePreAuthorizedRefillNextRefill takes the
        /// same request type but hands back the whole contract.
        /// </summary>
        public System.Guid UpdatePreAuthorizedRefill(Pharmacy.DataContract.Patient.PreAuthorizedRefillDataContract request)
        {
            if (!_userContextSensitive.IsActive)
            {
                return new Guid();
            }

            ServiceRepair<IPatientService>.AutoRepair(ref _client, _container, false);

            Response<DataContractBase> result = ServiceRepair<IPatientService>.Execute(
				ref _client,
				_container,
				_client.UpdatePreAuthorizedRefill,
				new Infrastructure.DataContract.Message.Request<Pharmacy.DataContract.Patient.PreAuthorizedRefillDataContract>
				    {
				        DataContract = request
				    },
				true);

			if (!_userContextSensitive.IsActive)
			{
				return new Guid();
			}

			return result.DataContract.UniqueId;
        }

        /// <summary>
        /// Unlike UpdatePreAuthorizedRefill, this returns the full PreAuthorizedRefillDataContract
        /// from the response, so callers receive the service's updated copy.
        /// </summary>
        public Pharmacy.DataContract.Patient.PreAuthorizedRefillDataContract UpdatePreAuthorizedRefillNextRefill(Pharmacy.DataContract.Patient.PreAuthorizedRefillDataContract request)
        {
            if (!_userContextSensitive.IsActive)
            {
                return null;
            }

            ServiceRepair<IPatientService>.AutoRepair(ref _client, _container, false);

            Response<Pharmacy.DataContract.Patient.PreAuthorizedRefillDataContract> result = ServiceRepair<IPatientService>.Execute(
				ref _client,
				_container,
				_client.UpdatePreAuthorizedRefillNextRefill,
				new Infrastructure.DataContract.Message.Request<Pharmacy.DataContract.Patient.PreAuthorizedRefillDataContract>
				    {
				        DataContract = request
				    },
				true);

			if (!_userContextSensitive.IsActive)
			{
				return null;
			}

			return result.DataContract;
        }

        /// <summary>
        /// Sends a prescription status update for task items; the response is not read.
        /// </summary>
        public void UpdatePrescriptionTaskItemsStatus(Pharmacy.DataContract.TaskItem.UpdatePrescriptionStatusRequestDataContract request)
        {
            if (!_userContextSensitive.IsActive)
            {
                return;
            }

            ServiceRepair<IPatientService>.AutoRepair(ref _client, _container, false);

            ServiceRepair<IPatientService>.Execute(
				ref _client,
				_container,
				_client.UpdatePrescriptionTaskItemsStatus,
				new Infrastructure.DataContract.Message.Request<Pharmacy.DataContract.TaskItem.UpdatePrescriptionStatusRequestDataContract>
				    {
				        DataContract = request
				    },
				false);
        }

        /// <summary>
        /// Starts over with a new proxy when the current one is open. This method does not check
        /// IsActive, so it works whatever state the user context is in.
        /// </summary>
        public void ResetUserContext()
        {
            // A null proxy means there is nothing to close, so the method does nothing.
            if (_client != null)
            {
                // The proxy must also implement WCF's ICommunicationObject for this cast to
                // succeed. Only the Opened state triggers a reset; a proxy that is Created,
                // Faulted or Closed is left as it is.
                if (((ICommunicationObject)_client).State == CommunicationState.Opened)
                {
                    ((ICommunicationObject)_client).Close();
                    // The old proxy is closed first, then replaced from the container, so later
                    // calls and EndPointAddress use the new instance.
                    InitializeClient();
                }
            }
        }

        #endregion
    }
}
