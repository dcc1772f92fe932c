/*
 * Gives callers typed methods over a service proxy that is resolved from a Unity container. Each
 * method wraps its argument in a Request<T>, passes it through ServiceRepair<ITorsaTroService> to
 * the proxy operation of the same name, and returns the DataContract of the Response<T> it gets
 * back. Every call checks IUserContextSensitive.IsActive both before and after the remote call, so
 * callers get null whenever the user context is inactive at either point. The proxy is kept in the
 * mutable _client field. The constructor resolves it, AutoRepair and Execute receive it by ref and
 * so may swap it, and ResetUserContext closes an open proxy and resolves a fresh one.
 * EndPointAddress reads and writes the address on whichever proxy _client holds at the time.
 */
using Infrastructure.Common.Context;
using Infrastructure.Common.Service;
using Infrastructure.DataContract.Common;
using Infrastructure.DataContract.Message;
using Infrastructure.Interface;
using Unity;
using Pharmacy.DataContract.TorsaTro;
using System;

namespace Infrastructure.Proxy
{
    /// <summary>
    /// All three interfaces share one proxy: the service calls, the endpoint address and the
    /// context reset all act on _client. Replacing the proxy through any of these members changes
    /// what the other members see on their next access.
    /// </summary>
    public class TorsaTroServiceSimpleClient : ITorsaTroServiceSimpleClient, IEndPointAddress, ISimpleClientUpdatableUserContext
    {
        #region Non-private members

        #region Constructors

        /// <summary>
        /// Takes the container rather than a ready proxy so that later members can resolve
        /// replacements and hand the container to ServiceRepair. _container must be assigned before
        /// InitializeClient runs, because InitializeClient resolves through it.
        /// </summary>
        public TorsaTroServiceSimpleClient(IUnityContainer container) {
            _container = container;
            // The user-context gate is resolved once and kept for the life of the instance. Every
            // service method reads its IsActive twice per call, once before any work and once
            // after the response arrives.
            _userContextSensitive = container.Resolve<IUserContextSensitive>();
            // On a new instance _client has not been assigned yet, so this branch resolves the
            // first proxy before any service method or EndPointAddress can use it.
            if (Equals(_client, null))
            {
                InitializeClient();
            }
        }

        #endregion
        #region Public methods

        #region Implementation of ITorsaTroServiceSimpleClient

        public TorsaTroResponseBase AcknowledgeRequest(TorsaTroNewRequestDataContract request)
        {
            // An inactive context gives null rather than an exception. For example, if IsActive is
            // false on entry, AutoRepair, the envelope and the remote call are all skipped, so
            // nothing is sent and the proxy is not touched.
            if (!_userContextSensitive.IsActive)
            {
                return null;
            }
            // AutoRepair receives _client by ref, so the field may hold a different proxy instance
            // after this line. The call runs before the envelope is built and before
            // _client.AcknowledgeRequest is read for Execute.
            ServiceRepair<ITorsaTroService>.AutoRepair(ref _client, _container, false);
            #region Constracting request
            // The caller's contract becomes the envelope's DataContract unchanged. A null argument
            // is wrapped as it is, because no method here checks its input.
            var containerRequest = new Request<TorsaTroNewRequestDataContract>
                                       {
                                           DataContract = request,
                                       };
            #endregion
            // Execute receives the proxy by ref, the container, the proxy operation as a delegate
            // and the envelope. Its generic arguments name the envelope types going in and coming
            // out. The final argument is true in every Execute call in this class, while every
            // AutoRepair call passes false.
            var serviceResponse = ServiceRepair<ITorsaTroService>.Execute<Request<TorsaTroNewRequestDataContract>, Response<TorsaTroResponseBase>>(ref _client, _container, _client.AcknowledgeRequest, containerRequest, true);
            // Checked again after the call. If the context became inactive while the request was
            // in flight, the response is dropped and null is returned, so a result reaches the
            // caller only when the context is active both before and after the call.
            if (!_userContextSensitive.IsActive)
            {
                return null;
            }
            // Only the payload is handed back, and anything else that Response<T> carries stays
            // here.
            return serviceResponse.DataContract;
        }

        /// <summary>
        /// AddToFavorites and RemoveFromFavorites take the same TorsaTroFavoriteDataContract and
        /// return the same base type. They differ only in the proxy operation passed to Execute, so
        /// a mix-up between the two method groups would still compile.
        /// </summary>
        public TorsaTroResponseBase AddToFavorites(TorsaTroFavoriteDataContract request)
        {
            if (!_userContextSensitive.IsActive)
            {
                return null;
            }
            ServiceRepair<ITorsaTroService>.AutoRepair(ref _client, _container, false);
            #region Constracting request
            var containerRequest = new Request<TorsaTroFavoriteDataContract>
                                       {
                                           DataContract = request,
                                       };
            #endregion
            // The delegate _client.AddToFavorites is bound to the proxy instance _client holds
            // when the arguments are evaluated, that is, after the AutoRepair call above has run.
            var serviceResponse = ServiceRepair<ITorsaTroService>.Execute<Request<TorsaTroFavoriteDataContract>, Response<TorsaTroResponseBase>>(ref _client, _container, _client.AddToFavorites, containerRequest, true);
            if (!_userContextSensitive.IsActive)
            {
                return null;
            }
            return serviceResponse.DataContract;
        }

