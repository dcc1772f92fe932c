using System;
using System.Collections.Generic;
using Pharmacy.DataContract.File;
using Pharmacy.Presentation.ViewModelService.Persistence;

namespace Pharmacy.Presentation.Container.Interface.Scan
{
    /// <summary>
    /// Interface heritting of any viewModel for scanned image (ScannedImagesBrowserViewModel)
    /// </summary>
    public interface IScannedImagesBrowserViewModel : IContainerViewModel, IPersistenceService<Guid[]>
    {
        /// <summary>
        /// Attaches the new scanned images to view
        /// </summary>
        /// <param name="fileInfoDataContracts">The image's paths.</param>
        /// <param name="attachInViewModel">A boolean variable indicating whether or not the bindingGeneratedGuid will be attached in view model immediately or not.</param>
        void AttachScannedImages(List<FileInfoDataContract> fileInfoDataContracts, bool attachInViewModel = true);


        /// <summary>
        /// Attaches a list of images to view
        /// </summary>
        /// <param name="fileInfoDataContracts">The images' data contracts.</param>
        /// <param name="isNew">A boolean variable indicating whether or not is new.</param>
        /// <param name="attachInViewModel">A boolean variable indicating whether or not the bindingGeneratedGuid will be attached in view model immediately or not.</param>
        void AttachImages(List<FileInfoDataContract> fileInfoDataContracts, bool isNew = false, bool attachInViewModel = true);

        /// <summary>
        /// Detaches the image from the collection of attachments.
        /// </summary>
        /// <param name="fileInfoDataContract">The image's path.</param>
        void DetachImage(FileInfoDataContract fileInfoDataContract);

        /// <summary>
        /// Indicates whether a image is already attached.
        /// </summary>
        /// <param name="imageGuid">The image's guid to compare with.</param>
        /// <returns>A boolean variable indicating whether a image is already attached or not.</returns>
        bool IsAttachedImageAlreadyAttached(Guid imageGuid);

        /// <summary>
        /// Gets a value indicating whether this instance has attached images.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance has attached images; otherwise, <c>false</c>.
        /// </value>
        bool HasAttachedImages { get; }

        /// <summary>
        /// Set the action and predicate invoked when adding command executed
        /// </summary>
        /// <param name="addCommandExecute">The add command executedted action.</param>
        /// <param name="addCommandCanExecute">The add command can executed function.</param>
        void SetAddCommandMethod(Action addCommandExecute, Func<bool> addCommandCanExecute);

        /// <summary>
        /// Force an AddCommand to notify that it must check if it's possible to execute its action
        /// </summary>
        void RaiseAddCommandCanExecuteChanged();
    }
}
