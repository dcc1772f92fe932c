using Pharmacy.DataContract.File;
using System;

namespace Pharmacy.Presentation.Controller
{
    /// <summary>
    /// controller to read the scanned images in the browser
    /// </summary>
    public interface IScannedImagesBrowserController
    {
        /// <summary>
        /// Read all the indexes in the data base for the given object type.
        /// </summary>
        /// <param name="param">The request specific notes read parameters.</param>
        ReadFileDataMessageContractResponse ReadFileData(ReadFileDataMessageContract param);

        /// <summary>
        /// Updates the indexes in the data base for the given object type.
        /// </summary>
        /// <param name="param">The request specific notes update parameters.</param>      
        FileUpdateMessageContractResponse Update(FileUpdateMessageContract param);

        /// <summary>
        /// Retrieve files from PharmacyMedia.
        /// </summary>
        /// <param name="param">Ids of files to be retrieved</param>
        FileInfoDataContract[] ReadListAttachedImages(Guid[] param);
    }
}