        /// <summary>
        /// Closes through the proxy operation of the same name and reports back only the common
        /// TorsaTroResponseBase. Callers that need detail beyond the base type must get it from
        /// another call such as GetERar.
        /// </summary>
        public TorsaTroResponseBase CloseERar(TorsaTroCloseErarRequestDataContract request)
        {
            if (!_userContextSensitive.IsActive)
            {
                return null;
            }
            ServiceRepair<ITorsaTroService>.AutoRepair(ref _client, _container, false);
            #region Constracting request
            var containerRequest = new Request<TorsaTroCloseErarRequestDataContract>
                                       {
                                           DataContract = request,
                                       };
            #endregion
            var serviceResponse = ServiceRepair<ITorsaTroService>.Execute<Request<TorsaTroCloseErarRequestDataContract>, Response<TorsaTroResponseBase>>(ref _client, _container, _client.CloseERar, containerRequest, true);
            if (!_userContextSensitive.IsActive)
            {
                return null;
            }
            // A null return here has two possible causes: an inactive context, or a response whose
            // DataContract is null. Callers cannot tell the two apart from the return value alone.
            return serviceResponse.DataContract;
        }

        /// <summary>
        /// Follows the same order as every other method: gate, repair, wrap, execute, gate again,
        /// unwrap. Reordering the gate after AutoRepair would let an inactive context still reach
        /// the proxy.
        /// </summary>
        public TorsaTroResponseBase DeclineRequestPrescription(TorsaTroDeclineDataContract request)
        {
            if (!_userContextSensitive.IsActive)
            {
                return null;
            }
            // Because repair runs on every call, a proxy that ResetUserContext replaced between
            // two calls is simply used by the next call, with no extra step here.
            ServiceRepair<ITorsaTroService>.AutoRepair(ref _client, _container, false);
            #region Constracting request
            var containerRequest = new Request<TorsaTroDeclineDataContract>
                                       {
                                           DataContract = request,
                                       };
            #endregion
            var serviceResponse = ServiceRepair<ITorsaTroService>.Execute<Request<TorsaTroDeclineDataContract>, Response<TorsaTroResponseBase>>(ref _client, _container, _client.DeclineRequestPrescription, containerRequest, true);
            if (!_userContextSensitive.IsActive)
            {
                return null;
            }
            return serviceResponse.DataContract;
        }

        /// <summary>
        /// Takes a bare Guid instead of a data contract. The Guid travels as Request&lt;Guid&gt;,
        /// and the result is the common TorsaTroResponseBase.
        /// </summary>
        public TorsaTroResponseBase DeletePatientPreAuthorization(Guid request)
        {
            if (!_userContextSensitive.IsActive)
            {
                return null;
            }
            ServiceRepair<ITorsaTroService>.AutoRepair(ref _client, _container, false);
            #region Constracting request
            // For example, DeletePatientPreAuthorization(id) builds Request<Guid> with
            // DataContract = id. Since Guid is a value type, the envelope holds its own copy of
            // the identifier.
            var containerRequest = new Request<Guid>
                                       {
                                           DataContract = request,
                                       };
            #endregion
            // The generic arguments must match the proxy operation's signature, Request<Guid> in
            // and Response<TorsaTroResponseBase> out, or the method group will not convert.
            var serviceResponse = ServiceRepair<ITorsaTroService>.Execute<Request<Guid>, Response<TorsaTroResponseBase>>(ref _client, _container, _client.DeletePatientPreAuthorization, containerRequest, true);
            // The same post-call gate applies to deletions. The request may already have been
            // processed remotely when null comes back, so null here does not mean nothing
            // happened.
            if (!_userContextSensitive.IsActive)
            {
                return null;
            }
            return serviceResponse.DataContract;
        }

        /// <summary>
        /// Expiry uses its own request contract but the common response base, in the same way as
        /// CloseERar and DeclineRequestPrescription.
        /// </summary>
        public TorsaTroResponseBase ExpireRequestPrescription(TorsaTroExpireRequestDataContract request)
        {
            if (!_userContextSensitive.IsActive)
            {
                return null;
            }
            ServiceRepair<ITorsaTroService>.AutoRepair(ref _client, _container, false);
            #region Constracting request
            var containerRequest = new Request<TorsaTroExpireRequestDataContract>
                                       {
                                           DataContract = request,
                                       };
            #endregion
            // If Execute or AutoRepair throw, the exception leaves this method unchanged, because
            // no member of this class catches anything.
            var serviceResponse = ServiceRepair<ITorsaTroService>.Execute<Request<TorsaTroExpireRequestDataContract>, Response<TorsaTroResponseBase>>(ref _client, _container, _client.ExpireRequestPrescription, containerRequest, true);
            if (!_userContextSensitive.IsActive)
            {
                return null;
            }
            return serviceResponse.DataContract;
        }

