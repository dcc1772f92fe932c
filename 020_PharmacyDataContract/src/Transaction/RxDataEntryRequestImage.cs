/*
 * View-side holder pairing one request image's file metadata with a loaded WPF bitmap and display
 * flags. Preview starts enabled and delete disabled; it counts as empty when it is a placeholder
 * or has no bitmap.
 */
using System.Windows.Media.Imaging;
using Pharmacy.DataContract.File;
using Pharmacy.DataContract.TaskItem;

namespace Pharmacy.DataContract.Transaction
{
    public class RxDataEntryRequestImage
    {
        public RxDataEntryRequestImage() 
        {
            CanPreviewImage = true;
        }

        public FileInfoDataContract FileInfo { get; set; }

        public BitmapImage Image { get; set; }

        public bool CanDeleteImage { get; set; }

        public bool CanPreviewImage { get; set; }

        public bool IsEmptyImage => IsPlaceHolderForNew ||
                                    Image == null;

        public bool IsPlaceHolderForNew { get; set; }

        public bool IsManualTransferRxRequest => TransferRxRequest != null;

        public TaskItemPayloadTransferRxRequestDataContract TransferRxRequest { get; set; }
    }
}
