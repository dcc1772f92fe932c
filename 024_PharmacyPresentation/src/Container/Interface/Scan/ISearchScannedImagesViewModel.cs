using System;

namespace Pharmacy.Presentation.Container.Interface.Scan
{
    /// <summary>
    /// Search screen over scanned images; its settings can be written by callers but never read
    /// back.
    /// </summary>
    public interface ISearchScannedImagesViewModel : IContainerViewModel
    {
        /// <summary>
        /// Focuses the previously selected item.
        /// </summary>
        void FocusPreviouslySelectedItem();

        /// <summary>
        /// Update the scanned image containing the pdf image not found when a pdf file is deleted
        /// </summary>
        /// <param name="fileInfo">The file info to edit.</param>
        void UpdateImageNotFoundNotification(Helpers.FileInfo fileInfo);

        /// <summary>
        /// When true, the user can select only one image.
        /// </summary>
        bool IsOnlyOneImageAllowed { set; }
        /// <summary>
        /// Null when the search is not limited to one patient.
        /// </summary>
        Guid? PatientUniqueId { set; }
    }
}