        /// <summary>
        /// One of the five parameterless calls that still send a payload, because every proxy
        /// operation here takes a Request&lt;T&gt;.
        /// </summary>
        public TorsaTroAuthorizationDataContract GetAuthorization()
        {
            if (!_userContextSensitive.IsActive)
            {
                return null;
            }
            ServiceRepair<ITorsaTroService>.AutoRepair(ref _client, _container, false);
            #region Constracting request
            // A fresh EmptyDataContract is created for each call, so no envelope or payload object
            // is shared between calls.
            var containerRequest = new Request<EmptyDataContract>
                                       {
                                            DataContract = new EmptyDataContract(),
                                       };
            #endregion
            // The response type differs from the common base: the payload is an authorization
            // contract, not a TorsaTroResponseBase.
            var serviceResponse = ServiceRepair<ITorsaTroService>.Execute<Request<EmptyDataContract>, Response<TorsaTroAuthorizationDataContract>>(ref _client, _container, _client.GetAuthorization, containerRequest, true);
            if (!_userContextSensitive.IsActive)
            {
                return null;
            }
            return serviceResponse.DataContract;
        }

        /// <summary>
        /// Request and response use separate contracts here. The method returns
        /// TorsaTroGetERarResponseDataContract rather than the common base, so its result carries
        /// data beyond a status.
        /// </summary>
        public TorsaTroGetERarResponseDataContract GetERar(TorsaTroGetErarRequestDataContract request)
        {
            if (!_userContextSensitive.IsActive)
            {
                return null;
            }
            ServiceRepair<ITorsaTroService>.AutoRepair(ref _client, _container, false);
            #region Constracting request
            var containerRequest = new Request<TorsaTroGetErarRequestDataContract>
                                       {
                                           DataContract = request,
                                       };
            #endregion
            // The response generic argument must match the proxy operation's return type,
            // Response<TorsaTroGetERarResponseDataContract>, for the GetERar method group to
            // convert to the delegate Execute expects.
            var serviceResponse = ServiceRepair<ITorsaTroService>.Execute<Request<TorsaTroGetErarRequestDataContract>, Response<TorsaTroGetERarResponseDataContract>>(ref _client, _container, _client.GetERar, containerRequest, true);
            if (!_userContextSensitive.IsActive)
            {
                return null;
            }
            return serviceResponse.DataContract;
        }

        /// <summary>
        /// The lookup key travels inside TorsaTroGetFileTokenByFileOIDRequestDataContract, and the
        /// token comes back in the matching response contract. Neither contract is inspected here.
        /// </summary>
        public TorsaTroGetFileTokenByFileOIDResponseDataContract GetFileTokenByFileOID(TorsaTroGetFileTokenByFileOIDRequestDataContract request)
        {
            if (!_userContextSensitive.IsActive)
            {
                return null;
            }
            ServiceRepair<ITorsaTroService>.AutoRepair(ref _client, _container, false);
            #region Constracting request
            var containerRequest = new Request<TorsaTroGetFileTokenByFileOIDRequestDataContract>
                                       {
                                           DataContract = request,
                                       };
            #endregion
            var serviceResponse = ServiceRepair<ITorsaTroService>.Execute<Request<TorsaTroGetFileTokenByFileOIDRequestDataContract>, Response<TorsaTroGetFileTokenByFileOIDResponseDataContract>>(ref _client, _container, _client.GetFileTokenByFileOID, containerRequest, true);
            if (!_userContextSensitive.IsActive)
            {
                return null;
            }
            return serviceResponse.DataContract;
        }

        /// <summary>
        /// Returns the plural TorsaTroNewRequestsDataContract and takes no input.
        /// AcknowledgeRequest and GetUnsubscribeRequest take the singular
        /// TorsaTroNewRequestDataContract.
        /// </summary>
        public TorsaTroNewRequestsDataContract GetNewRequest()
        {
            if (!_userContextSensitive.IsActive)
            {
                return null;
            }
            ServiceRepair<ITorsaTroService>.AutoRepair(ref _client, _container, false);
            #region Constracting request
            // Same empty envelope as GetAuthorization, so the only difference between the two
            // calls is the operation and the response type.
            var containerRequest = new Request<EmptyDataContract>
                                       {
                                            DataContract = new EmptyDataContract(),
                                       };
            #endregion
            var serviceResponse = ServiceRepair<ITorsaTroService>.Execute<Request<EmptyDataContract>, Response<TorsaTroNewRequestsDataContract>>(ref _client, _container, _client.GetNewRequest, containerRequest, true);
            if (!_userContextSensitive.IsActive)
            {
                return null;
            }
            return serviceResponse.DataContract;
        }

