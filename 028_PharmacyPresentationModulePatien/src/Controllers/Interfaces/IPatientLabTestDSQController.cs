using Infrastructure.DataContract.DIS;
using Pharmacy.DataContract.File;

namespace Pharmacy.Presentation.Module.Patient.Controllers.Interfaces
{
    /// <summary>
    /// Reads DIS request information and uploads report files for lab tests.
    /// </summary>
    public interface IPatientLabTestDSQController
    {
        /// <summary>
        /// Reads an instance of the DIS Common Request Information
        /// </summary>
        /// <param name="readDisCommonRequestInformation">[REQUIRED][NullNotAllowed] The parameters to filter the read</param>
        /// <returns>An instance of the DIS Common Request Information</returns>
        DisCommonRequestInformationDataContract ReadDisCommonRequestInformation(ReadDisCommonRequestInformation readDisCommonRequestInformation);

        /// <summary>
        /// Uploads a report file
        /// </summary>
        /// <param name="report">[REQUIRED][NullNotAllowed]The file as byte stream prepare for upload</param>
        FileUploadMessageContractResponse UploadReport(FileUploadMessageContract report);

    }
}
