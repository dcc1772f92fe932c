/*
 * Wraps a file record so it can be shown as an image, with change notification: it exposes the
 * file's dates and link target, a thumbnail, a raster image and a PDF rendering. BitmapImageToShow
 * picks the PDF rendering when one is set and falls back to the raster image. Both image setters
 * notify BitmapImageToShow so that bindings refresh. A single document icon thumbnail is shared by
 * all instances through a static, lazily built property. Several getters read FileInfoDataContract
 * directly, so it must be assigned before they are used.
 */
using System;
using System.Windows.Media.Imaging;
using System.Drawing;
using Pharmacy.DataContract.Common;
using Pharmacy.DataContract.File;
using Pharmacy.DataContract.File.Enum;
using Pharmacy.Presentation.Resources;
using Pharmacy.Presentation.ViewModel.Resources;
using Microsoft.Practices.Prism.ViewModel;

namespace Pharmacy.Presentation.Model
{
    public class ImageInfo : NotificationObject
    {
        #region Members

        #region Private

        /// <summary>
        /// Shared by every instance and built on the first read of DocumentThumbnail.
        /// </summary>
        private static BitmapImage _documentThumbnail;

        private FileInfoDataContract _fileInfoDataContract;
        private BitmapImage _thumbnailBitmapImage;
        private BitmapImage _bitmapImage;
        private BitmapImage _bitmapImagePDF;
        private bool _isPrintingErrorDisplayed;
        private bool _errorOccurredWhileGeneratingThumbnail;
        #endregion

        #endregion

        #region Properties

        public bool IsNew { get; set; }

        /// <summary>
        /// Converts the document icon bitmap once and caches the result; if the conversion yields
        /// null, the field stays null and the next read tries again.
        /// </summary>
        public static BitmapImage DocumentThumbnail
        {
            get
            {
                if (_documentThumbnail == null)
                {
                    Bitmap bitmap = ScannedImagesBrowserViewModel.Icon_Document;
                    _documentThumbnail = Bitmap2BitmapImage(bitmap);
                    // The GDI+ bitmap is only needed for the conversion, so it is disposed right
                    // after; the cached BitmapImage is built from the converted byte array.
                    bitmap.Dispose();
                }
                return _documentThumbnail;
            }
        }

        /// <summary>
        /// Serializes the bitmap to an encoded byte array with ImageConverter and builds a
        /// BitmapImage from those bytes; returns null for a null bitmap or when the conversion
        /// gives no bytes.
        /// </summary>
        private static BitmapImage Bitmap2BitmapImage(Bitmap bitmap)
        {

            if (bitmap != null)
            {
                ImageConverter converter = new ImageConverter();
                byte[] converted = (byte[])converter.ConvertTo(bitmap, typeof(byte[]));

                if (converted != null)
                    return converted.GetBitmapImage();
            }
            return null;
        }

        /// <summary>
        /// Stored dates go through ToLocalTime, so a UTC or unspecified-kind value is shown in the
        /// machine's local time zone.
        /// </summary>
        public DateTime AttachedDate { get { return FileInfoDataContract.AttachedDate.ToLocalTime(); } }
        public DateTime CreationDate { get { return FileInfoDataContract.CreationDate.ToLocalTime(); } }
        public FileAssociationTableReference TableReference { get {return FileInfoDataContract.TableReference; } }

        /// <summary>
        /// Maps the link target to its localized label; both task item targets share one label, and
        /// any other value gives an empty string.
        /// </summary>
        public string TableReferenceUIValue
        {
            get
            {
                switch (FileInfoDataContract.TableReference)
                {
                    case FileAssociationTableReference.Prescription:
                        return Global.LinkedToRx;
                    case FileAssociationTableReference.PrescriptionService:
                        return Global.LinkedToTx;
                    case FileAssociationTableReference.Patient:
                        return Global.LinkedToPatient;
                    case FileAssociationTableReference.Consent:
                        return Global.LinkedToConsent;
                    case FileAssociationTableReference.LabTestResult:
                        return Global.LinkedToLabTestResult;
                    case FileAssociationTableReference.CarePlanNote:
                        return Global.LinkedToCarePlanNote;
                    case FileAssociationTableReference.TaskItem:
                    case FileAssociationTableReference.TaskItemScanImage:
                        return Global.LinkedToTaskItem;
                    default:
                        return string.Empty;
                }
            }
        }

        public FileInfoDataContract FileInfoDataContract
        {
            get => _fileInfoDataContract;
            set
            {
                _fileInfoDataContract = value;
                RaisePropertyChanged(() => FileInfoDataContract);
            }
        }

        public BitmapImage ThumbnailBitmapImage
        {
            get => _thumbnailBitmapImage;
            set
            {
                _thumbnailBitmapImage = value;
                RaisePropertyChanged(() => ThumbnailBitmapImage);
            }
        }

        /// <summary>
        /// True once a file record is assigned, which is the condition the date and link getters
        /// depend on.
        /// </summary>
        public bool IsToolTipEnabled => FileInfoDataContract != null;

        public bool IsPrintButtonEnabled => FileInfoDataContract != null;

        public BitmapImage BitmapImage
        {
            get => _bitmapImage;
            set
            {
                _bitmapImage = value;
                RaisePropertyChanged(() => BitmapImage);
                RaisePropertyChanged(() => BitmapImageToShow);
            }
        }

        public BitmapImage BitmapImagePDF
        {
            get => _bitmapImagePDF;
            set
            {
                _bitmapImagePDF = value;
                RaisePropertyChanged(() => BitmapImagePDF);
                RaisePropertyChanged(() => BitmapImageToShow);
            }
        }

        /// <summary>
        /// Prefers the PDF rendering; setting either image also raises a change for this property.
        /// </summary>
        public BitmapImage BitmapImageToShow => BitmapImagePDF ?? BitmapImage;

        public bool IsPrintingErrorDisplayed
        {
            get => _isPrintingErrorDisplayed;
            set
            {
                _isPrintingErrorDisplayed = value;
                RaisePropertyChanged(() => IsPrintingErrorDisplayed);
            }
        }

        public bool ErrorOccurredWhileGeneratingThumbnail
        {
            get => _errorOccurredWhileGeneratingThumbnail;

            set
            {
                _errorOccurredWhileGeneratingThumbnail = value;
                RaisePropertyChanged(() => ErrorOccurredWhileGeneratingThumbnail);
            }
        }

        #endregion
    }
}