        /// <summary>
        /// Wraps the prescriptions query in the same way as the single-contract calls. Any paging
        /// or filtering lives inside the request contract.
        /// </summary>
        public TorsaTroGetPmsPrescriptionsResponseDataContract GetPmsPrescriptions(TorsaTroGetPmsPrescriptionsRequestDataContract request)
        {
            if (!_userContextSensitive.IsActive)
            {
                return null;
            }
            ServiceRepair<ITorsaTroService>.AutoRepair(ref _client, _container, false);
            #region Constracting request
            var containerRequest = new Request<TorsaTroGetPmsPrescriptionsRequestDataContract>
                                       {
                                           DataContract = request,
                                       };
            #endregion
            var serviceResponse = ServiceRepair<ITorsaTroService>.Execute<Request<TorsaTroGetPmsPrescriptionsRequestDataContract>, Response<TorsaTroGetPmsPrescriptionsResponseDataContract>>(ref _client, _container, _client.GetPmsPrescriptions, containerRequest, true);
            if (!_userContextSensitive.IsActive)
            {
                return null;
            }
            return serviceResponse.DataContract;
        }

        /// <summary>
        /// Takes a bare long. For example, GetRequest(42) builds Request&lt;long&gt; { DataContract
        /// = 42 } and returns the TorsaTroGetRequestResponseDataContract payload of the reply, or
        /// null under an inactive context.
        /// </summary>
        public TorsaTroGetRequestResponseDataContract GetRequest(long request)
        {
            if (!_userContextSensitive.IsActive)
            {
                return null;
            }
            ServiceRepair<ITorsaTroService>.AutoRepair(ref _client, _container, false);
            #region Constracting request
            var containerRequest = new Request<long>
                                       {
                                           DataContract = request,
                                       };
            #endregion
            // Request<long> here and Request<Guid> in DeletePatientPreAuthorization show that the
            // envelope also carries primitive and struct payloads, not only data contract classes.
            var serviceResponse = ServiceRepair<ITorsaTroService>.Execute<Request<long>, Response<TorsaTroGetRequestResponseDataContract>>(ref _client, _container, _client.GetRequest, containerRequest, true);
            if (!_userContextSensitive.IsActive)
            {
                return null;
            }
            return serviceResponse.DataContract;
        }

        /// <summary>
        /// Takes the same input type as AcknowledgeRequest, so one TorsaTroNewRequestDataContract
        /// can be passed to either. This one returns TorsaTroNewRequestUnsubscribeDataContract
        /// instead of the common base.
        /// </summary>
        public TorsaTroNewRequestUnsubscribeDataContract GetUnsubscribeRequest(TorsaTroNewRequestDataContract request)
        {
            if (!_userContextSensitive.IsActive)
            {
                return null;
            }
            ServiceRepair<ITorsaTroService>.AutoRepair(ref _client, _container, false);
            #region Constracting request
            var containerRequest = new Request<TorsaTroNewRequestDataContract>
                                       {
                                           DataContract = request,
                                       };
            #endregion
            var serviceResponse = ServiceRepair<ITorsaTroService>.Execute<Request<TorsaTroNewRequestDataContract>, Response<TorsaTroNewRequestUnsubscribeDataContract>>(ref _client, _container, _client.GetUnsubscribeRequest, containerRequest, true);
            if (!_userContextSensitive.IsActive)
            {
                return null;
            }
            return serviceResponse.DataContract;
        }

        /// <summary>
        /// Document listing, paired with UpdateDocument below. Both take and return their own
        /// dedicated contracts.
        /// </summary>
        public TorsaTroListDocumentResponseDataContract ListDocument(TorsaTroListDocumentRequestDataContract request)
        {
            if (!_userContextSensitive.IsActive)
            {
                return null;
            }
            ServiceRepair<ITorsaTroService>.AutoRepair(ref _client, _container, false);
            #region Constracting request
            var containerRequest = new Request<TorsaTroListDocumentRequestDataContract>
                                       {
                                           DataContract = request,
                                       };
            #endregion
            var serviceResponse = ServiceRepair<ITorsaTroService>.Execute<Request<TorsaTroListDocumentRequestDataContract>, Response<TorsaTroListDocumentResponseDataContract>>(ref _client, _container, _client.ListDocument, containerRequest, true);
            if (!_userContextSensitive.IsActive)
            {
                return null;
            }
            return serviceResponse.DataContract;
        }

        /// <summary>
        /// Lists through TorsaTroListERarRequestDataContract. ListERarByPrescription below uses a
        /// different request contract and a different response type.
        /// </summary>
        public TorsaTroListERarResponseDataContract ListERar(TorsaTroListERarRequestDataContract request)
        {
            if (!_userContextSensitive.IsActive)
            {
                return null;
            }
            ServiceRepair<ITorsaTroService>.AutoRepair(ref _client, _container, false);
            #region Constracting request
            var containerRequest = new Request<TorsaTroListERarRequestDataContract>
                                       {
                                           DataContract = request,
                                       };
            #endregion
            var serviceResponse = ServiceRepair<ITorsaTroService>.Execute<Request<TorsaTroListERarRequestDataContract>, Response<TorsaTroListERarResponseDataContract>>(ref _client, _container, _client.ListERar, containerRequest, true);
            if (!_userContextSensitive.IsActive)
            {
                return null;
            }
            return serviceResponse.DataContract;
        }

