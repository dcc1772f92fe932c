/*
 * Turns a stored file into a print request. An image file becomes a one-copy image print sized
 * from the bitmap the caller passes in. Any other type becomes a one-copy PDF print. Both send the
 * FileData bytes as they are. A null file, or an image file with no bitmap, gives null.
 */
using System.Windows.Media.Imaging;
using Infrastructure.DataContract.CDM.Enum;
using Infrastructure.DataContract.Common;
using Infrastructure.DataContract.Resources.Enum;
using Pharmacy.DataContract.Printing;

namespace Pharmacy.DataContract.File
{
    public static class FileInfoDataContractExtensions
    {
        public static PrintingParamDataContract ToPrintingParam(this FileInfoDataContract fileInfo, BitmapImage image)
        {
            if (fileInfo == null)
            {
                return null;
            }

            // Only FileType.Image takes this branch; every other type falls through to the PDF
            // request below.
            if (fileInfo.Type == Enum.FileType.Image)
            {
                if (image == null)
                {
                    return null;
                }

                // Bitmap Width and Height are doubles, and the int cast truncates them, so an
                // image 640.7 wide is sent as 640.
                return new PrintingImageParamDataContract
                {
                    TemplateType = PrintingTemplateType.ScannedImage,
                    Patient = null,
                    NumberOfCopies = 1,
                    ImageWidth = (int)image.Width,
                    ImageHeight = (int)image.Height,
                    ImageByte = fileInfo.FileData.Data
                };
            }

            // The event description is built from the ScannedImage resource text, read once in
            // English and once in French.
            return new PrintingPdfParamDataContract
            {
                TemplateType = PrintingTemplateType.Pdf,
                EventHistoryDescription = new StringDataContract(PrintingTemplateTypeExtraDescription.ResourceManager.GetString(PrintingTemplateType.ScannedImage.ToString(), StringDataContract.EnglishCultureInfo), PrintingTemplateTypeExtraDescription.ResourceManager.GetString(PrintingTemplateType.ScannedImage.ToString(), StringDataContract.FrenchCultureInfo)),
                NumberOfCopies = 1,
                PdfByte = fileInfo.FileData.Data
            };
        }
    }
}
