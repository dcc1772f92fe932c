using System;
using System.ServiceModel;
using Infrastructure.DataContract;
using Infrastructure.DataContract.Common;
using Infrastructure.DataContract.Error;
using Infrastructure.DataContract.Message;
using Infrastructure.DataContract.Search;
using Pharmacy.DataContract.Message.Note;

namespace Infrastructure.Interface
{
    /// <summary>
    /// Note Service
    /// </summary>
    [ServiceContract]
    [BindingAttribute(BindingAttribute.BindingType.CyvivexServiceBindingExtremeFields)]
    public interface INoteService : IRequestResponseService
    {
        /// <summary>
        /// Create Note
        /// </summary>
        /// <param name="note">Note Object to create</param>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<DataContractBase> Create(Request<Pharmacy.DataContract.Note.NoteDataContract> note);

        /// <summary>
        /// Update Note
        /// </summary>
        /// <param name="note">Object to update</param>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<EmptyDataContract> Update(Request<Pharmacy.DataContract.Note.NoteDataContract> note);

        /// <summary>
        /// Delete Note
        /// </summary>
        /// <param name="request">Object to delete</param>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<EmptyDataContract> Delete(Request<DataContractBase> request);

        /// <summary>
        /// Read Note
        /// </summary>
        /// <param name="request">Note Object to read</param>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<Pharmacy.DataContract.Note.NoteDataContract> Read(Request<DataContractBase> request);

        /// <summary>
        /// Read All Subjects
        /// </summary>
        /// <param name="request">Empty Request Object</param>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<Pharmacy.DataContract.Note.SubjectDataContract[]> ReadAllSubjects(Request<EmptyDataContract> request);

        /// <summary>
        /// Read All Note
        /// </summary>
        /// <param name="request">Note Key Object to read</param>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<Pharmacy.DataContract.Note.NoteDataContract[]> ReadAll(Request<NotePerModuleRequest> request);

        /// <summary>
        /// Read All Note for multipe sources
        /// </summary>
        /// <param name="request">Note Key Object to read</param>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<Pharmacy.DataContract.Note.NoteDataContract[]> ReadAllMultipleSources(Request<NotePerModuleRequest> request);

        /// <summary>
        /// Read Note detail for one note
        /// </summary>
        /// <param name="request">DataContractBase Key Object to read</param>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<Pharmacy.DataContract.Note.NoteDetailDataContract> ReadNoteDetail(Request<DataContractBase> request);

        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<Pharmacy.DataContract.Note.NoteDataContract> ReadByNoteDetailUniqueId(Request<Guid> request);

        /// <summary>
        /// Read Note detail for sended notes
        /// </summary>
        /// <param name="request">IdList Key Object to read</param>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<Pharmacy.DataContract.Note.NoteDetailDataContract[]> ReadNoteDetailData(Request<DataContractBase> request);

        /// <summary>
        /// UpdateNoteDetail
        /// </summary>
        /// <param name="request">NoteDataContract Object to update</param>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<DataContractBase> UpdateNoteDetail(Request<Pharmacy.DataContract.Note.NoteDataContract> request);

        /// <summary>
        /// DeleteNoteDetail
        /// </summary>
        /// <param name="request">NoteDataContract Object to delete</param>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<DataContractBase> DeleteNoteDetail(Request<DataContractBase> request);

        /// <summary>
        /// SearchSubject
        /// </summary>
        /// <param name="subjectSearchParameters">Container for SearchSubject parameters</param>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<AggregateSearchResultDataContract<Pharmacy.DataContract.Note.SubjectDataContract>> SearchSubject(Request<Pharmacy.DataContract.Note.SubjectSearchParametersDataContract> subjectSearchParameters);

        /// <summary>
        /// Read All Subject for module and site
        /// </summary>
        /// <param name="request">Note Key Object to read</param>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<Pharmacy.DataContract.Note.SubjectDataContract[]> ReadAllSubjectsForSource(Request<NotePerModuleRequest> request);

        /// <summary>
        /// Read All Subject for multiple module and site
        /// </summary>
        /// <param name="request">Note Key Object to read</param>
        [OperationContract]
        [FaultContract(typeof(ValidationJalsavanError))]
        Response<Pharmacy.DataContract.Note.SubjectDataContract[]> ReadAllSubjectsForMultipleSources(Request<NotePerModuleRequest> request);
    }
}
