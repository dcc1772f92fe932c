/*
 * Gives the patient module access to lab tests, lab results, reference ranges and lab-result
 * images, drawing on two services. The CDM service supplies lab-test and application-user
 * definitions, and the patient service supplies patient-specific data. Patient reads run through
 * the static queue list: each public method uses the entry at its name's position and hands the
 * queue a private worker plus the callback. Writes and the lab-test and user reads call the
 * services directly and block the caller. Reading a patient's distinct lab tests is the one path
 * that combines both services.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Infrastructure.Common.Context;
using Infrastructure.DataContract.CDM;
using Infrastructure.DataContract.Common;
using Infrastructure.Proxy;
using Pharmacy.DataContract.File;
using Pharmacy.DataContract.LabTest;
using Pharmacy.DataContract.Patient;
using Pharmacy.Presentation.Controller;
using Pharmacy.Presentation.Module.Patient.Controllers.Interfaces;
namespace Pharmacy.Presentation.Module.Patient.Controllers
{
    public class PatientLabTestController : IPatientLabTestController
    {
        #region Private Member Variables

        /// <summary>
        /// Factory for the CDM service client, invoked afresh on each call; used for lab-test
        /// definitions, custom lab-test creation and application users.
        /// </summary>
        private readonly Func<IPharmacyCdmServiceSimpleClient> _pharmacyCdmClientFactory;
        /// <summary>
        /// Factory for the patient service client, invoked afresh on each call; used for results,
        /// reference ranges, images and the patient's lab-test list.
        /// </summary>
        private readonly Func<IPatientServiceSimpleClient> _patientClientFactory;


        /// <summary>
        /// Static and shared by all instances. Positions run 0 to 5 in this order, so
        /// GetPatientDistinctLabTestsAsync is 3 and ReadAttachedImagesAsync is 5, even though the
        /// methods appear in a different order below. Each index must follow this list.
        /// </summary>
        private static readonly List<QueueableController> QueueableControllers =
            QueueableController.InitList("PatientLabTestController.GetPatientLastestLabResults",
                                         "PatientLabTestController.GetLabResultsByLabTest",
                                         "PatientLabTestController.GetPatientLabReferenceRanges",
                                         "PatientLabTestController.GetPatientDistinctLabTestsAsync",
                                         "PatientLabTestController.PatientHasLabResultsAsync",
                                         "PatientLabTestController.ReadAttachedImagesAsync");

        public PatientLabTestController(Func<IPharmacyCdmServiceSimpleClient> pharmacyCdmClientFactory, Func<IPatientServiceSimpleClient> patientClientFactory)
        {
            _pharmacyCdmClientFactory = pharmacyCdmClientFactory;
            _patientClientFactory = patientClientFactory;
        }

        #endregion

        #region Labtest

        public IEnumerable<LabTestDataContract> ReadAllLabTests(bool includeInactive)
        {
            // Not queued; includeInactive is passed to the service unchanged.
            return _pharmacyCdmClientFactory().ReadAllLabTests(includeInactive);
        }
        public LabTestDataContract ReadLabTest(Guid labTestUniqueId)
        {
            return _pharmacyCdmClientFactory().ReadLabTest(labTestUniqueId);
        }

        #endregion

        #region LabResult

        public Guid CreateOrUpdateLabResult(LabResultDataContract labResult)
        {
            // Returns the Guid the service reports for the saved lab result.
            return _patientClientFactory().CreateOrUpdateLabResult(labResult);
        }

        public void DeleteLabResult(LabResultDataContract labResult)
        {
            _patientClientFactory().DeleteLabResult(labResult);
        }

        #region GetPatientLastestLabResults

        public void GetPatientLastestLabResults(GetPatientLastestLabResultsDataContract dataContract,
            Action<IEnumerable<LabResultDataContract>> callback)
        {
            // Entry 0; the worker below forwards the request contract unchanged.
            QueueableControllers[0].Enqueue(dataContract, GetPatientLastestLabResults, callback);
        }

        private IEnumerable<LabResultDataContract> GetPatientLastestLabResults(GetPatientLastestLabResultsDataContract dataContract)
        {
            return _patientClientFactory().GetPatientLastestLabResults(dataContract);
        }

        #endregion
        #region GetLabResultsByLabTest
        public void GetLabResultsByLabTest(GetLabResultsByLabTestDataContract dataContract,
            Action<IEnumerable<LabResultDataContract>> callback)
        {
            // Entry 1.
            QueueableControllers[1].Enqueue(dataContract, GetLabResultsByLabTest, callback);
        }


        private IEnumerable<LabResultDataContract> GetLabResultsByLabTest(GetLabResultsByLabTestDataContract dataContract)
        {
            return _patientClientFactory().GetLabResultsByLabTest(dataContract);
        }
        #endregion

        #endregion

        #region CustomLabTest

        public Guid CreateLabTest(LabTestDataContract labTest)
        {
            return _pharmacyCdmClientFactory().CreateLabTest(labTest);
        }

        #endregion

        #region GetPatientLabReferenceRanges

        public void GetPatientLabReferenceRanges(GetPatientLabReferenceRangesDataContract getPatientLabReferenceRanges, Action<IEnumerable<LabReferenceRangeDataContract>> callback)
        {
            // Entry 2; the request contract is passed through unchanged.
            QueueableControllers[2].Enqueue(getPatientLabReferenceRanges, GetPatientLabReferenceRanges, callback);
        }

        private IEnumerable<LabReferenceRangeDataContract> GetPatientLabReferenceRanges(GetPatientLabReferenceRangesDataContract getPatientLabReferenceRanges)
        {
            return _patientClientFactory().GetPatientLabReferenceRanges(getPatientLabReferenceRanges);
        }

        #endregion

        #region SavePatientLabReferenceRanges

        public void SavePatientLabReferenceRanges(SavePatientLabReferenceRangesRequestDataContract savePatientLabReferenceRangesRequest)
        {
            // Not queued: the caller blocks until the save completes.
            _patientClientFactory().SavePatientLabReferenceRanges(savePatientLabReferenceRangesRequest);
        }

        #endregion

        #region Attached Images
        public void ReadAttachedImagesAsync(ReadAttachedImageParameterDataContract param, Action<FileInfoDataContract[]> callback)
        {
            // A two-step list: a fetch step carrying param, then the callback flagged RunOnUI,
            // both capturing the SecurityContext current at call time.
            var actions = new List<QueueableAction>
            {
                new QueueableAction<ReadAttachedImageParameterDataContract, FileInfoDataContract[]>(this.ReadAttachedImages, SecurityContext.Current)
                {
                    Param = param
                },
                new QueueableAction<FileInfoDataContract[]>(callback, SecurityContext.Current)
                {
                    RunOnUI = true
                }
            };

            // Uses entry 5, the lab-result image queue, not entry 0.
            QueueableControllers[5].QueueAction(actions, false);
        }
        private FileInfoDataContract[] ReadAttachedImages(ReadAttachedImageParameterDataContract param)
        {
            // Calls the lab-result variant of the attached-image read on the patient service.
            return _patientClientFactory().ReadLabResultAttachedImages(param);
        }
        #endregion

        #region GetPatientDistinctLabTestsAsync

        public void GetPatientDistinctLabTestsAsync(Guid patientUniqueId, Action<IEnumerable<LabTestDataContract>> callback)
        {
            // Entry 3; the worker makes two service round trips.
            QueueableControllers[3].Enqueue(patientUniqueId, GetPatientDistinctLabTests, callback);
        }

        private IEnumerable<LabTestDataContract> GetPatientDistinctLabTests(Guid patientUniqueId)
        {
            // The patient service supplies the lab tests the patient has, and only their UniqueIds
            // are used. Select runs on the result directly, so that result must not be null.
            var list = _patientClientFactory().GetPatientDistinctLabTests(patientUniqueId);
            var guidListDc = new GuidListDataContract
            {
                Guids = new List<Guid>(list.Select(dc => dc.UniqueId))
            };
            // For example, tests A and B give Guids [A, B], and the CDM service returns the full
            // definitions for those ids. Fields of the first response other than UniqueId are not
            // used.
            return _pharmacyCdmClientFactory().ReadListOfLabTests(guidListDc);
        }

        public ApplicationUserDataContract[] ReadListOfApplicationUsersIncludingDeleted(GuidListDataContract guidListDataContract)
        {
            // Synchronous and not queued; it simply forwards the Guid list to the CDM service.
            return _pharmacyCdmClientFactory().ReadListOfApplicationUsersIncludingDeleted(guidListDataContract);
        }
        #endregion

        #region PatientHasLabResultsAsync

        public void PatientHasLabResultsAsync(Guid patientUniqueId, Action<bool> callback)
        {
            // Entry 4; the callback receives the service's bool.
            QueueableControllers[4].Enqueue(patientUniqueId, this.PatientHasLabResults, callback);
        }

        private bool PatientHasLabResults(Guid patientUniqueId)
        {
            return _patientClientFactory().PatientHasLabResults(patientUniqueId);
        } 

        #endregion
    }
}
