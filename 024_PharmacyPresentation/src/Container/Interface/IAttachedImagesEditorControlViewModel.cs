/*
 * Two contracts for an attached-images editor. The editor view model loads images or file info and
 * reports its image count and file ids. Its parent supplies the patient id and the enabled flag,
 * and it carries out the add and delete image commands.
 */
using System.Collections.Generic;
using System;
using Pharmacy.DataContract.File;
using Pharmacy.DataContract.Transaction;
using Pharmacy.DataContract.TaskItem;

namespace Pharmacy.Presentation.Container.Interface
{
    public interface IAttachedImagesEditorControlViewModel : IContainerViewModel
    {
        void LoadImage(TaskItemPayloadTransferRxRequestDataContract transferRxRequest,
            List<FileInfoDataContract> files);

        void LoadFileInfo(AttachedImageDataContract[] attachedImages);

        void DisableManualAdding();

        void DisablePreview();

        int ImageCount { get; }

        List<Guid> FileInfoUniqueIds { get; }
    }

    public interface IAttachedImagesEditorControlViewModelParent
    {
        Guid? PatientUniqueId { get; }
        bool IsAttachedImagesEditorEnabled { get; }
        void AddImageCommandExecute(List<FileInfoDataContract> newImages);
        void DeleteImageCommandExecute(RxDataEntryRequestImage image);
    }
}
