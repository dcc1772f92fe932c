using Pharmacy.DataContract.Note;
using Pharmacy.DataContract.Message.Note;
using System;
using Infrastructure.DataContract.Search;

namespace Infrastructure.Proxy
{
    /// <summary>
    /// Client for the service
    /// </summary>
    /// <remarks>
    /// CodeSmart template version 1.0.5
    /// </remarks>
    public interface INoteServiceSimpleClient
    {
        /// <summary>
        /// Creates the specified request.
        /// </summary>
        /// <param name="request">The request.</param>
        /// <returns></returns>
        Guid Create(NoteDataContract request);

        /// <summary>
        /// Deletes the specified unique id.
        /// </summary>
        /// <param name="uniqueId">The unique id.</param>
        void Delete(Guid uniqueId);

        /// <summary>
        /// Deletes note detail
        /// </summary>
        /// <param name="uniqueId">Note Detail's unique numeric identifier</param>
        /// <returns>Note's unique numeric identifier</returns>
        Guid DeleteNoteDetail(Guid uniqueId);

        /// <summary>
        /// Read a record
        /// </summary>
        /// <param name="uniqueId">record uniqueId</param>
        /// <returns></returns>
        NoteDataContract Read(Guid uniqueId);

        /// <summary>
        /// Reads all.
        /// </summary>
        /// <param name="request">The request.</param>
        /// <returns></returns>
        NoteDataContract[] ReadAll(NotePerModuleRequest request);

        /// <summary>
        /// Reads all multiple sources.
        /// </summary>
        /// <param name="request">The request.</param>
        /// <returns></returns>
        NoteDataContract[] ReadAllMultipleSources(NotePerModuleRequest request);

        /// <summary>
        /// Reads all subjects.
        /// </summary>
        /// <returns></returns>
        SubjectDataContract[] ReadAllSubjects();

        /// <summary>
        /// Reads all subjects based on multiple sources.
        /// </summary>
        /// <param name="request">The request.</param>
        /// <returns></returns>
        SubjectDataContract[] ReadAllSubjectsForMultipleSources(NotePerModuleRequest request);

        /// <summary>
        /// Reads all subjects based on source.
        /// </summary>
        /// <param name="request">The request.</param>
        /// <returns></returns>
        SubjectDataContract[] ReadAllSubjectsForSource(NotePerModuleRequest request);

        /// <summary>
        /// Read by note detail unique id.
        /// </summary>
        /// <param name="request">The notedetail unique id.</param>
        /// <returns></returns>
        NoteDataContract ReadByNoteDetailUniqueId(Guid request);

        /// <summary>
        /// Reads note detail
        /// </summary>
        /// <param name="uniqueId">Note Detail's unique numeric identifier</param>
        /// <returns>Note Detail</returns>
        NoteDetailDataContract ReadNoteDetail(Guid uniqueId);

        /// <summary>
        /// Reads note detail based on Note's unique id
        /// </summary>
        /// <param name="uniqueId">Note's unique numeric identifier</param>
        /// <returns>Note Detail</returns>
        NoteDetailDataContract[] ReadNoteDetailData(Guid uniqueId);

        /// <summary>
        /// Method to search for subject name.
        /// </summary>
        /// <param name="request">The request.</param>
        /// <returns>SubjectSearchResultDataContract</returns>
        AggregateSearchResultDataContract<SubjectDataContract> SearchSubject(SubjectSearchParametersDataContract request);

        /// <summary>
        /// Updates the specified request.
        /// </summary>
        /// <param name="request">The request.</param>
        void Update(NoteDataContract request);

        /// <summary>
        /// Updates note detail
        /// </summary>
        /// <param name="request">Note containing the note detail to update</param>
        /// <returns>Note's unique numeric identifier</returns>
        Guid UpdateNoteDetail(NoteDataContract request);
    }
}
