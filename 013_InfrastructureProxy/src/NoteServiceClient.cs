/*
 * Exposes the note service contract over a credentialed channel, with one method per operation on
 * notes, note details and subjects. Each method passes the matching Channel operation and the
 * caller's request to the inherited Execute, and returns its response as is. This class adds no
 * checks or conversions of its own. The endpoint address is read from and written to the base
 * class's Endpoint.
 */
using System;
using Infrastructure.Common.Interfaces;
using Infrastructure.Common.Service;
using Infrastructure.DataContract;
using Infrastructure.Interface;
using Infrastructure.DataContract.Common;
using Infrastructure.DataContract.Message;
using Infrastructure.DataContract.Search;
using Pharmacy.DataContract.Note;
using Pharmacy.DataContract.Message.Note;

namespace Infrastructure.Proxy
{
    /// <summary>
    /// Interface.INoteService resolves through the enclosing Infrastructure namespace to
    /// Infrastructure.Interface.INoteService. The class is internal, so other assemblies use it
    /// only through its interfaces.
    /// </summary>
    internal class NoteServiceClient : CredentialChannel<INoteServiceClientChannel>, IEndPointAddress, Interface.INoteService, IRequestResponseService
    {
        /// <summary>
        /// Both dependencies go straight to CredentialChannel; the constructor stores nothing
        /// itself.
        /// </summary>
        public NoteServiceClient(Func<IServiceCallManager> serviceCallManagerFactory,
            IServiceCredentialProvider serviceCredential)
            : base(serviceCallManagerFactory, serviceCredential)
        {
        }

        /// <summary>
        /// No address is kept here; getting and setting both go to the base channel's Endpoint.
        /// </summary>
        public System.ServiceModel.EndpointAddress EndPointAddress
        {
            get { return Endpoint.Address; }
            set { Endpoint.Address = value; }
        }

        #region Implementation of INoteService

        public Response<DataContractBase> Create(Request<NoteDataContract> request)
        {
            return Execute<Request<NoteDataContract>, Response<DataContractBase>>(Channel.Create, request);
        }

        /// <summary>
        /// Delete answers with an empty contract, whereas DeleteNoteDetail below returns a
        /// DataContractBase.
        /// </summary>
        public Response<EmptyDataContract> Delete(Request<DataContractBase> request)
        {
            return Execute<Request<DataContractBase>, Response<EmptyDataContract>>(Channel.Delete, request);
        }

        public Response<DataContractBase> DeleteNoteDetail(Request<DataContractBase> request)
        {
            return Execute<Request<DataContractBase>, Response<DataContractBase>>(Channel.DeleteNoteDetail, request);
        }

        public Response<NoteDataContract> Read(Request<DataContractBase> request)
        {
            return Execute<Request<DataContractBase>, Response<NoteDataContract>>(Channel.Read, request);
        }

        public Response<NoteDataContract[]> ReadAll(Request<NotePerModuleRequest> request)
        {
            return Execute<Request<NotePerModuleRequest>, Response<NoteDataContract[]>>(Channel.ReadAll, request);
        }

        /// <summary>
        /// Takes the same NotePerModuleRequest as ReadAll and ReadAllSubjectsForSource; only the
        /// Channel operation called and the response type differ among them.
        /// </summary>
        public Response<NoteDataContract[]> ReadAllMultipleSources(Request<NotePerModuleRequest> request)
        {
            return Execute<Request<NotePerModuleRequest>, Response<NoteDataContract[]>>(
                Channel.ReadAllMultipleSources, request);
        }

        /// <summary>
        /// The only operation here whose request wraps an empty contract, so callers send nothing
        /// but the envelope.
        /// </summary>
        public Response<SubjectDataContract[]> ReadAllSubjects(Request<EmptyDataContract> request)
        {
            return Execute<Request<EmptyDataContract>, Response<SubjectDataContract[]>>(Channel.ReadAllSubjects, request);
        }

        public Response<SubjectDataContract[]> ReadAllSubjectsForMultipleSources(Request<NotePerModuleRequest> request)
        {
            return Execute<Request<NotePerModuleRequest>, Response<SubjectDataContract[]>>(
                Channel.ReadAllSubjectsForMultipleSources, request);
        }

        public Response<SubjectDataContract[]> ReadAllSubjectsForSource(Request<NotePerModuleRequest> request)
        {
            return Execute<Request<NotePerModuleRequest>, Response<SubjectDataContract[]>>(
                Channel.ReadAllSubjectsForSource, request);
        }

        /// <summary>
        /// Takes a bare Guid as its contract, unlike Read and ReadNoteDetail, which wrap the id in
        /// a DataContractBase.
        /// </summary>
        public Response<NoteDataContract> ReadByNoteDetailUniqueId(Request<Guid> request)
        {
            return Execute<Request<Guid>, Response<NoteDataContract>>(Channel.ReadByNoteDetailUniqueId, request);
        }

        public Response<NoteDetailDataContract> ReadNoteDetail(Request<DataContractBase> request)
        {
            return Execute<Request<DataContractBase>, Response<NoteDetailDataContract>>(Channel.ReadNoteDetail, request);
        }

        public Response<NoteDetailDataContract[]> ReadNoteDetailData(Request<DataContractBase> request)
        {
            return Execute<Request<DataContractBase>, Response<NoteDetailDataContract[]>>(Channel.ReadNoteDetailData, request);
        }

        /// <summary>
        /// The response wraps the matching subjects in an AggregateSearchResultDataContract rather
        /// than a plain array.
        /// </summary>
        public Response<AggregateSearchResultDataContract<SubjectDataContract>> SearchSubject(
            Request<SubjectSearchParametersDataContract> request)
        {
            return Execute<Request<SubjectSearchParametersDataContract>, Response<AggregateSearchResultDataContract<SubjectDataContract>>>(
                Channel.SearchSubject,
                request);
        }

        /// <summary>
        /// Update and UpdateNoteDetail send the same request type; they differ in the Channel
        /// operation and in the response, which is empty here and a DataContractBase for
        /// UpdateNoteDetail.
        /// </summary>
        public Response<EmptyDataContract> Update(Request<NoteDataContract> request)
        {
            return Execute<Request<NoteDataContract>, Response<EmptyDataContract>>(Channel.Update, request);
        }

        public Response<DataContractBase> UpdateNoteDetail(Request<NoteDataContract> request)
        {
            return Execute<Request<NoteDataContract>, Response<DataContractBase>>(Channel.UpdateNoteDetail, request);
        }

        #endregion
    }
}
