using System.Collections.Generic;

namespace Pharmacy.Presentation.Module.Communications.Mvvm.DialogServices
{
    /// <summary>
    /// Provides access to the file open/save dialog.
    /// </summary>
    public interface IFileDialogService
    {
        /// <summary>
        /// Shows the file open dialog.
        /// </summary>
        /// <param name="owner">The owner window.</param>
        FileDialogResult ShowOpenFileDialog(
            object owner,
            IEnumerable<FileType> fileTypes,
            FileType defaultFileType,
            string defaultFileName);

        /// <summary>
        /// Shows the file save dialog.
        /// </summary>
        /// <param name="owner">The owner window.</param>
        FileDialogResult ShowSaveFileDialog(
            object owner,
            IEnumerable<FileType> fileTypes,
            FileType defaultFileType,
            string defaultFileName);
    }
}
