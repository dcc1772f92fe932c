/*
 * Wraps the training-lessons service for callers, resolving it from a Unity container and guarding
 * each operation with the user context. Each operation returns a default value early when the
 * context is inactive. It then hands the held client by reference to ServiceRepair.AutoRepair and
 * ServiceRepair.Execute, and checks the context again before unwrapping the response.
 * ResetUserContext swaps in a newly resolved client when the current one is open, and
 * EndPointAddress reads or writes the address on whichever client is held.
 */
using System;
using Infrastructure.Common.Interfaces;
using Infrastructure.DataContract.Message;
using Infrastructure.Interface;
using Unity;
using Infrastructure.Common.Context;
using Infrastructure.DataContract.Common;
using Infrastructure.DataContract.CDM;
using Infrastructure.DataContract;

namespace Infrastructure.Proxy
{
    public class TrainingLessonsServiceSimpleClient : ITrainingLessonsServiceSimpleClient, IEndPointAddress, ISimpleClientUpdatableUserContext
    {
        /// <summary>
        /// Not readonly, because the ServiceRepair helpers receive it by ref and ResetUserContext
        /// replaces it.
        /// </summary>
        private ITrainingLessonsService _client;
        private readonly IUnityContainer _container;
        private readonly IUserContextSensitive _userContextSensitive;

        public TrainingLessonsServiceSimpleClient(IUnityContainer container)
        {
            _container = container;
            // The user context is resolved once here, while the client can be resolved again later
            // through InitializeClient.
            _userContextSensitive = _container.Resolve<IUserContextSensitive>();

            if (_client == null)
                InitializeClient();
        }

        private void InitializeClient()
        {
            _client = _container.Resolve<ITrainingLessonsService>();
        }

        public System.ServiceModel.EndpointAddress EndPointAddress
        {
            // Both accessors cast the held client, so a resolved service that does not implement
            // IEndPointAddress makes them throw InvalidCastException.
            get { return ((IEndPointAddress)_client).EndPointAddress; }
            set { ((IEndPointAddress)_client).EndPointAddress = value; }
        }

        public Guid CreateLesson(TrainingLessonsDataContract request)
        {
            if (!_userContextSensitive.IsActive) return default(Guid);
            ServiceRepair<ITrainingLessonsService>.AutoRepair(ref _client, _container, false);
            // _client.CreateLesson is read after AutoRepair, so the delegate is bound to whichever
            // client instance is held at that point. Every call in this class passes true as the
            // last argument.
            var result = ServiceRepair<ITrainingLessonsService>.Execute<Request<TrainingLessonsDataContract>, Response<DataContractBase>>(ref _client, _container, _client.CreateLesson, new Request<TrainingLessonsDataContract>() { DataContract = request }, true);
            // The context is checked again after the round trip, so a result that arrives after
            // the context became inactive is dropped and a default Guid is returned instead.
            if (!_userContextSensitive.IsActive) return default(Guid);
            // The response carries a DataContractBase, and only its UniqueId reaches the caller.
            // DeleteLesson and UpdateLesson unwrap the response the same way.
            return result.DataContract.UniqueId;
        }

        public Guid DeleteLesson(TrainingLessonsDataContract request)
        {
            if (!_userContextSensitive.IsActive) return default(Guid);
            ServiceRepair<ITrainingLessonsService>.AutoRepair(ref _client, _container, false);
            var result = ServiceRepair<ITrainingLessonsService>.Execute<Request<TrainingLessonsDataContract>, Response<DataContractBase>>(ref _client, _container, _client.DeleteLesson, new Request<TrainingLessonsDataContract>() { DataContract = request }, true);
            if (!_userContextSensitive.IsActive) return default(Guid);
            return result.DataContract.UniqueId;
        }

        public TenantDataContract[] ReadAllLessons()
        {
            // The array-returning reads give null, not an empty array, when the context is
            // inactive, so callers must handle null.
            if (!_userContextSensitive.IsActive) return null;
            ServiceRepair<ITrainingLessonsService>.AutoRepair(ref _client, _container, false);
            var result = ServiceRepair<ITrainingLessonsService>.Execute<Request<EmptyDataContract>, Response<TenantDataContract[]>>(ref _client, _container, _client.ReadAllLessons, new Request<EmptyDataContract>() { DataContract = new EmptyDataContract() }, true);
            if (!_userContextSensitive.IsActive) return null;
            return result.DataContract;
        }

        public TenantDataContract[] ReadAllPharmacyLabs()
        {
            if (!_userContextSensitive.IsActive) return null;
            ServiceRepair<ITrainingLessonsService>.AutoRepair(ref _client, _container, false);
            var result = ServiceRepair<ITrainingLessonsService>.Execute<Request<EmptyDataContract>, Response<TenantDataContract[]>>(ref _client, _container, _client.ReadAllPharmacyLabs, new Request<EmptyDataContract>() { DataContract = new EmptyDataContract() }, true);
            if (!_userContextSensitive.IsActive) return null;
            return result.DataContract;
        }

        public WorkStationDataContract[] ReadListOfWorkstations(TrainingLessonsDataContract request)
        {
            if (!_userContextSensitive.IsActive) return null;
            ServiceRepair<ITrainingLessonsService>.AutoRepair(ref _client, _container, false);
            var result = ServiceRepair<ITrainingLessonsService>.Execute<Request<TrainingLessonsDataContract>, Response<WorkStationDataContract[]>>(ref _client, _container, _client.ReadListOfWorkstations, new Request<TrainingLessonsDataContract>() { DataContract = request }, true);
            if (!_userContextSensitive.IsActive) return null;
            return result.DataContract;
        }

        public Guid UpdateLesson(TrainingLessonsDataContract request)
        {
            if (!_userContextSensitive.IsActive) return default(Guid);
            ServiceRepair<ITrainingLessonsService>.AutoRepair(ref _client, _container, false);
            var result = ServiceRepair<ITrainingLessonsService>.Execute<Request<TrainingLessonsDataContract>, Response<DataContractBase>>(ref _client, _container, _client.UpdateLesson, new Request<TrainingLessonsDataContract>() { DataContract = request }, true);
            if (!_userContextSensitive.IsActive) return default(Guid);
            return result.DataContract.UniqueId;
        }

        public void ResetUserContext()
        {
            if (_client == null) return;
            // Only an opened client is closed and replaced. A client in any other state, such as
            // faulted, is kept as it is.
            if (((System.ServiceModel.ICommunicationObject)_client).State == System.ServiceModel.CommunicationState.Opened)
            {
                ((System.ServiceModel.ICommunicationObject)_client).Close();
                InitializeClient();
            }
        }
    }
}
