/*
 * Exposes six training-lesson operations over the channel inherited from CredentialChannel. Each
 * method passes the inherited Channel's matching operation and the caller's request to the
 * inherited Execute, and returns that response unchanged. Credentials and the handling of failed
 * calls therefore come from the base class rather than from this one. EndPointAddress reads or
 * writes the inherited Endpoint's address.
 */
using System;
using System.ServiceModel;
using Infrastructure.DataContract;
using Infrastructure.DataContract.CDM;
using Infrastructure.DataContract.Common;
using Infrastructure.DataContract.Message;
using Infrastructure.Common.Interfaces;
using Infrastructure.Common.Service;
using Infrastructure.Interface;

namespace Infrastructure.Proxy
{
    internal class TrainingLessonsServiceClient : CredentialChannel<ITrainingLessonsServiceClientChannel>, IEndPointAddress, ITrainingLessonsService, IRequestResponseService
    {
        public TrainingLessonsServiceClient(Func<IServiceCallManager> serviceCallManagerFactory, IServiceCredentialProvider serviceCredential)
            : base(serviceCallManagerFactory, serviceCredential)
        {
        }

        public EndpointAddress EndPointAddress { get { return Endpoint.Address; } set { Endpoint.Address = value; } }

        /// <summary>
        /// Create, delete and update all send a TrainingLessonsDataContract and get back only a
        /// Response&lt;DataContractBase&gt;, with no lesson data returned.
        /// </summary>
        public Response<DataContractBase> CreateLesson(Request<TrainingLessonsDataContract> request)
        {
            return Execute<Request<TrainingLessonsDataContract>, Response<DataContractBase>>(Channel.CreateLesson, request);
        }

        public Response<DataContractBase> DeleteLesson(Request<TrainingLessonsDataContract> request)
        {
            return Execute<Request<TrainingLessonsDataContract>, Response<DataContractBase>>(Channel.DeleteLesson, request);
        }

        /// <summary>
        /// Both read-all calls take only an EmptyDataContract request and return arrays of
        /// TenantDataContract.
        /// </summary>
        public Response<TenantDataContract[]> ReadAllLessons(Request<EmptyDataContract> request)
        {
            return Execute<Request<EmptyDataContract>, Response<TenantDataContract[]>>(Channel.ReadAllLessons, request);
        }

        public Response<TenantDataContract[]> ReadAllPharmacyLabs(Request<EmptyDataContract> request)
        {
            return Execute<Request<EmptyDataContract>, Response<TenantDataContract[]>>(Channel.ReadAllPharmacyLabs, request);
        }

        /// <summary>
        /// Unlike the other reads, this one takes a TrainingLessonsDataContract rather than an
        /// empty request and returns WorkStationDataContract items.
        /// </summary>
        public Response<WorkStationDataContract[]> ReadListOfWorkstations(Request<TrainingLessonsDataContract> request)
        {
            return Execute<Request<TrainingLessonsDataContract>, Response<WorkStationDataContract[]>>(Channel.ReadListOfWorkstations, request);
        }

        public Response<DataContractBase> UpdateLesson(Request<TrainingLessonsDataContract> request)
        {
            return Execute<Request<TrainingLessonsDataContract>, Response<DataContractBase>>(Channel.UpdateLesson, request);
        }
    }
}
