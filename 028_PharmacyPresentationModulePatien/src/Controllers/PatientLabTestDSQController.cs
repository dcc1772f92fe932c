/*
 * Provides two synchronous calls for the lab-test DIS workflow: reading common request information
 * from the DIS service and uploading a report through the file service. Each method invokes its
 * client factory on every call and returns the service response unchanged, blocking the caller
 * until it arrives.
 */
using System;
using System.Collections.Generic;
using Infrastructure.DataContract.CDM;
using Infrastructure.DataContract.Common;
using Infrastructure.DataContract.DIS;
using Infrastructure.Proxy;
using Pharmacy.DataContract.File;
using Pharmacy.Presentation.Controller;
using Pharmacy.Presentation.Module.Patient.Controllers.Interfaces;
namespace Pharmacy.Presentation.Module.Patient.Controllers
{
    public class PatientLabTestDSQController : IPatientLabTestDSQController
    {
        /// <summary>
        /// DIS service client factory, used only by ReadDisCommonRequestInformation.
        /// </summary>
        private readonly Func<IDisServiceSimpleClient> _disClientFactory;
        /// <summary>
        /// File service client factory, used only by UploadReport.
        /// </summary>
        private readonly Func<IFileServiceSimpleClient> _fileClientFactory;


        private static readonly List<QueueableController> QueueableControllers =
            QueueableController.InitList("PatientLabTestDSQController.XYZ");

        public PatientLabTestDSQController(Func<IDisServiceSimpleClient> disClientFactory, Func<IFileServiceSimpleClient> fileClientFactory)
        {
            _disClientFactory = disClientFactory;
            _fileClientFactory = fileClientFactory;
        }

        /// <summary>
        /// Return DIS request information
        /// </summary>
        public DisCommonRequestInformationDataContract ReadDisCommonRequestInformation(
            ReadDisCommonRequestInformation readDisCommonRequestInformation)
        {
            // The argument is passed through as is, with no queue or callback.
            return _disClientFactory().ReadDisCommonRequestInformation(readDisCommonRequestInformation);
        }

        /// <summary>
        /// Upload the Report, returns FileUploadMessageContractResponse 
        /// </summary>
        public FileUploadMessageContractResponse UploadReport(FileUploadMessageContract report)
        {
            // The response is returned unchanged, and exceptions from the upload reach the caller
            // directly.
            return _fileClientFactory().Upload(report);
        }
    }
}
