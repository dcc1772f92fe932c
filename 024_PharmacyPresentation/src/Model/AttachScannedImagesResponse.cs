/*
 * Returns the attached images as a list of file data contracts.
 */
using Pharmacy.DataContract.File;
using System.Collections.Generic;

namespace Pharmacy.Presentation.Model
{
    public class AttachScannedImagesResponse
    {
        public List<FileInfoDataContract> Images { get; set; }
    }
}