        /// <summary>
        /// The input and output contract names differ in wording. The generic arguments on Execute
        /// must use exactly these two types for the ListERarByPrescription method group to bind.
        /// </summary>
        public TorsaTroListERarPrescriptionResponseDataContract ListERarByPrescription(TorsaTroListERarByPrescriptionRequestDataContract request)
        {
            if (!_userContextSensitive.IsActive)
            {
                return null;
            }
            ServiceRepair<ITorsaTroService>.AutoRepair(ref _client, _container, false);
            #region Constracting request
            var containerRequest = new Request<TorsaTroListERarByPrescriptionRequestDataContract>
                                       {
                                           DataContract = request,
                                       };
            #endregion
            var serviceResponse = ServiceRepair<ITorsaTroService>.Execute<Request<TorsaTroListERarByPrescriptionRequestDataContract>, Response<TorsaTroListERarPrescriptionResponseDataContract>>(ref _client, _container, _client.ListERarByPrescription, containerRequest, true);
            if (!_userContextSensitive.IsActive)
            {
                return null;
            }
            return serviceResponse.DataContract;
        }

        /// <summary>
        /// Returns the same TorsaTroSearchHealthProviderResponseDataContract as
        /// SearchHealthProvider, so favorites and search results reach the caller in one shape.
        /// </summary>
        public TorsaTroSearchHealthProviderResponseDataContract ListFavorites()
        {
            if (!_userContextSensitive.IsActive)
            {
                return null;
            }
            ServiceRepair<ITorsaTroService>.AutoRepair(ref _client, _container, false);
            #region Constracting request
            var containerRequest = new Request<EmptyDataContract>
                                       {
                                            DataContract = new EmptyDataContract(),
                                       };
            #endregion
            var serviceResponse = ServiceRepair<ITorsaTroService>.Execute<Request<EmptyDataContract>, Response<TorsaTroSearchHealthProviderResponseDataContract>>(ref _client, _container, _client.ListFavorites, containerRequest, true);
            if (!_userContextSensitive.IsActive)
            {
                return null;
            }
            return serviceResponse.DataContract;
        }

        /// <summary>
        /// Parameterless, like the Publish methods, but it returns a typed list contract instead of
        /// the common base.
        /// </summary>
        public TorsaTroListPendingRxRequestResponseDataContract ListPendingRxRequest()
        {
            if (!_userContextSensitive.IsActive)
            {
                return null;
            }
            ServiceRepair<ITorsaTroService>.AutoRepair(ref _client, _container, false);
            #region Constracting request
            var containerRequest = new Request<EmptyDataContract>
                                       {
                                            DataContract = new EmptyDataContract(),
                                       };
            #endregion
            var serviceResponse = ServiceRepair<ITorsaTroService>.Execute<Request<EmptyDataContract>, Response<TorsaTroListPendingRxRequestResponseDataContract>>(ref _client, _container, _client.ListPendingRxRequest, containerRequest, true);
            if (!_userContextSensitive.IsActive)
            {
                return null;
            }
            return serviceResponse.DataContract;
        }

        /// <summary>
        /// Physician listing follows the single-contract pattern. The request contract is passed
        /// through without being read or changed.
        /// </summary>
        public TorsaTroListPhysiciansResponseDataContract ListPhysicians(TorsaTroListPhysiciansRequestDataContract request)
        {
            if (!_userContextSensitive.IsActive)
            {
                return null;
            }
            ServiceRepair<ITorsaTroService>.AutoRepair(ref _client, _container, false);
            #region Constracting request
            var containerRequest = new Request<TorsaTroListPhysiciansRequestDataContract>
                                       {
                                           DataContract = request,
                                       };
            #endregion
            var serviceResponse = ServiceRepair<ITorsaTroService>.Execute<Request<TorsaTroListPhysiciansRequestDataContract>, Response<TorsaTroListPhysiciansResponseDataContract>>(ref _client, _container, _client.ListPhysicians, containerRequest, true);
            if (!_userContextSensitive.IsActive)
            {
                return null;
            }
            return serviceResponse.DataContract;
        }

        /// <summary>
        /// Counts come back in their own response contract, and no totals are computed on this
        /// side.
        /// </summary>
        public TorsaTroListTransactionsCountResponseDataContract ListTransactionsCount(TorsaTroListTransactionsCountRequestDataContract request)
        {
            if (!_userContextSensitive.IsActive)
            {
                return null;
            }
            ServiceRepair<ITorsaTroService>.AutoRepair(ref _client, _container, false);
            #region Constracting request
            var containerRequest = new Request<TorsaTroListTransactionsCountRequestDataContract>
                                       {
                                           DataContract = request,
                                       };
            #endregion
            var serviceResponse = ServiceRepair<ITorsaTroService>.Execute<Request<TorsaTroListTransactionsCountRequestDataContract>, Response<TorsaTroListTransactionsCountResponseDataContract>>(ref _client, _container, _client.ListTransactionsCount, containerRequest, true);
            if (!_userContextSensitive.IsActive)
            {
                return null;
            }
            return serviceResponse.DataContract;
        }

