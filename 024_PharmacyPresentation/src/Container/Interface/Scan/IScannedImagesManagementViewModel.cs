using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Pharmacy.DataContract.File;
using Pharmacy.Presentation.Helpers;

namespace Pharmacy.Presentation.Container.Interface.Scan
{
    /// <summary>
    /// Interface for any viewModel with access to scanned document functionalities (ScannedImagesManagementViewModel).
    /// </summary>
    public interface IScannedImagesManagementViewModel : IContainerViewModel
    {
        /// <summary>
        /// Use the alternative way to handle "File Not Found" Exception or "Protected By Password" Exception
        /// </summary>
        bool PdfExceptionHandling { get; set; }

        /// <summary>
        /// Updates the specified image on database.
        /// </summary>
        /// <param name="fileInfoDataContract">The image file info data contract (ignored).</param>
        void UpdateImage(FileInfoDataContract fileInfoDataContract);

        /// <summary>
        /// Deletes the specified image from database.
        /// </summary>
        /// <param name="fileInfoDataContract">The image file info data contract.</param>
        void DeleteImage(FileInfoDataContract fileInfoDataContract);

        /// <summary>
        /// Prints the specified image.
        /// </summary>
        /// <param name="fileInfoDataContract">The image file info data contract.</param>
        void PrintImage(FileInfoDataContract fileInfoDataContract);

        /// <summary>
        /// Imports the new files to database.
        /// </summary>
        /// <param name="fileInfoes">The collection of file info.</param>
        void ImportNewFiles(List<FileInfoDataContract> fileInfoes);

        /// <summary>
        /// Refreshes the view with the pharmacist selection.
        /// </summary>
        /// <param name="images">The list of images to display in the view.</param>
        /// <param name="keepAllImage">
        /// A boolean variable indicating whether the "all image" element has to be displayed or not.
        /// </param>
        /// <param name="bindingGeneratedGuid">The guid of the binding.</param>
        /// <param name="canModifyImage">Indicates if the user has access to modifying scanned images</param>
        void RefreshScannedImageSelection(List<FileInfo> images, bool keepAllImage, Guid bindingGeneratedGuid, bool canModifyImage = true);

        /// <summary>
        /// Refreshes the scanned image selection.
        /// </summary>
        /// <param name="imagesFunc">The function to retrieve the list of FileInfoDataContract to display in the view.</param>
        void RefreshScannedImageSelection(Func<Task<FileInfoDataContract[]>> imagesFunc);

        /// <summary>
        /// Registers an action called when a child viewModel is loading.
        /// </summary>
        event Action<bool> IsLoadingChangedEvent;

        /// <summary>
        /// Registers an action called when the window with the topmost mode must be activated.
        /// </summary>
        event Action ActivateTopmostModeEvent;

        /// <summary>
        /// Registers an action called when the window must be closed.
        /// </summary>
        event Action CloseWindow;

        /// <summary>
        /// Registers an action called when asking the zoom border to be reset.
        /// </summary>
        event Action ResetZoomBorder;

        /// <summary>
        /// Prints the image that is currently displayed in the center.
        /// </summary>
        /// <returns>A boolean indicating whether printing was successful</returns>
        bool PrintCurrentImage();

        /// <summary>
        /// Uploads the files.
        /// </summary>
        /// <returns>>A collection of Guid representing the ImageId</returns>
        List<Guid> UploadImagesCollection();
    }
}
