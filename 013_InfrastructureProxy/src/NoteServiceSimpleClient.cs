/*
 * Wraps a note service proxy resolved from a Unity container and exposes each remote operation as
 * a plain method. Every operation runs the same steps. It first returns early if the user context
 * is inactive. It then lets ServiceRepair repair the channel, wraps the argument in a Request, and
 * executes the call through ServiceRepair. Finally it checks the user context again before
 * unwrapping the response's DataContract. The _client field is shared by all operations and is
 * passed by ref, so ServiceRepair and ResetUserContext can swap it between calls.
 */
#region

using System;
using System.ServiceModel;
using Infrastructure.Common.Context;
using Infrastructure.Common.Service;
using Infrastructure.DataContract;
using Infrastructure.DataContract.Common;
using Infrastructure.DataContract.Message;
using Infrastructure.DataContract.Search;
using Infrastructure.Interface;
using Unity;
using Pharmacy.DataContract.Message.Note;
using Pharmacy.DataContract.Note;

#endregion

namespace Infrastructure.Proxy
{
    /// <summary>
    /// Implements the client interface plus endpoint forwarding and user-context reset, all of
    /// which act on the single _client instance.
    /// </summary>
    public class NoteServiceSimpleClient : INoteServiceSimpleClient, IEndPointAddress, ISimpleClientUpdatableUserContext
    {
        /// <summary>
        /// Not readonly because ServiceRepair receives it by ref and ResetUserContext reassigns it,
        /// so always read it fresh rather than caching it in a local.
        /// </summary>
        private INoteService _client;
        private readonly IUnityContainer _container;
        /// <summary>
        /// Resolved once in the constructor; its IsActive flag gates every operation both before
        /// and after the remote call.
        /// </summary>
        private readonly IUserContextSensitive _userContextSensitive;
        public NoteServiceSimpleClient(IUnityContainer container)
        {
            _container = container;
            _userContextSensitive = _container.Resolve<IUserContextSensitive>();
            // Fields start as null, so inside the constructor this check always passes and a
            // client is always resolved.
            if (_client == null)
            {
                InitializeClient();
            }
        }

        /// <summary>
        /// Also called by ResetUserContext, so any change here affects both first creation and
        /// re-creation after a reset.
        /// </summary>
        private void InitializeClient()
        {
            _client = _container.Resolve<INoteService>();
        }

        #region IEndPointAddress Members

        /// <summary>
        /// Forwards to whichever _client is current by casting it; the cast throws
        /// InvalidCastException if the resolved INoteService does not implement IEndPointAddress.
        /// </summary>
        public EndpointAddress EndPointAddress
        {
            get => ((IEndPointAddress)_client).EndPointAddress;
            set => ((IEndPointAddress)_client).EndPointAddress = value;
        }

        #endregion
        public Guid Create(NoteDataContract request)
        {
            // An inactive context returns Guid.Empty without contacting the service, so callers
            // cannot tell this apart from a service that returned an empty id.
            if (!_userContextSensitive.IsActive) return Guid.Empty;
            // Runs before every Execute in this class, always with false as its last argument.
            ServiceRepair<INoteService>.AutoRepair(ref _client, _container, false);
            // The final Execute argument is true for every operation whose response is read and
            // false for Delete and Update, which discard theirs.
            var result = ServiceRepair<INoteService>.Execute<Request<NoteDataContract>, Response<DataContractBase>>(ref _client, _container, _client.Create, new Request<NoteDataContract>{DataContract = request}, true);
            // If the context became inactive while the call was in flight, the result is dropped
            // and Guid.Empty is returned even though the service may already have created the
            // note.
            if (!_userContextSensitive.IsActive) return Guid.Empty;
            return result.DataContract.UniqueId;
        }

        /// <summary>
        /// Returns nothing, so an inactive context makes this a silent no-op. The id is wrapped in
        /// a DataContractBase that has only UniqueId set.
        /// </summary>
        public void Delete(Guid uniqueId)
        {
            if (!_userContextSensitive.IsActive) return;
            ServiceRepair<INoteService>.AutoRepair(ref _client, _container, false);
            ServiceRepair<INoteService>.Execute<Request<DataContractBase>, Response<EmptyDataContract>>(ref _client, _container, _client.Delete, new Request<DataContractBase>{DataContract = new DataContractBase{UniqueId = uniqueId}}, false);
        }