        /// <summary>
        /// The four Publish methods take no input, each send a new EmptyDataContract, and each
        /// return TorsaTroResponseBase. They differ only in which proxy operation is passed to
        /// Execute.
        /// </summary>
        public TorsaTroResponseBase PublishPendingDocumentsNotification()
        {
            if (!_userContextSensitive.IsActive)
            {
                return null;
            }
            ServiceRepair<ITorsaTroService>.AutoRepair(ref _client, _container, false);
            #region Constracting request
            var containerRequest = new Request<EmptyDataContract>
                                       {
                                            DataContract = new EmptyDataContract(),
                                       };
            #endregion
            var serviceResponse = ServiceRepair<ITorsaTroService>.Execute<Request<EmptyDataContract>, Response<TorsaTroResponseBase>>(ref _client, _container, _client.PublishPendingDocumentsNotification, containerRequest, true);
            if (!_userContextSensitive.IsActive)
            {
                return null;
            }
            return serviceResponse.DataContract;
        }

        /// <summary>
        /// Same shape as PublishPendingDocumentsNotification, with PublishPendingErarsNotification
        /// as the target operation.
        /// </summary>
        public TorsaTroResponseBase PublishPendingErarsNotification()
        {
            if (!_userContextSensitive.IsActive)
            {
                return null;
            }
            ServiceRepair<ITorsaTroService>.AutoRepair(ref _client, _container, false);
            #region Constracting request
            var containerRequest = new Request<EmptyDataContract>
                                       {
                                            DataContract = new EmptyDataContract(),
                                       };
            #endregion
            var serviceResponse = ServiceRepair<ITorsaTroService>.Execute<Request<EmptyDataContract>, Response<TorsaTroResponseBase>>(ref _client, _container, _client.PublishPendingErarsNotification, containerRequest, true);
            if (!_userContextSensitive.IsActive)
            {
                return null;
            }
            return serviceResponse.DataContract;
        }

        /// <summary>
        /// Same shape as the other Publish methods. If the context turns inactive after the call,
        /// null is returned even though the notification request was already sent.
        /// </summary>
        public TorsaTroResponseBase PublishPendingPreAuthorizedRefillsNotification()
        {
            if (!_userContextSensitive.IsActive)
            {
                return null;
            }
            ServiceRepair<ITorsaTroService>.AutoRepair(ref _client, _container, false);
            #region Constracting request
            var containerRequest = new Request<EmptyDataContract>
                                       {
                                            DataContract = new EmptyDataContract(),
                                       };
            #endregion
            var serviceResponse = ServiceRepair<ITorsaTroService>.Execute<Request<EmptyDataContract>, Response<TorsaTroResponseBase>>(ref _client, _container, _client.PublishPendingPreAuthorizedRefillsNotification, containerRequest, true);
            if (!_userContextSensitive.IsActive)
            {
                return null;
            }
            return serviceResponse.DataContract;
        }

        /// <summary>
        /// The last of the four Publish methods. Like the others, it returns only
        /// TorsaTroResponseBase or null.
        /// </summary>
        public TorsaTroResponseBase PublishPendingRxRequestsNotification()
        {
            if (!_userContextSensitive.IsActive)
            {
                return null;
            }
            ServiceRepair<ITorsaTroService>.AutoRepair(ref _client, _container, false);
            #region Constracting request
            var containerRequest = new Request<EmptyDataContract>
                                       {
                                            DataContract = new EmptyDataContract(),
                                       };
            #endregion
            var serviceResponse = ServiceRepair<ITorsaTroService>.Execute<Request<EmptyDataContract>, Response<TorsaTroResponseBase>>(ref _client, _container, _client.PublishPendingRxRequestsNotification, containerRequest, true);
            if (!_userContextSensitive.IsActive)
            {
                return null;
            }
            return serviceResponse.DataContract;
        }

        /// <summary>
        /// Mirrors AddToFavorites, using the same request contract and response base with a
        /// different target operation.
        /// </summary>
        public TorsaTroResponseBase RemoveFromFavorites(TorsaTroFavoriteDataContract request)
        {
            if (!_userContextSensitive.IsActive)
            {
                return null;
            }
            ServiceRepair<ITorsaTroService>.AutoRepair(ref _client, _container, false);
            #region Constracting request
            var containerRequest = new Request<TorsaTroFavoriteDataContract>
                                       {
                                           DataContract = request,
                                       };
            #endregion
            var serviceResponse = ServiceRepair<ITorsaTroService>.Execute<Request<TorsaTroFavoriteDataContract>, Response<TorsaTroResponseBase>>(ref _client, _container, _client.RemoveFromFavorites, containerRequest, true);
            if (!_userContextSensitive.IsActive)
            {
                return null;
            }
            return serviceResponse.DataContract;
        }

