/*
 * Reads the files attached to a patient consent and hands them to a callback as an array.
 */
using System;
using Pharmacy.DataContract.File;

namespace Pharmacy.Presentation.Module.Patient.Controllers.Interfaces
{
    public interface IPatientConsentController
    {
        void ReadAttachedImagesAsync(ReadAttachedImageParameterDataContract param, Action<FileInfoDataContract[]> callback);
    }
}