        /// <summary>
        /// Returns the UniqueId carried back in the response rather than echoing the id that was
        /// passed in.
        /// </summary>
        public Guid DeleteNoteDetail(Guid uniqueId)
        {
            if (!_userContextSensitive.IsActive) return Guid.Empty;
            ServiceRepair<INoteService>.AutoRepair(ref _client, _container, false);
            var result = ServiceRepair<INoteService>.Execute<Request<DataContractBase>, Response<DataContractBase>>(ref _client, _container, _client.DeleteNoteDetail, new Request<DataContractBase>{DataContract = new DataContractBase{UniqueId = uniqueId}}, true);
            if (!_userContextSensitive.IsActive) return Guid.Empty;
            return result.DataContract.UniqueId;
        }

        /// <summary>
        /// Returns null when the context is inactive before or after the call, the same value a
        /// caller would see for a missing note.
        /// </summary>
        public NoteDataContract Read(Guid uniqueId)
        {
            if (!_userContextSensitive.IsActive) return null;
            ServiceRepair<INoteService>.AutoRepair(ref _client, _container, false);
            var result = ServiceRepair<INoteService>.Execute<Request<DataContractBase>, Response<NoteDataContract>>(ref _client, _container, _client.Read, new Request<DataContractBase>{DataContract = new DataContractBase{UniqueId = uniqueId}}, true);
            if (!_userContextSensitive.IsActive) return null;
            return result.DataContract;
        }

        /// <summary>
        /// Passes the caller's request object through unchanged inside the Request wrapper; null
        /// means the context was inactive.
        /// </summary>
        public NoteDataContract[] ReadAll(NotePerModuleRequest request)
        {
            if (!_userContextSensitive.IsActive) return null;
            ServiceRepair<INoteService>.AutoRepair(ref _client, _container, false);
            var result = ServiceRepair<INoteService>.Execute<Request<NotePerModuleRequest>, Response<NoteDataContract[]>>(ref _client, _container, _client.ReadAll, new Request<NotePerModuleRequest>{DataContract = request}, true);
            if (!_userContextSensitive.IsActive) return null;
            return result.DataContract;
        }

        /// <summary>
        /// Same shape as ReadAll but invokes the service's multiple-source operation.
        /// </summary>
        public NoteDataContract[] ReadAllMultipleSources(NotePerModuleRequest request)
        {
            if (!_userContextSensitive.IsActive) return null;
            ServiceRepair<INoteService>.AutoRepair(ref _client, _container, false);
            var result = ServiceRepair<INoteService>.Execute<Request<NotePerModuleRequest>, Response<NoteDataContract[]>>(ref _client, _container, _client.ReadAllMultipleSources, new Request<NotePerModuleRequest>{DataContract = request}, true);
            if (!_userContextSensitive.IsActive) return null;
            return result.DataContract;
        }

        /// <summary>
        /// Takes no argument, yet still sends a Request holding a new EmptyDataContract because
        /// every call goes through the Request wrapper.
        /// </summary>
        public SubjectDataContract[] ReadAllSubjects()
        {
            if (!_userContextSensitive.IsActive) return null;
            ServiceRepair<INoteService>.AutoRepair(ref _client, _container, false);
            var result = ServiceRepair<INoteService>.Execute<Request<EmptyDataContract>, Response<SubjectDataContract[]>>(ref _client, _container, _client.ReadAllSubjects, new Request<EmptyDataContract>{DataContract = new EmptyDataContract()}, true);
            if (!_userContextSensitive.IsActive) return null;
            return result.DataContract;
        }

        /// <summary>
        /// Sends the same NotePerModuleRequest type as ReadAll but returns subjects instead of
        /// notes.
        /// </summary>
        public SubjectDataContract[] ReadAllSubjectsForMultipleSources(NotePerModuleRequest request)
        {
            if (!_userContextSensitive.IsActive) return null;
            ServiceRepair<INoteService>.AutoRepair(ref _client, _container, false);
            var result = ServiceRepair<INoteService>.Execute<Request<NotePerModuleRequest>, Response<SubjectDataContract[]>>(ref _client, _container, _client.ReadAllSubjectsForMultipleSources, new Request<NotePerModuleRequest>{DataContract = request}, true);
            if (!_userContextSensitive.IsActive) return null;
            return result.DataContract;
        }

        /// <summary>
        /// Differs from ReadAllSubjectsForMultipleSources only in which service operation is
        /// invoked.
        /// </summary>
        public SubjectDataContract[] ReadAllSubjectsForSource(NotePerModuleRequest request)
        {
            if (!_userContextSensitive.IsActive) return null;
            ServiceRepair<INoteService>.AutoRepair(ref _client, _container, false);
            var result = ServiceRepair<INoteService>.Execute<Request<NotePerModuleRequest>, Response<SubjectDataContract[]>>(ref _client, _container, _client.ReadAllSubjectsForSource, new Request<NotePerModuleRequest>{DataContract = request}, true);
            if (!_userContextSensitive.IsActive) return null;
            return result.DataContract;
        }