        /// <summary>
        /// The search input and the favorites listing share the response contract, while the input
        /// TorsaTroSearchHealthProviderDataContract is used only here.
        /// </summary>
        public TorsaTroSearchHealthProviderResponseDataContract SearchHealthProvider(TorsaTroSearchHealthProviderDataContract request)
        {
            if (!_userContextSensitive.IsActive)
            {
                return null;
            }
            ServiceRepair<ITorsaTroService>.AutoRepair(ref _client, _container, false);
            #region Constracting request
            var containerRequest = new Request<TorsaTroSearchHealthProviderDataContract>
                                       {
                                           DataContract = request,
                                       };
            #endregion
            var serviceResponse = ServiceRepair<ITorsaTroService>.Execute<Request<TorsaTroSearchHealthProviderDataContract>, Response<TorsaTroSearchHealthProviderResponseDataContract>>(ref _client, _container, _client.SearchHealthProvider, containerRequest, true);
            if (!_userContextSensitive.IsActive)
            {
                return null;
            }
            return serviceResponse.DataContract;
        }

        /// <summary>
        /// Enrollment search. ValidatePatientEnrollment further down uses a separate request and
        /// response pair.
        /// </summary>
        public TorsaTroSearchPatientEnrollmentResponseDataContract SearchPatientEnrollment(TorsaTroSearchPatientEnrollmentRequestDataContract request)
        {
            if (!_userContextSensitive.IsActive)
            {
                return null;
            }
            ServiceRepair<ITorsaTroService>.AutoRepair(ref _client, _container, false);
            #region Constracting request
            var containerRequest = new Request<TorsaTroSearchPatientEnrollmentRequestDataContract>
                                       {
                                           DataContract = request,
                                       };
            #endregion
            var serviceResponse = ServiceRepair<ITorsaTroService>.Execute<Request<TorsaTroSearchPatientEnrollmentRequestDataContract>, Response<TorsaTroSearchPatientEnrollmentResponseDataContract>>(ref _client, _container, _client.SearchPatientEnrollment, containerRequest, true);
            if (!_userContextSensitive.IsActive)
            {
                return null;
            }
            return serviceResponse.DataContract;
        }

        /// <summary>
        /// Sends through TorsaTroSendErarRequestDataContract and returns only the common base, like
        /// CloseERar.
        /// </summary>
        public TorsaTroResponseBase SendERar(TorsaTroSendErarRequestDataContract request)
        {
            if (!_userContextSensitive.IsActive)
            {
                return null;
            }
            ServiceRepair<ITorsaTroService>.AutoRepair(ref _client, _container, false);
            #region Constracting request
            var containerRequest = new Request<TorsaTroSendErarRequestDataContract>
                                       {
                                           DataContract = request,
                                       };
            #endregion
            var serviceResponse = ServiceRepair<ITorsaTroService>.Execute<Request<TorsaTroSendErarRequestDataContract>, Response<TorsaTroResponseBase>>(ref _client, _container, _client.SendERar, containerRequest, true);
            if (!_userContextSensitive.IsActive)
            {
                return null;
            }
            return serviceResponse.DataContract;
        }

        /// <summary>
        /// The only method taking TorsaTroNewRequestCommonDataContract. Its result is the common
        /// TorsaTroResponseBase.
        /// </summary>
        public TorsaTroResponseBase SendReadyToPickup(TorsaTroNewRequestCommonDataContract request)
        {
            if (!_userContextSensitive.IsActive)
            {
                return null;
            }
            ServiceRepair<ITorsaTroService>.AutoRepair(ref _client, _container, false);
            #region Constracting request
            var containerRequest = new Request<TorsaTroNewRequestCommonDataContract>
                                       {
                                           DataContract = request,
                                       };
            #endregion
            var serviceResponse = ServiceRepair<ITorsaTroService>.Execute<Request<TorsaTroNewRequestCommonDataContract>, Response<TorsaTroResponseBase>>(ref _client, _container, _client.SendReadyToPickup, containerRequest, true);
            if (!_userContextSensitive.IsActive)
            {
                return null;
            }
            return serviceResponse.DataContract;
        }

        /// <summary>
        /// Returns a dedicated TorsaTroUpdateDocumentResponseDataContract rather than the common
        /// base, unlike the other write-style calls here.
        /// </summary>
        public TorsaTroUpdateDocumentResponseDataContract UpdateDocument(TorsaTroUpdateDocumentRequestDataContract request)
        {
            if (!_userContextSensitive.IsActive)
            {
                return null;
            }
            ServiceRepair<ITorsaTroService>.AutoRepair(ref _client, _container, false);
            #region Constracting request
            var containerRequest = new Request<TorsaTroUpdateDocumentRequestDataContract>
                                       {
                                           DataContract = request,
                                       };
            #endregion
            var serviceResponse = ServiceRepair<ITorsaTroService>.Execute<Request<TorsaTroUpdateDocumentRequestDataContract>, Response<TorsaTroUpdateDocumentResponseDataContract>>(ref _client, _container, _client.UpdateDocument, containerRequest, true);
            if (!_userContextSensitive.IsActive)
            {
                return null;
            }
            return serviceResponse.DataContract;
        }

