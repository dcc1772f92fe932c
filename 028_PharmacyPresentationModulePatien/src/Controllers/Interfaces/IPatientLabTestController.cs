/*
 * Lab test and lab result operations for a patient. Test reads, result create/update/delete and
 * test creation run synchronously and return directly. Patient result queries, reference ranges,
 * attached images and existence checks run asynchronously and answer through callbacks. The
 * methods suffixed Async are the callback-based ones, though other callback methods carry no such
 * suffix.
 */
using System;
using System.Collections.Generic;
using Infrastructure.DataContract.CDM;
using Pharmacy.DataContract.File;
using Pharmacy.DataContract.LabTest;
using Pharmacy.DataContract.Patient;
using Infrastructure.DataContract.Common;

namespace Pharmacy.Presentation.Module.Patient.Controllers.Interfaces
{
	public interface IPatientLabTestController
	{
		/// <summary>
		/// Set includeInactive to true to also return inactive tests.
		/// </summary>
		IEnumerable<LabTestDataContract> ReadAllLabTests(bool includeInactive);
		LabTestDataContract ReadLabTest(Guid labTestUniqueId);
		/// <summary>
		/// Create and update share one call; the returned Guid identifies the stored result.
		/// </summary>
		Guid CreateOrUpdateLabResult(LabResultDataContract labResult);
		void DeleteLabResult(LabResultDataContract labResult);
		void GetPatientLastestLabResults(GetPatientLastestLabResultsDataContract dataContract, Action<IEnumerable<LabResultDataContract>> callback);
        void GetLabResultsByLabTest(GetLabResultsByLabTestDataContract dataContract, Action<IEnumerable<LabResultDataContract>> callback);
        Guid CreateLabTest(LabTestDataContract labTest);
        void GetPatientLabReferenceRanges(GetPatientLabReferenceRangesDataContract getPatientLabReferenceRanges, Action<IEnumerable<LabReferenceRangeDataContract>> callback);
        void SavePatientLabReferenceRanges(SavePatientLabReferenceRangesRequestDataContract savePatientLabReferenceRangesRequest);

	    void ReadAttachedImagesAsync(ReadAttachedImageParameterDataContract param, Action<FileInfoDataContract[]> callback);
        void GetPatientDistinctLabTestsAsync(Guid patientUniqueId, Action<IEnumerable<LabTestDataContract>> callback);
        /// <summary>
        /// The same signature appears on the task item controller, so user lookups by id list work
        /// alike in both places.
        /// </summary>
        ApplicationUserDataContract[] ReadListOfApplicationUsersIncludingDeleted(GuidListDataContract guidListDataContract);
        void PatientHasLabResultsAsync(Guid patientUniqueId, Action<bool> callback);
    }
}
