/*
 * Reads the images attached to a patient consent through the patient service, asynchronously, on a
 * single named queue. Rather than using Enqueue, the public method builds a two-step action list:
 * a fetch step that carries the request as Param, then the caller's callback, flagged to run on
 * the UI.
 */
using System;
using System.Collections.Generic;
using Infrastructure.Common.Context;
using Infrastructure.DataContract.Common;
using Infrastructure.Proxy;
using Pharmacy.DataContract.File;
using Pharmacy.Presentation.Controller;
using Pharmacy.Presentation.Module.Patient.Controllers.Interfaces;

namespace Pharmacy.Presentation.Module.Patient.Controllers
{
    public class PatientConsentController : IPatientConsentController
    {
        #region Private Member

        private readonly Func<IPatientServiceSimpleClient> _patientClientFactory;
        private static readonly List<QueueableController> QueueableControllers =
            QueueableController.InitList(
                "PatientConsentController.ReadAttachedImagesAsync");

        public PatientConsentController(Func<IPatientServiceSimpleClient> patientClientFactory)
        {
            _patientClientFactory = patientClientFactory;
        }

        #endregion


        #region Attached Images
        public void ReadAttachedImagesAsync(ReadAttachedImageParameterDataContract param, Action<FileInfoDataContract[]> callback)
        {
            // Both actions capture the SecurityContext current at the time of this call. The
            // callback's input type, FileInfoDataContract[], matches the fetch step's output type.
            var actions = new List<QueueableAction>
            {
                new QueueableAction<ReadAttachedImageParameterDataContract, FileInfoDataContract[]>(ReadAttachedImages, SecurityContext.Current)
                {
                    Param = param
                },
                new QueueableAction<FileInfoDataContract[]>(callback, SecurityContext.Current)
                {
                    RunOnUI = true
                }
            };

            // Entry 0 is the only queue this controller declares.
            QueueableControllers[0].QueueAction(actions, false);
        }
        private FileInfoDataContract[] ReadAttachedImages(ReadAttachedImageParameterDataContract param)
        {
           return _patientClientFactory().ReadPatientConsentAttachedImages(param);
        }
        #endregion

    }
}