        /// <summary>
        /// Validation result comes back as TorsaTroValidatePatientEnrollmentResponseDataContract.
        /// Under an inactive context, null is returned instead of a validation outcome.
        /// </summary>
        public TorsaTroValidatePatientEnrollmentResponseDataContract ValidatePatientEnrollment(TorsaTroValidatePatientEnrollmentRequestDataContract request)
        {
            if (!_userContextSensitive.IsActive)
            {
                return null;
            }
            ServiceRepair<ITorsaTroService>.AutoRepair(ref _client, _container, false);
            #region Constracting request
            var containerRequest = new Request<TorsaTroValidatePatientEnrollmentRequestDataContract>
                                       {
                                           DataContract = request,
                                       };
            #endregion
            var serviceResponse = ServiceRepair<ITorsaTroService>.Execute<Request<TorsaTroValidatePatientEnrollmentRequestDataContract>, Response<TorsaTroValidatePatientEnrollmentResponseDataContract>>(ref _client, _container, _client.ValidatePatientEnrollment, containerRequest, true);
            if (!_userContextSensitive.IsActive)
            {
                return null;
            }
            return serviceResponse.DataContract;
        }

        /// <summary>
        /// The last service method, following the same gate, repair, wrap, execute, gate, unwrap
        /// sequence as all the others.
        /// </summary>
        public TorsaTroValidateRenewalResponseDataContract ValidateRenewalRequest(TorsaTroValidateRenewalRequestDataContract request)
        {
            if (!_userContextSensitive.IsActive)
            {
                return null;
            }
            ServiceRepair<ITorsaTroService>.AutoRepair(ref _client, _container, false);
            #region Constracting request
            var containerRequest = new Request<TorsaTroValidateRenewalRequestDataContract>
                                       {
                                           DataContract = request,
                                       };
            #endregion
            var serviceResponse = ServiceRepair<ITorsaTroService>.Execute<Request<TorsaTroValidateRenewalRequestDataContract>, Response<TorsaTroValidateRenewalResponseDataContract>>(ref _client, _container, _client.ValidateRenewalRequest, containerRequest, true);
            if (!_userContextSensitive.IsActive)
            {
                return null;
            }
            return serviceResponse.DataContract;
        }

        #endregion
        #region Implementation of IEndPointAddress

        /// <summary>
        /// Holds no address of its own. Both accessors go straight to the current proxy through a
        /// cast to IEndPointAddress, and that cast throws InvalidCastException if the resolved
        /// proxy does not implement the interface.
        /// </summary>
        public System.ServiceModel.EndpointAddress EndPointAddress
        {
            get
            {
                // Reads from whichever instance _client holds now. After ResetUserContext or a
                // repair has swapped the proxy, this reflects the new instance.
                return ((IEndPointAddress)_client).EndPointAddress;
            }
            // A value set here stays with the proxy instance that received it. Nothing here stores
            // it for reuse when a later InitializeClient resolves a replacement.
            set
            {
                ((IEndPointAddress)_client).EndPointAddress = value;
            }
        }

        #endregion
        #region Implementation of ISimpleClientUpdatableUserContext

        /// <summary>
        /// Resets user context
        /// </summary>
        public void ResetUserContext()
        {
            // Acts only on a proxy in the Opened state. A proxy that is Created, Opening, Faulted
            // or already Closed is left as it is, and no new proxy is resolved, so this method can
            // be called at any time without effect on an unopened client.
            if ((_client != null) && (((System.ServiceModel.ICommunicationObject)_client).State == System.ServiceModel.CommunicationState.Opened))
            {
                ((System.ServiceModel.ICommunicationObject)_client).Close();
                // Resolving after Close gives later calls a new proxy. If Close throws, this line
                // is not reached and _client keeps the instance that Close was called on.
                InitializeClient();
            }
        }

        #endregion

        #endregion

        #endregion
        #region Private methods

        #region Methods

        /// <summary>
        /// The only place this class itself obtains a proxy from the container. The constructor and
        /// ResetUserContext both call it, while AutoRepair and Execute may replace _client through
        /// their ref parameters.
        /// </summary>
        private void InitializeClient()
        {
            _client = _container.Resolve<ITorsaTroService>();
        }


        #endregion

        #endregion

        #region Instance members And Properties

        /// <summary>
        /// Kept for the life of the instance. It is used to resolve proxies and is passed to every
        /// ServiceRepair call.
        /// </summary>
        private readonly IUnityContainer _container;
        /// <summary>
        /// Not readonly because AutoRepair, Execute and ResetUserContext can all replace it. Every
        /// member reads it fresh rather than caching the proxy.
        /// </summary>
        private ITorsaTroService _client;
        /// <summary>
        /// Resolved once in the constructor. Its IsActive value is read before and after every
        /// service call.
        /// </summary>
        private readonly Common.Context.IUserContextSensitive _userContextSensitive;

        #endregion
    }
}