        /// <summary>
        /// Unlike the other id-based calls, this one sends the raw Guid as Request&lt;Guid&gt;
        /// instead of wrapping it in a DataContractBase.
        /// </summary>
        public NoteDataContract ReadByNoteDetailUniqueId(Guid request)
        {
            if (!_userContextSensitive.IsActive) return null;
            ServiceRepair<INoteService>.AutoRepair(ref _client, _container, false);
            var result = ServiceRepair<INoteService>.Execute<Request<Guid>, Response<NoteDataContract>>(ref _client, _container, _client.ReadByNoteDetailUniqueId, new Request<Guid>{DataContract = request}, true);
            if (!_userContextSensitive.IsActive) return null;
            return result.DataContract;
        }

        /// <summary>
        /// Reads a single detail by id; ReadNoteDetailData below returns an array for one id.
        /// </summary>
        public NoteDetailDataContract ReadNoteDetail(Guid uniqueId)
        {
            if (!_userContextSensitive.IsActive) return null;
            ServiceRepair<INoteService>.AutoRepair(ref _client, _container, false);
            var result = ServiceRepair<INoteService>.Execute<Request<DataContractBase>, Response<NoteDetailDataContract>>(ref _client, _container, _client.ReadNoteDetail, new Request<DataContractBase>{DataContract = new DataContractBase{UniqueId = uniqueId}}, true);
            if (!_userContextSensitive.IsActive) return null;
            return result.DataContract;
        }

        public NoteDetailDataContract[] ReadNoteDetailData(Guid uniqueId)
        {
            if (!_userContextSensitive.IsActive) return null;
            ServiceRepair<INoteService>.AutoRepair(ref _client, _container, false);
            var result = ServiceRepair<INoteService>.Execute<Request<DataContractBase>, Response<NoteDetailDataContract[]>>(ref _client, _container, _client.ReadNoteDetailData, new Request<DataContractBase>{DataContract = new DataContractBase{UniqueId = uniqueId}}, true);
            if (!_userContextSensitive.IsActive) return null;
            return result.DataContract;
        }

        /// <summary>
        /// Returns the aggregate search result as the service produced it, with no paging or
        /// filtering added here.
        /// </summary>
        public AggregateSearchResultDataContract<SubjectDataContract> SearchSubject(SubjectSearchParametersDataContract request)
        {
            if (!_userContextSensitive.IsActive) return null;
            ServiceRepair<INoteService>.AutoRepair(ref _client, _container, false);
            var result = ServiceRepair<INoteService>.Execute<Request<SubjectSearchParametersDataContract>, Response<AggregateSearchResultDataContract<SubjectDataContract>>>(ref _client, _container, _client.SearchSubject, new Request<SubjectSearchParametersDataContract>{DataContract = request}, true);
            if (!_userContextSensitive.IsActive) return null;
            return result.DataContract;
        }

        /// <summary>
        /// Like Delete, this discards the response and does nothing when the context is inactive.
        /// </summary>
        public void Update(NoteDataContract request)
        {
            if (!_userContextSensitive.IsActive) return;
            ServiceRepair<INoteService>.AutoRepair(ref _client, _container, false);
            ServiceRepair<INoteService>.Execute<Request<NoteDataContract>, Response<EmptyDataContract>>(ref _client, _container, _client.Update, new Request<NoteDataContract>{DataContract = request}, false);
        }

        /// <summary>
        /// Returns the UniqueId from the service's response, or Guid.Empty if the context is
        /// inactive either before or after the call.
        /// </summary>
        public Guid UpdateNoteDetail(NoteDataContract request)
        {
            if (!_userContextSensitive.IsActive) return Guid.Empty;
            ServiceRepair<INoteService>.AutoRepair(ref _client, _container, false);
            var result = ServiceRepair<INoteService>.Execute<Request<NoteDataContract>, Response<DataContractBase>>(ref _client, _container, _client.UpdateNoteDetail, new Request<NoteDataContract>{DataContract = request}, true);
            if (!_userContextSensitive.IsActive) return Guid.Empty;
            return result.DataContract.UniqueId;
        }

        /// <summary>
        /// Acts only when the channel is Opened; in any other state, such as Created or Faulted,
        /// _client is left as it is. Both casts throw if the resolved client does not implement
        /// ICommunicationObject.
        /// </summary>
        public void ResetUserContext()
        {
            if (_client != null && ((ICommunicationObject)_client).State == CommunicationState.Opened)
            {
                ((ICommunicationObject)_client).Close();
                // Resolves the client again from the container after closing the old one, so later
                // calls do not go through a closed channel.
                InitializeClient();
            }
        }
    }
}
